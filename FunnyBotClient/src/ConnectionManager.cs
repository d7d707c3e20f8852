/*
 * Keeps one static TCP connection to the bot server. Connect checks the address, opens the socket
 * and writes a four-byte version number before any package. It then starts a background thread
 * that reads packages and hands each to PackageSwitch. SendPackage writes on the same stream from
 * the caller's thread. A failed connect, a failed send, or a read failure on the registered
 * receive thread goes through CloseClient, which resets the shared state and reports the
 * disconnect.
 */
using FunnyBotShared;
using FunnyBotShared.Packages;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace FunnyBotClient
{
    static class ConnectionManager
    {
        private const int NETWORK_VERSION = 69;
        private const int SERVER_PORT = NetworkHelper.PORT;

        private static TcpClient tcpClient;
        private static NetworkStream networkStream;
        private static Thread receiveThread;
        private static NetworkHelper helper;

        public static bool Connected
        {
            get
            {
                return tcpClient != null && tcpClient.Connected;
            }
        }

        public static bool Connect(string ip)
        {
            // A non-null client means a connection is still held, so CloseClient must run before
            // connecting again.
            if (tcpClient != null)
            {
                return false;
            }

            if (!ValidateIPv4(ip))
            {
                return false;
            }

            try
            {
                tcpClient = new TcpClient(ip, SERVER_PORT);
                networkStream = tcpClient.GetStream();
                // The version goes out raw before the helper exists, so it comes ahead of every
                // framed package; BitConverter uses the machine's byte order.
                SendVersion();
                helper = new NetworkHelper(networkStream);

                receiveThread = new Thread(ReceiveThread);
                receiveThread.IsBackground = true;
                receiveThread.Start();

                return true;
            }
            catch (ArgumentNullException e)
            {
                MessageBox.Show("Argument Null Exception: " + e.Message);
            }
            catch (SocketException e)
            {
                MessageBox.Show("Socket Exception: " + e.Message);
            }
            catch (IOException e)
            {
                MessageBox.Show("IO Exception: " + e.Message);
            }

            // Reached only after a caught exception; clearing the half-built client lets a later
            // Connect proceed.
            CloseClient();
            return false;
        }

        private static void SendVersion()
        {
            networkStream.Write(BitConverter.GetBytes(NETWORK_VERSION), 0, 4);
        }

        public static void CloseClient()
        {
            // The receive thread of this connection is let go before the socket is closed, so it
            // does not close the connection again, nor one made after it.
            Thread thread = receiveThread;
            receiveThread = null;
            if (tcpClient != null)
            {
                tcpClient.Close();
            }

            tcpClient = null;
            Form1.i.Winvoke(delegate { Form1.i.ChangeTab(GameState.GameOver); });
            TTSManager.SayLine(new TTSLine("Disconnected from server."));

            if (thread != null)
            {
                // Abort comes last because, when CloseClient runs on the receive thread itself, it
                // ends the current call and nothing after it would run.
                thread.Abort();
            }
        }

        private static bool ValidateIPv4(string ip)
        {
            IPAddress address = null;

            // Only checks that the text parses as an IP address, so host names are rejected here.
            if (string.IsNullOrEmpty(ip) || !IPAddress.TryParse(ip, out address))
            {
                return false;
            }

            return true;
        }

        private static void ReceiveThread()
        {
            // Stops once CloseClient has cleared the client, since Connected is then false.
            while (Connected)
            {
                BasePackage package = null;

                try
                {
                    package = helper.ReceivePackage();
                }
                catch (Exception)
                {
                    if (receiveThread == Thread.CurrentThread)
                        CloseClient();
                    break;
                }

                // Runs on this background thread; the package is never null here because a failed
                // read breaks out first.
                PackageSwitch.HandlePackage(package);
            }
        }

        public static void SendPackage(BasePackage package)
        {
            try
            {
                helper.SendPackage(package);
            }
            catch (Exception)
            {
                // The caller sees no exception or result; a failed send just drops the connection.
                CloseClient();
            }
        }
    }
}
