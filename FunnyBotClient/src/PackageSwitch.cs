/*
 * Routes each received package by its runtime type to a handler that updates the game manager,
 * speaks lines or refreshes the form. The type checks run in order and stop at the first match,
 * and a package of any other type is dropped silently. Welcome stores the client's ID and replies
 * with a NameInfo carrying the screen name.
 */
using System;
using FunnyBotShared.Packages;

namespace FunnyBotClient
{
    static class PackageSwitch
    {
        public static void HandlePackage(BasePackage package) {
            if (package is Answer)
            {
                Answer(package as Answer);
                return;
            }
            if (package is ClientStateChange)
            {
                ClientStateChange(package as ClientStateChange);
                return;
            }
            if (package is GameInfo)
            {
                GameInfo(package as GameInfo);
                return;
            }
            if (package is PlayTTSLine)
            {
                PlayTTSLine(package as PlayTTSLine);
                return;
            }
            if (package is Prompt)
            {
                Prompt(package as Prompt);
                return;
            }
            if (package is Welcome)
            {
                Welcome(package as Welcome);
                return;
            }
            if (package is TimerInfo)
            {
                TimerInfo(package as TimerInfo);
                return;
            }
        }

        static void Answer(Answer package) {
            // The answering user must already be in the list from the last GameInfo, since
            // UserByID returns null otherwise.
            Form1.i.gm.UserByID(package.Data.UserID).AddAnswer(package.Data);
            Form1.i.gm.ReadAnswer(package.Data);
            Form1.i.Winvoke(() => Form1.i.SetupVoteButtons());
        }

        public static void ClientStateChange(ClientStateChange package) {
            Form1.i.gm.ChangeState(package.state);
        }

        public static void GameInfo(GameInfo package) {
            Form1.i.gm.UpdateUsers(package.Users);
            Form1.i.Winvoke(() => Form1.i.SetupRoundEndButtons());
        }

        public static void PlayTTSLine(PlayTTSLine package) {
            TTSManager.SayLine(package.TtsLine);
        }

        public static void Prompt(Prompt package) {
            Form1.i.gm.ReceivedPrompt(package.PromptText);
        }

        public static void Welcome(Welcome package) {
            Form1.i.gm.MyID = package.ID;
            ConnectionManager.SendPackage(new NameInfo(Form1.ScreenName));
        }
        public static void TimerInfo(TimerInfo package) {
            // Turns the relative seconds left into an absolute local end time, e.g. 30 seconds
            // received at 12:00:00 gives 12:00:30.
            Form1.i.CounterEndtime = DateTime.Now.AddSeconds(package.TimeLeft);
        }
    }
}
