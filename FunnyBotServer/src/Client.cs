using FunnyBotShared;
using FunnyBotShared.Packages;
using System;
using System.Net.Sockets;
using System.Threading;

namespace FunnyBotServer
{
    /// <summary>
    /// One connection per player; a background thread reads the version handshake, then feeds each
    /// received package to PackageSwitch until the socket closes.
    /// </summary>
    class Client
    {
        public byte ID { get; set; }
        public TcpClient TcpClient { get; }
        public NetworkHelper Helper { get; private set; }

        private static Random random = new Random();
        private NetworkStream stream;
        private Thread thread;

        public Client(byte id, TcpClient tcpClient)
        {
            this.ID = id;
            TcpClient = tcpClient;
            this.stream = tcpClient.GetStream();
            Helper = new NetworkHelper(stream);

            thread = new Thread(DataReceiver);
            thread.IsBackground = true;
            thread.Start();
        }

        int GetVersion()
        {
            byte[] buffer = new byte[4];
            try
            {
                Helper.ReadFully(buffer, 4);
            }
            catch(Exception)
            {
                // A reset or closed connection reads as a short one.
            }

            return BitConverter.ToInt32(buffer, 0);
        }

        void DataReceiver()
        {
            // The first four bytes from the peer are read as the network version, outside the
            // Clients lock so that a slow peer holds up no one else; if the peer closes first, the
            // rest of the buffer stays zero.
            int newVersion = GetVersion();
            lock (ClientHandler.Clients)
            {
                if (newVersion != ClientHandler.NETWORK_VERSION)
                {
                    GameManager.Log("Client " + ID + " disconnected! Reported version number was " + newVersion + " but I expected " + ClientHandler.NETWORK_VERSION);
                    ClientHandler.DisconnectClient(this);
                    return;
                }
            }


            // Packages are handled on this thread, so a slow handler delays reading from this
            // client.
            while (TcpClient != null && TcpClient.Connected)
            {
                BasePackage package = null;

                try
                {
                    package = Helper.ReceivePackage();
                }
                catch(Exception)
                {
                    ClientHandler.DisconnectClient(this); // We only get here when the connection was lost
                    break;
                }

                PackageSwitch.HandlePackage(this, package);
            }
        }

        public void SendPackage(BasePackage package)
        {
            // Locking on Helper keeps the game thread and broadcast senders from interleaving two
            // packages on one stream.
            lock (Helper)
            { 
                try
                {
                    Helper.SendPackage(package);
                }
                catch(Exception)
                {
                    ClientHandler.DisconnectClient(this); // We only get here when the connection was lost
                }
            }
           
        }
    }
}
