/*
 * Accepts TCP connections on a background thread, gives each one a byte ID and keeps the connected
 * clients in Clients. That list is also the lock for every change to it. Each new Client starts
 * its own receive thread, and lost connections, failed sends and DropAllClients all end in
 * DisconnectClient. OnNewClientConnect and OnClientDisconnect let other code track clients.
 * StartClientReceiver must run once before anyone can connect.
 */
using FunnyBotShared;
using FunnyBotShared.Packages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FunnyBotServer
{
    static class ClientHandler
    {
        public static List<Client> Clients { get; } = new List<Client>();

        internal const int NETWORK_VERSION = 69;

        static Thread receiverThread;
        static TcpListener tcpListener;
        /// <summary>
        /// A byte, so after 256 connections IDs wrap around; an ID still held by a connected client
        /// is skipped.
        /// </summary>
        static byte idCounter = 0;

        public static Action<Client> OnNewClientConnect;
        public static Action<Client> OnClientDisconnect;

        public static void StartClientReceiver()
        {

            receiverThread = new Thread(ClientReceiver);
            receiverThread.IsBackground = true;
            receiverThread.Start();
        }


        static void ClientReceiver()
        {
            GameManager.Log("Starting server");
            GameManager.Log("Server is running");
            // GetLocalIPAddress throws when the host has no IPv4 address, and that ends this
            // thread before the listener starts.
            GameManager.Log("IP: " + GetLocalIPAddress() + ":" + NetworkHelper.PORT);
            GameManager.Log();
            tcpListener = new TcpListener(IPAddress.Any, NetworkHelper.PORT);
            tcpListener.Start();

            while (true)
            {
                // Blocks until a peer connects; the loop then registers it and waits for the next
                // one.
                TcpClient client = tcpListener.AcceptTcpClient();

                lock (Clients)
                { 
                    while (Clients.Any(c => c.ID == idCounter)) idCounter++;
                    Client newClient = new Client(idCounter++, client);
                    Clients.Add(newClient);
                    // The handler runs on this accept thread while Clients is locked, before the
                    // next connection is accepted.
                    OnNewClientConnect?.Invoke(newClient);
                    GameManager.Log("Connected to client " + client.Client.RemoteEndPoint);
                }
            }
        }

        public static void DropAllClients()
        {
            lock (Clients)
            { 
                // Iterates over a copy because DisconnectClient removes each client from Clients.
                // The lock is re-entrant, so the nested lock in DisconnectClient does not block.
                foreach (Client client in Clients.ToList())
                {
                    DisconnectClient(client);
                }
            }
        }

        static string GetLocalIPAddress()
        {
            foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();

            throw new Exception("No network adapters with an IPv4 address in the system!");
        }

        public static Client FromID(byte id)
        {
            lock (Clients) 
            { 
                // Null when no connected client holds the ID.
                return Clients.FirstOrDefault(c => c.ID == id);
            }
        }

        public static void SendToAll(BasePackage package)
        {
            lock (Clients)
            {
                foreach (Client client in Clients)
                {
                    client.SendPackage(package);
                }
            }
        }

        public static void DisconnectClient(Client client)
        {
            // The connection is closed before the list lock is taken; the log line and the event
            // run after the lock is released.
            client.TcpClient.Close();
            lock (Clients)
            {
                Clients.Remove(client);
            }

            GameManager.Log("Client " + client.ID + " is disconneted");

            OnClientDisconnect?.Invoke(client);
        }


    }
}
