/*
 * Drives the real client window from the test thread. ClientWindow runs the client's Main on its
 * own STA thread, and it sends every read or change of a control through Form.Invoke. FakeServer
 * listens on the game port and exchanges packages through NetworkHelper, so each test controls
 * exactly what the client receives. All ClientTests share one window through IClassFixture and run
 * in declaration order through DeclarationOrder. Each test connects, moves the client through game
 * states and then calls Drop, which returns the window to the connect page for the next test. The
 * last test closes the window, so it has to stay last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FunnyBotClient;
using FunnyBotShared;
using FunnyBotShared.Packages;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Answer = FunnyBotShared.Answer;

namespace FunnyBot.Tests
{
    /// <summary>
    /// The client's window, on a thread of its own running the message loop.
    /// </summary>
    public sealed class ClientWindow : IDisposable
    {
        /// <summary>
        /// Taken from the static Form1.i once its handle exists. Its controls belong to the ui
        /// thread, so tests reach them only through OnUi.
        /// </summary>
        public readonly Form1 Form;
        readonly Thread ui;

        public ClientWindow()
        {
            // The client's own Main, so that it is the entry assembly, as when a player starts it.
            ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(Form1).Assembly.Location));
            // Windows Forms needs a single-threaded apartment for its message loop, and the
            // apartment must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the window is still open
            // when the run ends.
            ui.IsBackground = true;
            ui.Start();
            // Invoke fails on a control whose handle has not been created, so this waits for both
            // the window and its handle. The first start has to load the client, which is why the
            // wait is allowed 30 seconds.
            Assert.True(Poll.Until(() => Form1.i != null && Form1.i.IsHandleCreated, 30), "The window did not open");
            Form = Form1.i;
            // The constructor fails if the window exists but was never shown.
            Assert.True(OnUi(() => Form.Visible));
        }

        /// <summary>
        /// Invoke blocks until the delegate has run on the ui thread and returns its result as an
        /// object, which is why the cast is needed.
        /// </summary>
        public T OnUi<T>(Func<T> read) => (T)Form.Invoke(read);

        public void OnUi(Action action) => Form.Invoke(action);

        /// <summary>
        /// Searches all nested controls by name. Single fails the test at once if a name is missing
        /// or appears twice. It has to run on the ui thread, as every helper below calls it.
        /// </summary>
        public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public string Text(string name) => OnUi(() => Find<Control>(name).Text);

        /// <summary>
        /// PerformClick runs the handler synchronously inside Invoke, so Click returns only after
        /// the handler finishes. A handler that opens a modal box would block it, which is why the
        /// connect test uses BeginInvoke instead.
        /// </summary>
        public void Click(string name) => OnUi(() => Find<Button>(name).PerformClick());

        /// <summary>
        /// Page changes follow packages that the client handles asynchronously, so this polls for
        /// up to 10 seconds. page is the Name of a tab page, not its caption.
        /// </summary>
        public bool Shows(string page) => Poll.Until(() => OnUi(() => Find<TabControl>("bottomTabControlMat").SelectedTab.Name) == page, 10);

        /// <summary>
        /// Looks at voteButton1Mat to voteButton6Mat in that order and returns the captions of the
        /// visible ones. For example, a vote page with two entries gives two captions.
        /// </summary>
        public string[] VisibleButtons() => OnUi(() => Enumerable.Range(1, 6).Select(i => Find<Button>("voteButton" + i + "Mat")).Where(b => b.Visible).Select(b => b.Text).ToArray());

        public void Dispose()
        {
            // Skipped when a test has already closed the window, because Invoke on a disposed form
            // throws.
            if (!Form.IsDisposed) OnUi(() => Form.Close());
        }
    }

    /// <summary>
    /// Plays the server's part for one client connection.
    /// </summary>
    sealed class FakeServer : IDisposable
    {
        /// <summary>
        /// Loopback on the fixed game port, which is the port the client dials.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, NetworkHelper.PORT);
        TcpClient client;
        NetworkHelper helper;

        public FakeServer()
        {
            // ReuseAddress lets each test bind the same port right after the previous listener
            // closed, while its old sockets may still be lingering.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
        }

        public bool Pending => listener.Pending();

        /// <summary>
        /// Reads the first four bytes as an Int32 version before any package. The NetworkHelper is
        /// created only afterwards, so those bytes are not taken as the start of a frame.
        /// </summary>
        public int Accept()
        {
            Assert.True(Poll.Until(() => Pending, 10), "The client did not connect");
            client = listener.AcceptTcpClient();
            // Ten seconds, so Receive fails the test instead of hanging when the client sends
            // nothing.
            client.ReceiveTimeout = 10000;
            byte[] version = new byte[4];
            client.GetStream().Read(version, 0, 4);
            helper = new NetworkHelper(client.GetStream());
            return BitConverter.ToInt32(version, 0);
        }

        public void Send(params BasePackage[] packages)
        {
            foreach (BasePackage package in packages) helper.SendPackage(package);
        }

        /// <summary>
        /// Assert.IsType matches only the exact type T, not a subclass, and fails on anything else.
        /// </summary>
        public T Receive<T>() where T : BasePackage => Assert.IsType<T>(helper.ReceivePackage());

        public void Dispose()
        {
            // client is still null if Accept never ran. Closing it is what the client sees as a
            // dropped server.
            client?.Close();
            listener.Stop();
        }
    }

    /// <summary>
    /// Metadata tokens of methods rise in the order the methods are declared in the source. Sorting
    /// by them makes the shared window go through the tests from top to bottom.
    /// </summary>
    public class DeclarationOrder : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
            => testCases.OrderBy(test => ((IReflectionMethodInfo)test.TestMethod.Method).MethodInfo.MetadataToken);
    }

    /// <summary>
    /// xUnit needs the orderer's full type name and assembly name. Order matters because each test
    /// relies on the connect page the previous one left behind.
    /// </summary>
    [TestCaseOrderer("FunnyBot.Tests.DeclarationOrder", "FunnyBot.Tests")]
    public class ClientTests : IClassFixture<ClientWindow>
    {
        /// <summary>
        /// The subtitle the client is expected to show after a drop. Drop blanks the label first,
        /// so seeing this text proves a new drop happened.
        /// </summary>
        const string Disconnected = "Disconnected from server.";
        /// <summary>
        /// The folder beside the entry assembly, where the narrator's wave files are expected to
        /// appear.
        /// </summary>
        static string VoiceLines => Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Voice Line");
        readonly ClientWindow window;

        public ClientTests(ClientWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// Builds a User for GameInfo packages. When an answer is given, it gets one Answer
        /// carrying the user's own id, the vote count and the bad-word flag.
        /// </summary>
        static User NewUser(byte id, string name, bool spectator = false, string answer = null, int votes = 0, bool bad = false)
        {
            User user = new User(id, spectator) { Name = name };
            if (answer != null) user.Answers.Add(new Answer(answer, id) { Votes = votes, HasBadWord = bad });
            return user;
        }

        /// <summary>
        /// Performs the handshake the client expects. The client must report version 69, and is
        /// then sent a GameInfo with users 1 and 2 and a Welcome naming it user 1. It must answer
        /// with its NameInfo.
        /// </summary>
        FakeServer Connect(string name)
        {
            FakeServer server = new FakeServer();
            window.OnUi(() =>
            {
                window.Find<TextBox>("screenNameTextBoxMat").Text = name;
                window.Find<TextBox>("ipAddressTextBoxMat").Text = "127.0.0.1";
            });
            window.Click("connectButtonMat");
            Assert.Equal(69, server.Accept());
            server.Send(new GameInfo(new[] { NewUser(1, ""), NewUser(2, "Bob") }), new Welcome(1));
            // Compared with the text box rather than the argument, because the client cleans the
            // name before sending it. For example, "Alice!" is sent as "Alice".
            Assert.Equal(window.Text("screenNameTextBoxMat"), server.Receive<NameInfo>().Name);
            return server;
        }

        /// <summary>
        /// Closes the server side and waits for the disconnect message and the connect page, so the
        /// next Connect can start from a known state.
        /// </summary>
        void Drop(FakeServer server)
        {
            window.OnUi(() => window.Find<Label>("subtitleLabelMat").Text = "");
            server.Dispose();
            Assert.True(Poll.Until(() => window.Text("subtitleLabelMat") == Disconnected, 10));
            Assert.True(window.Shows("connectPageMat"));
        }

        [Fact]
        public void ServerAnnouncementFillsTheEmptyIpField()
        {
            // Cleared first, so the filled-in address can only have come from the running server's
            // announcement.
            window.OnUi(() => window.Find<TextBox>("ipAddressTextBoxMat").Text = "");
            using (new ServerProcess())
            {
                Assert.True(Poll.Until(() => window.Text("ipAddressTextBoxMat") == "127.0.0.1", 10));
            }
        }

        [Fact]
        public void PlaysARoundThroughThePages()
        {
            using (FakeServer server = Connect("Alice!"))
            {
                // The '!' was removed by name validation, and the box now shows the cleaned name.
                Assert.Equal("Alice", window.Text("screenNameTextBoxMat"));

                // A TimerInfo of 30 seconds should make the timer label start counting within 5
                // seconds.
                server.Send(new ClientStateChange(GameState.Waiting), new TimerInfo(30));
                Assert.True(window.Shows("readModePageMat"));
                Assert.True(Poll.Until(() => window.Text("timerLabelMat").StartsWith("Time left: "), 5));

                // The Prompt is sent before the state change, so the write page already has its
                // text. The {blank} placeholder is shown as four underscores.
                server.Send(new Prompt(new TTSLine("I like {blank}")), new ClientStateChange(GameState.Prompt));
                Assert.True(window.Shows("writeModePageMat"));
                Assert.Equal("I like ____", window.Text("writeModeLabelMat"));
                // The braces are stripped, so the server receives "dogs" with this client's id 1.
                window.OnUi(() => window.Find<TextBox>("answerInputBoxMat").Text = "dogs{}");
                window.Click("answerSubmitButtonMat");
                Answer sent = server.Receive<FunnyBotShared.Packages.Answer>().Data;
                Assert.Equal(new object[] { "dogs", (byte)1 }, new object[] { sent.AnswerText, sent.UserID });
                Assert.True(window.Shows("readModePageMat"));

                // The client's own answer comes back along with Bob's. Only "cats" gets a button,
                // because a player cannot vote for their own answer.
                server.Send(new FunnyBotShared.Packages.Answer(new Answer("cats", 2)), new FunnyBotShared.Packages.Answer(sent), new ClientStateChange(GameState.Vote));
                Assert.True(window.Shows("voteModePageMat"));
                Assert.Equal(new[] { "cats" }, window.VisibleButtons());
                // The Vote sent must name user 2, the author of "cats".
                window.OnUi(() => window.Find<Control>("voteModeTableMat").Controls.OfType<Button>().Single(b => b.Visible).PerformClick());
                Assert.Equal(2, server.Receive<Vote>().VotedUserID);

                // GameOver returns the client to the connect page while the socket is still open;
                // Drop then closes it.
                server.Send(new ClientStateChange(GameState.GameOver));
                Assert.True(window.Shows("connectPageMat"));
                Drop(server);
            }
        }

        [Fact]
        public void ResultsStandingsAndSpectators()
        {
            using (FakeServer server = Connect("Alice"))
            {
                // Votes of 1, 2 and 3 put Cara in the lead. Bob's answer is flagged as bad, so his
                // result shows only his name and votes. Dan is a spectator and gets no button.
                server.Send(new GameInfo(new[] { NewUser(1, "Alice", answer: "dogs", votes: 1), NewUser(2, "Bob", answer: "rude", votes: 2, bad: true), NewUser(3, "Cara", answer: "cats", votes: 3), NewUser(4, "Dan", spectator: true) }));
                server.Send(new ClientStateChange(GameState.VoteResult));
                Assert.True(window.Shows("voteModePageMat"));
                Assert.Equal(new[] { "Alice: dogs (1 votes)", "Bob (2 votes)", "Cara: cats (3 votes)" }, window.VisibleButtons());
                Assert.True(Poll.Until(() => window.Text("spectatorCountLabelMat") == "Spectators: 1", 5));

                server.Send(new ClientStateChange(GameState.Intermission));
                Assert.True(Poll.Until(() => window.Text("voteLabelMat") == "Current standing", 5));
                // Standings are sorted by votes, highest first: Cara 3, Bob 2, Alice 1.
                Assert.Equal(new[] { "Cara: 3 votes", "Bob: 2 votes", "Alice: 1 votes" }, window.VisibleButtons());

                // User 1, this client, is now a spectator. The prompt is therefore not offered,
                // and the read page shows a wait message.
                server.Send(new GameInfo(new[] { NewUser(1, "Alice", spectator: true), NewUser(2, "Bob") }), new ClientStateChange(GameState.Prompt));
                Assert.True(window.Shows("readModePageMat"));
                Assert.Equal("Please wait...", window.Text("readModeLabelMat"));
                Drop(server);
            }
        }

        [Fact]
        public void ConnectRefusesBadNamesAndAddresses()
        {
            using (FakeServer server = new FakeServer())
            {
                window.OnUi(() =>
                {
                    window.Find<TextBox>("screenNameTextBoxMat").Text = "Alice";
                    window.Find<TextBox>("ipAddressTextBoxMat").Text = "not an address";
                });
                // An address that cannot be parsed must not lead to a connection attempt. Pending
                // at the end checks that neither click reached the listener.
                window.Click("connectButtonMat");

                window.OnUi(() => window.Find<TextBox>("ipAddressTextBoxMat").Text = "127.0.0.1");
                // A two-letter name stays in the box but is refused on connect with a message box.
                window.OnUi(() => window.Find<TextBox>("screenNameTextBoxMat").Text = "Al");
                Assert.Equal("Al", window.Text("screenNameTextBoxMat"));
                // BeginInvoke is used because the message box is modal and would keep Invoke from
                // returning. The box is then found as a second open form and closed.
                window.Form.BeginInvoke((Action)(() => window.Find<Button>("connectButtonMat").PerformClick()));
                Assert.True(Poll.Until(() => window.OnUi(() => Application.OpenForms.Count) > 1, 10), "No message box");
                window.OnUi(() => Application.OpenForms.Cast<Form>().Single(f => f != window.Form).Close());

                // Nothing connected, so both refusals happened before any dial.
                Assert.False(server.Pending);
            }
        }

        [Fact]
        public void NarratorAndMusicToggle()
        {
            // Counts the wave files in the voice folder, or 0 while the folder does not exist yet.
            Func<int> spoken = () => Directory.Exists(VoiceLines) ? Directory.GetFiles(VoiceLines, "*.wav").Length : 0;
            using (FakeServer server = Connect("Alice"))
            {
                int before = spoken();
                server.Send(new PlayTTSLine(new TTSLine("one")));
                Assert.True(Poll.Until(() => window.Text("subtitleLabelMat") == "one", 10));
                // Exactly one new wave file per line spoken while the narrator is on.
                Assert.Equal(before + 1, spoken());

                window.Click("toggleNarratorButtonMat");
                Assert.Equal("Enable Narrator", window.Text("toggleNarratorButtonMat"));
                server.Send(new PlayTTSLine(new TTSLine("two")));
                Assert.True(Poll.Until(() => window.Text("subtitleLabelMat") == "two", 10));
                // With the narrator off, the subtitle still changes but no wave file is written.
                Assert.Equal(before + 1, spoken());
                window.Click("toggleNarratorButtonMat");
                Assert.Equal("Disable Narrator", window.Text("toggleNarratorButtonMat"));

                // Each click flips the button caption; two clicks restore the starting state for
                // later tests.
                window.Click("toggleMusicButtonMat");
                Assert.Equal("Enable Music", window.Text("toggleMusicButtonMat"));
                window.Click("toggleMusicButtonMat");
                Assert.Equal("Disable Music", window.Text("toggleMusicButtonMat"));
                Drop(server);
            }
        }

        [Fact]
        public void ReconnectingAsTheDropIsAnnouncedKeepsTheNewConnection()
        {
            // Reads the client's private static tcpClient, so the test can tell when the drop has
            // released the old connection.
            FieldInfo connection = typeof(Form1).Assembly.GetType("FunnyBotClient.ConnectionManager").GetField("tcpClient", BindingFlags.NonPublic | BindingFlags.Static);
            FakeServer first = Connect("Alice"), second = null;
            // The window is kept busy until the drop has let the old connection go, then connects again at once.
            window.OnUi(() =>
            {
                window.Find<Label>("subtitleLabelMat").Text = "";
                first.Dispose();
                // This polls on the ui thread itself, so anything the client posts to the window
                // stays queued until the delegate returns.
                Assert.True(Poll.Until(() => connection.GetValue(null) == null, 10));
                second = new FakeServer();
                // The click runs before any queued disconnect handling, so the new connection
                // starts while the old drop is still pending.
                window.Click("connectButtonMat");
            });
            using (second)
            {
                Assert.Equal(69, second.Accept());
                // The late disconnect message still appears; the test then checks that it did not
                // tear down the new connection.
                Assert.True(Poll.Until(() => window.Text("subtitleLabelMat") == Disconnected, 10));
                // Gives queued drop handling time to run, so a wrongly closed connection would
                // make the handshake below fail.
                Thread.Sleep(500);
                second.Send(new GameInfo(new[] { NewUser(1, "") }), new Welcome(1));
                // The name is still taken from the box, which kept "Alice".
                Assert.Equal("Alice", second.Receive<NameInfo>().Name);
                Drop(second);
            }
        }

        [Fact]
        public void ClosingTheWindowClearsTheVoiceLines()
        {
            // Creates the folder first, so its absence afterwards proves that closing the window
            // deleted it. This test closes the shared window, so it has to stay last in
            // declaration order.
            Directory.CreateDirectory(VoiceLines);
            window.OnUi(() => window.Form.Close());
            Assert.False(Directory.Exists(VoiceLines));
        }
    }
}
