/*
 * Drives one game after another on the thread that calls Run: reset, wait for players, collect
 * names, intro, three rounds, the end result, then drop every client. Client threads change
 * allUsers through the connect and disconnect events and through PackageSwitch handlers, so
 * allUsers is the lock shared with this loop, and each wait polls a condition on it under that
 * lock. Each phase sends ClientStateChange to set what clients show and speaks lines from
 * LineManager. After each finished round the answers are posted over HTTP without waiting for the
 * result.
 */
using FunnyBotShared;
using FunnyBotShared.Packages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Answer = FunnyBotShared.Answer;

namespace FunnyBotServer
{
    class GameManager
    {
        private const byte                  MAX_PLAYERS = 6;
        private const byte                  MIN_PLAYERS = 2;

        private const byte                  ROUNDS = 3;
        private const float                 CONNECT_TIME = 90; 
        private const float                 NAME_SEND_TIME = 10; 
        private const float                 SPECTATOR_CONNECT_TIME = 10; 
        private const float                 ANSWER_TIME = 90; 
        private const float                 VOTE_TIME = 30;

        private LineManager                 lineManager = new LineManager();

        /// <summary>
        /// Users of the current game; also the lock object for all access from client threads and
        /// the game loop.
        /// </summary>
        private List<User>                  allUsers = new List<User>();

        private int                         round = 0;
        /// <summary>
        /// Prompt of the round in progress, which is resent to clients that join late; null between
        /// rounds.
        /// </summary>
        private TTSLine                     currentPrompt;

        /// <summary>
        /// Passed as the second User argument for each joining client. It is set by PhaseStartGame
        /// or when the table is already full, and only PhaseResetGame clears it.
        /// </summary>
        private bool                        gameIsStarted;
        /// <summary>
        /// End of the current timed wait, so a late joiner can be told how much time is left.
        /// </summary>
        private DateTime                    currentlyWaitingUntil;

        public GameManager()
        {
            currentlyWaitingUntil = DateTime.Now;
            // The handlers run on ClientHandler's threads: the accept thread for new clients, and
            // whichever thread calls DisconnectClient for losses.
            ClientHandler.OnNewClientConnect += NewClientConnected;
            ClientHandler.OnClientDisconnect += ClientDisconnected;
        }

        private void NewClientConnected(Client client)
        {
            lock (allUsers)
            { 
                // Once MAX_PLAYERS users are in, this joiner and every later one gets true as the
                // second User argument until the next reset.
                if(allUsers.Count >= MAX_PLAYERS)
                    gameIsStarted = true;

                allUsers.Add(new User(client.ID, gameIsStarted));

                SendGameInfo(client);

                client.SendPackage(new Welcome(client.ID));

                if (currentlyWaitingUntil > DateTime.Now)
                {
                    // Sends what remains of the wait; for example, a wait ending 25.4 seconds from
                    // now yields TimerInfo(25.4).
                    client.SendPackage(new TimerInfo((float)(currentlyWaitingUntil - DateTime.Now).TotalSeconds));
                }

                if(currentPrompt != null)
                {
                    client.SendPackage(new Prompt(currentPrompt));
                }
            }

            client.SendPackage(new ClientStateChange(GameState.Waiting));
        }

        private void ClientDisconnected(Client client)
        {
            lock (allUsers)
            {
                // This removal is also what empties allUsers after PhaseDisconnectAll, since no
                // other code here clears the list.
                allUsers.RemoveAll(u => u.ID == client.ID);
            }
        }

        public User UserFromID(byte id)
        {
            lock(allUsers)
            { 
                return allUsers.FirstOrDefault(user => user.ID == id);
            }
        }

        internal void Run()
        {
            Console.Title = "FunnyBot Server";

            while(true)
            {
                PhaseResetGame();
                PhaseWaitForPlayers();

                PhaseWaitForNames();
                PhaseStartGame();
                PhaseDoRounds();
                PhaseEndGame();

                PhaseDisconnectAll();
            }
        }





        void PhaseResetGame()
        {
            gameIsStarted = false;
        }



        void PhaseWaitForPlayers()
        { 
            Log("Waiting for at least " + MIN_PLAYERS + " players to join");
            UsersListWait(u => u.Count >= MIN_PLAYERS);


            Log("Waiting for " + MAX_PLAYERS + " players to join");
            // Then waits up to CONNECT_TIME seconds for the table to fill. On timeout the game
            // goes on with whoever is there, so the last log line prints either way.
            UsersListWait(u => u.Count >= MAX_PLAYERS, CONNECT_TIME);

            Log("All players have connected");
        }



        void PhaseWaitForNames()
        {
            // Waits up to NAME_SEND_TIME seconds for every user to send a name; on timeout each
            // user still without one is named Player.
            UsersListWait(u => u.All(user => !string.IsNullOrEmpty(user.Name)), NAME_SEND_TIME, null, users =>
            {
                foreach (User user in users)
                {
                    if (string.IsNullOrEmpty(user.Name))
                    {
                        user.SetName("Player");
                    }
                }
            });

            Log("All players has a name");
        }



        void PhaseStartGame()
        {
            gameIsStarted = true;
            SendGameInfo();

            Log("Waiting 10 seconds to let spectators join");
            // The condition never holds, so this is a fixed SPECTATOR_CONNECT_TIME wait that still
            // shows the timer to clients.
            UsersListWait(u => false, SPECTATOR_CONNECT_TIME);



            ChangeClientState(GameState.ReadMode);
            // The intro lines play in this fixed order, each with holdServer set, so the server
            // calls Speak on each one before going on.
            SpeakToAll(lineManager.Lines("Intro1").GetNext(), true);
            SpeakToAll(lineManager.Lines("Intro2").GetNext(), true);
            SpeakToAll(lineManager.Lines("Intro3").GetNext(), true);
            SpeakToAll(lineManager.Lines("Intro4Rules").GetNext(), true);
            SpeakToAll(lineManager.Lines("Intro5").GetNext(), true);
            SpeakToAll(lineManager.Lines("Intro6Begin").GetNext(), true);
        }

        void PhaseDoRounds()
        {

            // Round prompts
            Log("Showing prompts");
            round = 0;
            // Rounds run with round as 0, 1 and 2; the value 2 marks the final round in
            // RoundReadPrompt.
            while (round < ROUNDS)
            {
                RoundSetup();
                RoundReadPrompt();
                RoundGetAnswers();
                RoundReadAnswers();
                // With fewer than MIN_PLAYERS non-spectators left, the rounds stop at once,
                // skipping votes and the upload, and Run goes on to PhaseEndGame.
                if (!EnoughPlayers) return;
                RoundGetVotes();
                RoundReadVotes();
                if (!EnoughPlayers) return;
                // The intermission follows rounds 0 and 1 only, never the final round.
                if(round < 2)
                    RoundIntermission();

                RoundSendAnswersToAPI();

                round++;
            }
        }

        void RoundSetup()
        {
            // Cleared so a client joining during setup gets no prompt from the last round.
            currentPrompt = null;

            Log("Making players ready for a new round");
            lock (allUsers)
            {
                foreach (User user in allUsers)
                {
                    user.NewRoundReset();
                }
            }
        }

        void RoundReadPrompt()
        {
            ChangeClientState(GameState.ReadMode);

            if (round == 2)
            {
                Log("This is the final (countdown) round");
                SpeakToAll(lineManager.Lines("FinalRound").GetNext(), true);
            }
            else
            {
                SpeakToAll(lineManager.Lines("Preprompt").GetNext(), true);
            }
            // The Prompts collection cycles through its shuffled lines, so a prompt repeats only
            // after all of them have been used.
            currentPrompt = lineManager.Lines("Prompts").GetNext();
            Log("Prompt " + (round + 1) + " - " + currentPrompt.Display);
            ClientHandler.SendToAll(new Prompt(currentPrompt));

            currentPrompt.Speak();
        }

        void RoundGetAnswers()
        {
            ChangeClientState(GameState.Prompt);

            Log("Waiting for answers");
            // Spectators count as done, so the wait ends once every player has answered or
            // ANSWER_TIME seconds pass.
            UsersListWait(u => u.All(user => user.HasAnswered || user.IsSpectator), ANSWER_TIME, null, users =>
            {
                foreach (User user in users)
                {
                    if (!user.HasAnswered)
                    {
                        // Each user still without an answer, spectator or not, gets an empty one
                        // for this round; later steps read the latest answer with Answers.Last().
                        user.AddAnswer(new Answer("", user.ID));
                    }
                }
            });
        }

        void RoundReadAnswers()
        {
            Log("Reading answer");
            ChangeClientState(GameState.ReadMode);
            if (!EnoughPlayers) return;

            SpeakToAll(lineManager.Lines("Preanswer").GetNext(), true);

            List<Answer> answers;
            lock (allUsers)
            {
                // Collects, under the lock, the latest answer of each player whose answer is
                // valid.
                answers = NonSpectators.Where(u => u.HasMadeAValidAnswer).Select(u => u.Answers.Last()).ToList();
            }
            // Shuffled so the answers are not read in the order of allUsers.
            answers.Shuffle();

            foreach (Answer answer in answers)
            {
                ClientHandler.SendToAll(new FunnyBotShared.Packages.Answer(answer));
                // Each answer is shown to clients, then read out inside the prompt in place of
                // blank.
                currentPrompt.Replace("blank", answer.AnswerText).Speak();
            }


            int badPlayers = NonSpectators.Count(u => u.HasMadeABadAnswer);
            if(badPlayers > 0)
            {
                SpeakToAll(lineManager.Lines("Inappropriate").GetNext().Replace("players", badPlayers.ToString()).Replace("s", badPlayers == 1 ? "" : "s"), true);
            }

            // Example: 5 players, 3 valid answers and 1 bad answer give 5 - 3 - 1 = 1 for the
            // Noanswer line.
            int otherPlayers = NonSpectators.Count(u => !u.HasMadeAValidAnswer) - badPlayers;
            if(otherPlayers> 0)
            {
                SpeakToAll(lineManager.Lines("Noanswer").GetNext().Replace("players", otherPlayers.ToString()).Replace("s", otherPlayers == 1 ? "" : "s"), true);
            }
        }

        void RoundGetVotes()
        {
            ChangeClientState(GameState.Vote);
            SpeakToAll(lineManager.Lines("Prevote").GetNext(), true);
            Log("Waiting for votes");
            // The wait ends when each player who has not voted has no one but themselves with a
            // valid answer to vote for. Example: if B has not voted and C has a valid answer, the
            // check fails and waiting goes on, for at most VOTE_TIME seconds. There is no timeout
            // handler, so missing votes stay missing.
            UsersListWait(users =>
            {
                foreach (User user in users)
                {
                    if (!user.HasVoted)
                    {
                        bool everyOneIsSelfOrHaveNotAnswered = users.All(u => u.ID == user.ID || !u.HasMadeAValidAnswer);
                        if (!everyOneIsSelfOrHaveNotAnswered)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }, VOTE_TIME);
        }

        void RoundReadVotes()
        {
            // GameInfo goes out first, so clients get the current users before the result screen.
            SendGameInfo();
            ChangeClientState(GameState.VoteResult);

            // This check also ensures NonSpectators is not empty for the Max below.
            if (!EnoughPlayers) return;

            List<User> highestVoted = new List<User>();
            lock (allUsers)
            {
                // Every player tied on the highest vote count for this round's answer wins the
                // round.
                int maxVotes = NonSpectators.Max(o => o.Answers.Last().Votes);
                highestVoted = NonSpectators.Where(o => o.Answers.Last().Votes == maxVotes).ToList();
            }

            string winners = "";
            // Joins names with commas and a final "and"; for example, A, B, C becomes "A, B and
            // C", and a single name stays as it is.
            for (int i = 0; i < highestVoted.Count; i++)
            {
                if (i != 0)
                {
                    if (i == highestVoted.Count - 1)
                    {
                        winners += " and ";
                    }
                    else
                    {
                        winners += ", ";
                    }
                }
                winners += highestVoted[i].Name;
            }

            Log("Player " + winners + " won that round");



            SpeakToAll(lineManager.Lines("Roundwinner").GetNext().Replace("winner", winners), true, 6000);
        }

        void RoundIntermission()
        {
            ChangeClientState(GameState.Intermission);
            Log("Showing intermission");

            // Picks the leader by total votes over all answers. OrderByDescending keeps list order
            // on ties, so the earlier user wins, and with no players the name is "no one".
            User leader = NonSpectators.OrderByDescending(u => u.Answers.Sum(a => a.Votes)).FirstOrDefault();
            string leaderName = leader == null ? "no one" : leader.Name;
            TTSLine line = lineManager.Lines("Intermissions").GetNext().Replace("leader", leaderName);


            SpeakToAll(line, true, 1500);

        }

        void RoundSendAnswersToAPI()
        {
            foreach(User user in NonSpectators)
            {
                Answer latestAnswer = user.Answers.Last();
                if (!string.IsNullOrEmpty(latestAnswer.AnswerText) && !latestAnswer.HasBadWord)
                {
                    // SendAnswerToAPI is async void and not awaited, so the posting runs alongside
                    // the rest of the game.
                    SendAnswerToAPI(user.Name, latestAnswer, currentPrompt.Display);
                }
            }
        }

        void PhaseEndGame()
        {
            ChangeClientState(GameState.GameResult);

            Log("The game is over");

            // Max would throw on an empty sequence, so a winner is named only when players remain.
            if (NonSpectators.Length > 0)
            {
                List<User> winners = new List<User>();
                lock (allUsers)
                {
                    // Totals the votes over all of each player's answers; ties share the win and
                    // are joined as in RoundReadVotes.
                    int maxVotes = NonSpectators.Max(o => o.Answers.Sum(a => a.Votes));
                    winners = NonSpectators.Where(o => o.Answers.Sum(a => a.Votes) == maxVotes).ToList();
                }

                string winnersFormatted = "";

                for (int i = 0; i < winners.Count; i++)
                {
                    if (i != 0)
                    {
                        if (i == winners.Count - 1)
                        {
                            winnersFormatted += " and ";
                        }
                        else
                        {
                            winnersFormatted += ", ";
                        }
                    }
                    winnersFormatted += winners[i].Name;
                }

                Log("The winner is player " + winnersFormatted);

                SpeakToAll(lineManager.Lines("Gamewinner").GetNext().Replace("winner", winnersFormatted), true, 10000);
            }


            // Cleared so clients connecting before the next game get no prompt.
            currentPrompt = null;
        }
        
        void PhaseDisconnectAll()
        {
            ChangeClientState(GameState.GameOver);

            Log("Disconneting players");
            // Each dropped client raises OnClientDisconnect, which removes its user from allUsers.
            ClientHandler.DropAllClients();
            Log("---------------------------");
        }











        void SpeakToAll(TTSLine line, bool holdServer, int extraDelay = 0)
        {
            Log("Speaking: " + line.Display);
            ClientHandler.SendToAll(new PlayTTSLine(line));
            // Without holdServer the line is only sent to clients and the method returns at once.
            // With it, the server also calls Speak and then sleeps extraDelay milliseconds.
            if(holdServer)
            {
                line.Speak();
                Thread.Sleep(extraDelay);
            }
        }

        void ChangeClientState(GameState state)
        {
            ClientHandler.SendToAll(new ClientStateChange(state));
        }

        void SendGameInfo()
        {
            User[] users;
            // Copied under the lock and sent after the lock is released, so sending does not hold
            // allUsers.
            lock (allUsers) users = allUsers.ToArray();
            ClientHandler.SendToAll(new GameInfo(users));
        }

        void SendGameInfo(Client client)
        {
            // Reads allUsers without locking; its one caller, NewClientConnected, already holds
            // the lock.
            client.SendPackage(new GameInfo(allUsers.ToArray()));
        }




        bool EnoughPlayers => NonSpectators.Length >= MIN_PLAYERS;
        /// <summary>
        /// Returns a snapshot array, so callers can iterate it without holding the lock.
        /// </summary>
        User[] NonSpectators { get { lock (allUsers) return allUsers.Where(u => u.IsSpectator == false).ToArray(); } }




        public static void Log(string text = "")
        {
            Console.WriteLine(text);
        }

















        /// <summary>
        /// Polls match against allUsers under the lock until it holds or, when time is above zero,
        /// until that many seconds pass; time 0 waits without limit. timeout runs only when the
        /// limit ended the wait, done runs either way, and TimerInfo(0) always tells clients the
        /// timer is over.
        /// </summary>
        public void UsersListWait(Func<List<User>, bool> match, float time = 0, Action<List<User>> done = null, Action<List<User>> timeout = null)
        {
            if (time > 0)
            {
                ClientHandler.SendToAll(new TimerInfo(time));
                Log("Waiting " + time + " seconds");
                // Recorded so NewClientConnected can tell late joiners what remains; untimed waits
                // leave it as it was.
                currentlyWaitingUntil = DateTime.Now.AddSeconds(time);
            }

            DateTime startTime = DateTime.Now;
            bool matched = false;
            while (true)
            {
                lock (allUsers)
                {
                    if (match(allUsers))
                    {
                        matched = true;
                        break;
                    }
                }

                if (time > 0)
                {
                    // The limit is checked only between polls, so a match on the last poll still
                    // counts as matched.
                    if ((DateTime.Now - startTime).TotalSeconds > time)
                        break;
                }
            }

            if (!matched && timeout != null)
            {
                lock (allUsers)
                {
                    timeout(allUsers);
                }
            }

            ClientHandler.SendToAll(new TimerInfo(0));

            if (done != null)
            {
                lock (allUsers)
                {
                    done(allUsers);
                }
            }
        }

        /// <summary>
        /// Posts one answer as form fields to a local endpoint and then to a web endpoint. A
        /// failure of the first is logged and the second is still tried; the HttpClient is disposed
        /// at the end.
        /// </summary>
        static async void SendAnswerToAPI(string name, Answer answer, string prompt)
        {
			HttpClient client = new HttpClient();

			var values = new Dictionary<string, string>
			{
			   { "UserName", name },
               { "PromptText", prompt },
			   { "AnswerText", answer.AnswerText },
			   { "Votes", answer.Votes.ToString() }
			};

            string endpoint = "http://localhost:57532/api/answer";
            try
            { 
			    var content = new FormUrlEncodedContent(values);
				await client.PostAsync(endpoint, content);
			}
			catch(Exception e)
			{
				GameManager.Log("Error while sending to local restful: " + e.Message);
			}

            string endpoint2 = "https://funnybot.example/api/answer/add/";
            try
            {
                var content = new FormUrlEncodedContent(values);
                await client.PostAsync(endpoint2, content);
            }
            catch (Exception e)
            {
                GameManager.Log("Error while sending to web restful: " + e.Message);
            }
            client.Dispose();
        }
    }
}
