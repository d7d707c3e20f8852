/*
 * Listens on the shared UDP port on a background thread for server broadcasts. When a datagram's
 * ASCII text equals the server identifier, it puts the sender's address into the IP field unless
 * that field is already filled. StartReceiving must run first, because it creates the socket that
 * ReceiveBroadcast reads. A socket error in either shows a message saying the IP can be asked for
 * by hand.
 */
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace FunnyBotClient
{
    static class IPReceiver
    {
        private static UdpClient receiver;
        private static Thread receiverThread;

        public static void StartReceiving()
        {
            try
            {
                receiver = new UdpClient(FunnyBotShared.NetworkHelper.UDPPORT);
                receiverThread = new Thread(ReceiveBroadcast);
                // A background thread does not keep the process alive after the form closes.
                receiverThread.IsBackground = true;
                receiverThread.Start();
            }
            catch (SocketException e)
            {
                Form1.i.Winvoke(() => MessageBox.Show("We couldn't receive the server IP automatically, but you always ask the server owner for the IP: " + e.Message));
            }
        }

        public static void ReceiveBroadcast()
        {
            // Endless loop
            try
            {
                while (true)
                {
                    IPEndPoint e = new IPEndPoint(IPAddress.Any, FunnyBotShared.NetworkHelper.UDPPORT);
                    byte[] recv = receiver.Receive(ref e);
                    string message = Encoding.ASCII.GetString(recv);

                    if (message == FunnyBotShared.NetworkHelper.SERVERIDENTIFIER)
                    {
                        // Only an empty field is filled, so a typed address or the first server
                        // found is kept.
                        if (Form1.IPAdressText == string.Empty)
                        {
                            // Needed for inter thread operations
                            Form1.i.Winvoke(() => Form1.IPAdressText = e.Address.ToString());
                        }
                    }
                }
            }
            // When quitting client
            catch (SocketException e)
            {
                Form1.i.Winvoke(() => MessageBox.Show("We couldn't receive the server IP automatically, but you always ask the server owner for the IP: " + e.Message));
            }
        }
    }
}
