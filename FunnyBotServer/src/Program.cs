/*
 * Runs the server as a single instance guarded by a named mutex, registers a console handler that
 * clears TTS files on close, starts the client receiver and IP sender, routes shared debug lines
 * to GameManager.Log, then blocks in GameManager.Run before releasing the mutex.
 */
using System;
using System.Runtime.InteropServices;
using FunnyBotShared;

namespace FunnyBotServer {
    class Program {
        private delegate bool ConsoleEventDelegate(int eventType);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetConsoleCtrlHandler(ConsoleEventDelegate callback, bool add);

        private const string mutexName = "sdf234-f23434-gfh542-d123-d12dsdg2";
        public static GameManager gm;
        /// <summary>
        /// Kept in a static field so the delegate handed to native code is not garbage collected
        /// while registered.
        /// </summary>
        static ConsoleEventDelegate handler;

        static void Main(string[] args)
        {
            var mutex = new System.Threading.Mutex(false, mutexName, out bool created);
            // A zero timeout tests the mutex without blocking, so a second process exits here.
            if (!mutex.WaitOne(0)) {
                Console.WriteLine("You can only have one instance of the server running");
                Console.WriteLine("Press enter to exit");
                Console.Read();
                return;
            }

            try
            {
                handler = new ConsoleEventDelegate(ConsoleEventCallback);
                SetConsoleCtrlHandler(handler, true);

                ClientHandler.StartClientReceiver();
                IPSender.StartSender();

                SharedDebug.LineHook += GameManager.Log;

                gm = new GameManager();
                gm.Run();

            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        static bool ConsoleEventCallback(int eventType)
        {
            // Event 2 is the Windows console close event; returning false lets the default handler
            // still end the process.
            if (eventType == 2) {
                TTSLine.ClearFiles();
            }
            return false;
        }
    }
}
