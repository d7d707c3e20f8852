/*
 * Announces the server by sending the ASCII SERVERIDENTIFIER as a UDP broadcast once a second to
 * UDPPORT at the address in the BroadcastAddress app setting. StartSender creates the socket,
 * endpoint and message, so it must run before Broadcast. Broadcast then loops forever on a
 * background thread.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FunnyBotServer
{
    static class IPSender
    {
        private static  IPEndPoint endPoint;

        private static Thread timer;

        private static byte[] message;

        private static Socket socket;

        public static void StartSender()
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            endPoint = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"]), FunnyBotShared.NetworkHelper.UDPPORT);

            timer = new Thread(Broadcast);
            message = Encoding.ASCII.GetBytes(FunnyBotShared.NetworkHelper.SERVERIDENTIFIER);
            timer.IsBackground = true;
            timer.Start();
        }

        public static void Broadcast()
        {
            while (true)
            {
                socket.SendTo(message, endPoint);
                Thread.Sleep(1000);
            }
        }
    }
}
