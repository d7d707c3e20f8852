using System;
using System.Threading;
using System.Windows.Forms;

namespace FunnyBotClient
{
    static class Program
    {
        private static bool allowMultiple = false;
        // UniqueIdentifier
        const string mutexName = "3t4g89-4trrr-1f5431-b9a5-sf2r3f565f";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A named mutex is shared by every process on the machine, so a second client sees the
            // first one's.
            Mutex mutex = new Mutex(false, mutexName, out var _);

            if (!allowMultiple)
            {
                // Check to see if the client is allowed to take the mutex (only once)
                if (!mutex.WaitOne(0))
                {
                    // Mutex couldn't be taken, so client must be running elsewhere, close
                    MessageBox.Show("You can only have one instance of the game running");
                    return;
                }
            }

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            finally
            {
                // Releasing in finally lets a new client start even if the form throws; with
                // allowMultiple set this release throws, since the mutex was never taken.
                mutex.ReleaseMutex();
            }
        }
    }
}
