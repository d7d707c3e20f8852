/*
 * Runs the built server under mono and plays against it over TCP. ServerProcess starts the
 * executable in its build folder and collects its stdout, so tests can wait for log messages. Poll
 * is the retry loop shared with the client tests. Player is a scripted client on a background
 * thread that records every package and state, answers each prompt and votes automatically. The
 * tests cover a full three-round game, rejection of other versions and clearing of the voice lines
 * on hangup. A local HttpListener on the answers port captures what the server posts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using FunnyBotShared;
using FunnyBotShared.Packages;
using Xunit;

namespace FunnyBot.Tests
{
    /// <summary>
    /// The built server program, started from its build output as a host starts it.
    /// </summary>
    sealed class ServerProcess : IDisposable
    {
        public static readonly string Folder = BuildOutput("FunnyBotServer");

        readonly Process process = new Process();
        readonly List<string> log = new List<string>();

        /// <summary>
        /// Climbs five levels from the test output folder and reuses its last two folder names. For
        /// example, tests/FunnyBot.Tests/bin/Debug/net48 maps to FunnyBotServer/bin/Debug/net48
        /// under the same root, so both builds match.
        /// </summary>
        public static string BuildOutput(string project)
        {
            DirectoryInfo tests = new DirectoryInfo(Path.GetDirectoryName(typeof(ServerProcess).Assembly.Location));
            return Path.Combine(tests.Parent.Parent.Parent.Parent.Parent.FullName, project, "bin", tests.Parent.Name, tests.Name);
        }

        public ServerProcess()
        {
            process.StartInfo = new ProcessStartInfo("mono", "FunnyBotServer.exe")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Lets mono resolve the backslash paths and letter-case differences the server uses.
            process.StartInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Lines arrive on another thread, so the list is locked. Data is null at the end of
            // the stream, and WaitFor skips it.
            process.OutputDataReceived += (sender, line) => { lock (log) log.Add(line.Data); };
            process.Start();
            process.BeginOutputReadLine();
            // Callers never connect before the server reports that it is ready.
            WaitFor("Waiting for at least 2 players");
        }

        public int Id => process.Id;

        /// <summary>
        /// Waits up to ten seconds for exit instead of reading the state at once.
        /// </summary>
        public bool HasExited => process.WaitForExit(10000);

        public void WaitFor(string text, int times = 1)
        {
            Func<int> count = () => { lock (log) return log.Count(line => line != null && line.Contains(text)); };
            // times counts matching lines, so a message logged for the second time can be awaited.
            Assert.True(Poll.Until(() => count() >= times, 20), "The server did not log: " + text);
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            // Waiting after Kill frees the port and the folder for the next test.
            process.WaitForExit();
        }
    }

    static class Poll
    {
        /// <summary>
        /// Tests the condition first and then every 50 ms. It returns true as soon as the condition
        /// holds, and false once more than the given seconds have passed. A condition that is
        /// already true returns at once without sleeping.
        /// </summary>
        public static bool Until(Func<bool> condition, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }

    /// <summary>
    /// A player speaking the protocol through the shared NetworkHelper: it names itself on
    /// Welcome, answers on Prompt and votes for the first other answer it was shown.
    /// </summary>
    sealed class Player
    {
        /// <summary>
        /// Locked because the reader thread adds to it while test threads read it through All.
        /// </summary>
        public readonly List<BasePackage> Received = new List<BasePackage>();
        public readonly List<GameState> States = new List<GameState>();
        public readonly List<byte> VotedFor = new List<byte>();
        /// <summary>
        /// Set from Welcome before the NameInfo is sent. Every answer this player sends carries it.
        /// </summary>
        public byte ID;
        /// <summary>
        /// Volatile because the reader thread sets it while the test thread polls it.
        /// </summary>
        public volatile bool Closed;

        readonly string name;
        /// <summary>
        /// Called with the 1-based number of the current prompt. When it is null, the player never
        /// answers, as a spectator.
        /// </summary>
        readonly Func<int, string> answer;
        readonly TcpClient tcp;
        readonly NetworkHelper helper;
        readonly List<FunnyBotShared.Answer> shown = new List<FunnyBotShared.Answer>();

        public Player(string name, Func<int, string> answer, int version = 69)
        {
            this.name = name;
            this.answer = answer;
            tcp = new TcpClient("127.0.0.1", NetworkHelper.PORT);
            // The version goes out as four bytes before any package, then reading starts on a
            // background thread.
            tcp.GetStream().Write(BitConverter.GetBytes(version), 0, 4);
            helper = new NetworkHelper(tcp.GetStream());
            new Thread(Run) { IsBackground = true }.Start();
        }

        public T[] All<T>()
        {
            lock (Received) return Received.OfType<T>().ToArray();
        }

        void Run()
        {
            try
            {
                while (true)
                {
                    BasePackage package = helper.ReceivePackage();
                    lock (Received) Received.Add(package);

                    if (package is Welcome welcome)
                    {
                        ID = welcome.ID;
                        helper.SendPackage(new NameInfo(name));
                    }
                    if (package is FunnyBotShared.Packages.Answer shownAnswer)
                    {
                        shown.Add(shownAnswer.Data);
                    }
                    if (package is ClientStateChange change)
                    {
                        States.Add(change.state);
                        if (change.state == GameState.Prompt && answer != null)
                        {
                            // Cleared so that a vote considers only this round's answers.
                            shown.Clear();
                            // Counting Prompt states gives the round number: 1 on the first
                            // prompt, 3 on the last.
                            helper.SendPackage(new FunnyBotShared.Packages.Answer(new FunnyBotShared.Answer(answer(States.Count(s => s == GameState.Prompt)), ID)));
                        }
                        if (change.state == GameState.Vote)
                        {
                            // Takes the first answer shown that is not this player's own. First
                            // throws when there is none, which ends the loop and marks the player
                            // as closed.
                            byte votedFor = shown.First(a => a.UserID != ID).UserID;
                            VotedFor.Add(votedFor);
                            helper.SendPackage(new Vote(votedFor));
                            shown.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure ends the reader, including the server closing the connection at game
                // end.
                Closed = true;
            }
        }
    }

    public class ServerTests
    {
        [Fact]
        public void SixPlayersAndASpectatorPlayAWholeGame()
        {
            List<string> posted = new List<string>();
            HttpListener answersService = new HttpListener();
            answersService.Prefixes.Add("http://localhost:57532/api/answer/");
            // The port and path the server posts answers to.
            answersService.Start();
            new Thread(() =>
            {
                while (answersService.IsListening)
                {
                    try
                    {
                        // GetContext throws once the listener is closed, and the loop then stops
                        // because IsListening is false.
                        HttpListenerContext context = answersService.GetContext();
                        var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
                        lock (posted) posted.Add(form["UserName"] + "|" + form["PromptText"] + "|" + form["AnswerText"] + "|" + form["Votes"]);
                        context.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();

            using (ServerProcess server = new ServerProcess())
            {
                // The sixth player says something rude each round, so only five answers are valid.
                List<Player> players = Enumerable.Range(1, 6).Select(i => new Player("Player" + i, number => i == 6 ? "you " + UserAndAnswerTests.BadWord : "answer " + i + " " + number)).ToList();

                // The first ReadMode means the game started with the six players. The spectator
                // joins only after that.
                Assert.True(Poll.Until(() => players[0].States.Contains(GameState.ReadMode), 60), "The game did not start");
                Player spectator = new Player("Watcher", null);
                // The test expects the server to drop every connection at game end, which ends
                // each Player's reader loop.
                Assert.True(Poll.Until(() => players.All(p => p.Closed) && spectator.Closed, 240), "The game did not end by dropping everyone");

                GameState[] round = { GameState.ReadMode, GameState.Prompt, GameState.ReadMode, GameState.Vote, GameState.VoteResult };
                // Three rounds split by Intermission, with GameResult and GameOver after the last
                // one: 21 states for each player.
                List<GameState> expected = new[] { GameState.Waiting, GameState.ReadMode }
                    .Concat(round).Concat(new[] { GameState.Intermission })
                    .Concat(round).Concat(new[] { GameState.Intermission })
                    .Concat(round).Concat(new[] { GameState.GameResult, GameState.GameOver }).ToList();
                foreach (Player player in players)
                {
                    Assert.Equal(expected, player.States);
                    Assert.Single(player.All<Welcome>());
                    Assert.NotEmpty(player.All<GameInfo>());
                }
                // Having joined late, the spectator sees Waiting and then the 19 states from the
                // first round's ReadMode on.
                Assert.Equal(new[] { GameState.Waiting }.Concat(expected.Skip(2)).ToList(), spectator.States);

                // Prompts come from the shipped Prompts file, three different ones with a blank.
                string[] shipped = File.ReadAllLines(Path.Combine(ServerProcess.Folder, "Lines", "Prompts.txt")).Where((line, i) => i % 3 == 0).ToArray();
                string[] prompts = players[0].All<Prompt>().Select(p => p.PromptText.Display).ToArray();
                Assert.Equal(3, prompts.Distinct().Count());
                Assert.All(prompts, prompt => { Assert.Contains(prompt, shipped); Assert.Contains("{blank}", prompt); });

                // Every valid answer is read out to everyone; the rude one is called out instead.
                Assert.Equal(15, spectator.All<FunnyBotShared.Packages.Answer>().Length);
                // Only Player6 answers rudely, so the count in the call-out is 1.
                Assert.Contains("1 player wrote something I can't say.", players[0].All<PlayTTSLine>().Select(l => l.TtsLine.Display));

                // The last GameInfo holds every round's votes, as cast by the seven voters.
                User[] users = players[0].All<GameInfo>().Last().Users;
                Assert.True(users.Single(u => u.Name == "Watcher").IsSpectator);
                Assert.Equal(6, users.Count(u => !u.IsSpectator));
                List<byte> votes = players.Concat(new[] { spectator }).SelectMany(p => p.VotedFor).ToList();
                // Seven voters in each of three rounds cast 21 votes.
                Assert.Equal(21, votes.Count);
                foreach (User user in users.Where(u => !u.IsSpectator))
                {
                    // Each player's vote total over all rounds equals the number of times any
                    // voter chose their id.
                    Assert.Equal(votes.Count(id => id == user.ID), user.Answers.Sum(a => a.Votes));
                }

                // Each round's valid answers went to the answers service.
                List<string> expectedPosts = users.Where(u => !u.IsSpectator && u.Name != "Player6")
                    .SelectMany(u => u.Answers.Select((a, r) => u.Name + "|" + prompts[r] + "|" + a.AnswerText + "|" + a.Votes)).ToList();
                // Posts arrive asynchronously. r is the round index that pairs each answer with
                // its prompt, and Player6 is left out because its answers are not valid.
                Assert.True(Poll.Until(() => { lock (posted) return posted.Count >= expectedPosts.Count; }, 20));
                // Sorted on both sides because the order of posts does not matter.
                lock (posted) Assert.Equal(expectedPosts.OrderBy(p => p), posted.OrderBy(p => p));

                // The lines were synthesized into wave files beside the server.
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(ServerProcess.Folder, "Voice Line"), "*.wav"));
                // A second ready message shows that the server went back to waiting after the
                // game.
                server.WaitFor("Waiting for at least 2 players to join", 2);
            }
            // Closing makes the listener thread's GetContext throw and the thread leave its loop.
            answersService.Close();
        }

        [Fact]
        public void AnotherVersionIsDropped()
        {
            using (ServerProcess server = new ServerProcess())
            {
                // A peer that has not sent its version yet holds up no later joiner, and is
                // dropped when its program is killed without sending one.
                Process silent = Process.Start("bash", "-c 'exec 3<>/dev/tcp/127.0.0.1/" + NetworkHelper.PORT + "; sleep 60'");
                // The silent peer must be connected before the old version joins.
                server.WaitFor("Connected to client");
                // Version 70 is expected to be refused and its connection closed.
                Player player = new Player("Old", null, 70);
                Assert.True(Poll.Until(() => player.Closed, 10));
                server.WaitFor("Reported version number was 70 but I expected 69");
                silent.Kill();
                // The test expects a peer that closes before sending four bytes to be logged as
                // version 0.
                server.WaitFor("Reported version number was 0 but I expected 69");
            }
        }

        [Fact]
        public void ClosingTheConsoleClearsTheVoiceLines()
        {
            string voiceLines = Path.Combine(ServerProcess.Folder, "Voice Line");
            Directory.CreateDirectory(voiceLines);
            // An existing file shows that the folder is deleted with its contents.
            File.WriteAllText(Path.Combine(voiceLines, "old.wav"), "");

            using (ServerProcess server = new ServerProcess())
            {
                // SIGHUP is what a closing terminal sends.
                Process.Start("kill", "-HUP " + server.Id).WaitForExit();
                Assert.True(server.HasExited);
                Assert.False(Directory.Exists(voiceLines));
            }
        }
    }
}
