/*
 * Main WinForms window of the game client, which shows one of four bottom pages (connect, read,
 * write, vote) chosen by ChangeTab from a GameState. Network and game code reach it through the
 * static instance `i` and its static properties, and through Winvoke and ChangeSubtitle, which
 * marshal work onto the UI thread. The six vote buttons serve four views: voting on answers, round
 * results, game results and current standing. Each view resets the buttons and then fills them
 * from the GameManager's user lists. Answers and votes leave through
 * ConnectionManager.SendPackage, and background music plays through an IrrKlang engine that is
 * created on first use.
 */
using FunnyBotShared;
using FunnyBotShared.Packages;
using IrrKlang;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FunnyBotClient
{
    using MaterialSkin;
    using MaterialSkin.Controls;
    using System.IO;

    public class Form1 : MaterialForm
    {

        /// <summary>
        /// Flipped only by the narrator button; it is static so that code without a form reference
        /// can read it.
        /// </summary>
        public static bool TTSToggle { get; private set; } = true;
        public static bool MusicToggle { get; private set; } = true;
        /// <summary>
        /// Set to the newest instance in the constructor; every static property below goes through
        /// it, so a Form1 must exist before they are used.
        /// </summary>
        public static Form1 i;
        /// <summary>
        /// Shared game state (users, prompt, own ID) that the button setup methods read on each tab
        /// change.
        /// </summary>
        internal GameManager gm;

        /// <summary>
        /// Returns the raw text box contents, which may still be a name that User.ValidateName
        /// would reject.
        /// </summary>
        public static string ScreenName
        {
            get
            {
                return i.screenNameTextBoxMat.Text;
            }
        }

        /// <summary>
        /// Maps a vote button's index in voteButtons to the user whose answer it shows; filled by
        /// SetupVoteButtons and read by VoteForUser(int).
        /// </summary>
        User[] voteUsers;
        Button[] voteButtons;

        /// <summary>
        /// Write-only: the prompt is copied to both the write-page label and the subtitle label.
        /// </summary>
        public static string PromptText
        {
            set
            {
                i.writeModeLabelMat.Text = value;
                i.subtitleLabelMat.Text = value;
            }
        }

        public static string IPAdressText
        {
            get
            {
                return i.ipAddressTextBoxMat.Text;
            }
            set
            {
                i.ipAddressTextBoxMat.Text = value;
            }
        }

        /// <summary>
        /// Starts at construction time, so the countdown label stays empty until other code sets a
        /// future end time.
        /// </summary>
        public DateTime CounterEndtime = DateTime.Now;

        ISoundEngine engine;
        ISound currentSound;

        public Form1()
        {

            // Assigned before anything else so the static accessors work as soon as construction
            // starts.
            i = this;

            gm = new GameManager();

            InitializeComponent();

            // Initialize MaterialSkinManager
            var materialSkinManager = MaterialSkinManager.Instance;
            materialSkinManager.AddFormToManage(this);
            materialSkinManager.Theme = MaterialSkinManager.Themes.LIGHT;

            // Configure color schema
            materialSkinManager.ColorScheme = new ColorScheme(
                Primary.BlueGrey800, Primary.BlueGrey900,
                Primary.BlueGrey500, Accent.LightBlue200,
                TextShade.WHITE
            );
            // Assigned after the blue-grey scheme, so this green scheme is the one in effect.
            materialSkinManager.ColorScheme = new ColorScheme(
                Primary.Green800, Primary.Green900,
                Primary.Green500, Accent.LightGreen200,
                TextShade.WHITE
            );

            this.subtitleLabelMat.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            // Runs before voteButtons is filled, which is fine because the GameOver case only
            // selects the connect page.
            ChangeTab(GameState.GameOver);
            // A one-pixel item height effectively hides the tab strip, so pages change only
            // through ChangeTab.
            this.bottomTabControlMat.ItemSize = new Size(0, 1);

            voteButtons = new Button[] {
                voteButton1Mat,
                voteButton2Mat,
                voteButton3Mat,
                voteButton4Mat,
                voteButton5Mat,
                voteButton6Mat
            };
        }

        /// <summary>
        /// Maps a state to a page name and sets up that page, then forces the connect page whenever
        /// there is no connection, whatever the state was. Page names are matched as strings
        /// against the designer's Name values.
        /// </summary>
        internal void ChangeTab(GameState gameState)
        {
            string showTab = "";
            switch (gameState)
            {
                case GameState.GameOver:
                    showTab = "connectPageMat";
                    break;
                case GameState.ReadMode:
                    showTab = "readModePageMat";
                    this.readModeLabelMat.Text = "Please wait...";
                    break;
                case GameState.Waiting:
                    showTab = "readModePageMat";
                    this.readModeLabelMat.Text = "Waiting for game to start.";
                    break;
                case GameState.Prompt:
                    // MyUser must already be known here; spectators get the waiting page instead
                    // of an input box.
                    if (gm.MyUser.IsSpectator)
                    {
                        showTab = "readModePageMat";
                        this.readModeLabelMat.Text = "Please wait...";
                    }
                    else
                    {
                        showTab = "writeModePageMat";
                    }
                    break;
                case GameState.VoteResult:
                    showTab = "voteModePageMat";
                    SetupRoundEndButtons();
                    break;
                case GameState.Vote:
                    showTab = "voteModePageMat";
                    SetupVoteButtons();
                    break;
                case GameState.GameResult:
                    showTab = "voteModePageMat";
                    SetupGameEndButtons();
                    break;
                case GameState.Intermission:
                    showTab = "voteModePageMat";
                    SetupCurrentStandingButtons();
                    break;
            }
            // Checked after the switch so a lost connection overrides any game state.
            if (!ConnectionManager.Connected)
            {
                showTab = "connectPageMat";
            }

            SetFormText(showTab != "connectPageMat");
            if (showTab == "connectPageMat")
            {
                funnyBotPicture.Visible = false;
            }
            this.bottomTabControlMat.SelectTab(showTab);
        }

        /// <summary>
        /// Rebuilds the title each call from "FunnyBot", so repeated calls never stack suffixes;
        /// the server-side name wins over the text box when it is set.
        /// </summary>
        internal void SetFormText(bool includeName)
        {
            this.Text = "FunnyBot";
            string screenName = this.screenNameTextBoxMat.Text;
            if (gm.MyUser != null && !String.IsNullOrEmpty(gm.MyUser.Name))
            {
                screenName = gm.MyUser.Name;
            }
            if (includeName)
            {
                this.Text = this.Text + " (" + screenName + ")";
            }
        }

        /// <summary>
        /// Disables and hides all six buttons; views that only display results later make buttons
        /// visible but leave them disabled, so they cannot be clicked.
        /// </summary>
        internal void ResetVoteButtons()
        {
            foreach (Button button in voteButtons)
            {
                button.Enabled = false;
                button.Visible = false;
                button.Text = "";
                button.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Takes the first `amount` button indexes and returns them in random order. For example,
        /// amount 3 gives some ordering of {0,1,2}, while amount 8 gives all six indexes shuffled.
        /// </summary>
        internal int[] GetShuffledVoteButtonIndexes(int amount)
        {
            int[] values = new int[voteButtons.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = i;

            if (amount < values.Length)
            {
                values = values.Take(amount).ToArray();
            }

            Random rnd = new Random();
            // Sorting on a random key per element shuffles the array.
            values = values.OrderBy(butt => rnd.NextDouble()).ToArray();

            return values;
        }

        internal void UpdateSpectatorCount()
        {
            // Users not counted as non-spectators are treated as spectators; the label is blank
            // when there are none.
            int spectators = gm.allUsers.Count - gm.NonSpectators.Length;

            this.spectatorCountLabelMat.Text = spectators > 0 ? "Spectators: " + spectators : "";
        }

        /// <summary>
        /// Lists every non-spectator with a valid answer except the local user, placing each answer
        /// on a random button. With three candidates, buttons 0 to 2 are used in shuffled order and
        /// voteUsers is sized 3.
        /// </summary>
        internal void SetupVoteButtons()
        {
            ResetVoteButtons();

            if (gm.CurrentPrompt != null)
            {
                // Replace and Display belong to the prompt type; the result is only shown, not
                // stored.
                voteLabelMat.Text = gm.CurrentPrompt.Replace("blank", "____").Display;
            }

            if (gm.NonSpectators.Length < 1)
                return;

            var possibleUsers = gm.NonSpectators.Where(u => u.HasMadeAValidAnswer && u.ID != gm.MyID).ToList();

            int[] shuffledButtonIndexes = GetShuffledVoteButtonIndexes(possibleUsers.Count);

            // Caps the count at six when there are more candidates than buttons, so later
            // candidates are left out.
            int length = Math.Min(shuffledButtonIndexes.Length, possibleUsers.Count);

            voteUsers = new User[length];

            for (int i = 0; i < length; i++)
            {
                var user = possibleUsers[i];

                // A user skipped here leaves the button hidden and the matching voteUsers slot
                // empty.
                if (user.Answers.Count < 1)
                    continue;

                var answer = user.Answers.Last();
                var button = voteButtons[shuffledButtonIndexes[i]];

                button.Enabled = true;
                button.Visible = true;
                // Indexed by button, not by user order, so a click on button k finds the user
                // shown on it.
                voteUsers[shuffledButtonIndexes[i]] = user;

                button.Text = answer.AnswerText;
            }
        }

        /// <summary>
        /// Shows each non-spectator's latest answer with its vote count, in NonSpectators order;
        /// answers flagged with a bad word show the name and votes only.
        /// </summary>
        internal void SetupRoundEndButtons()
        {
            ResetVoteButtons();

            if (gm.CurrentPrompt != null)
            {
                voteLabelMat.Text = gm.CurrentPrompt.Replace("blank", "____").Display;
            }

            if (gm.NonSpectators.Length < 1)
                return;

            int length = Math.Min(voteButtons.Length, gm.NonSpectators.Length);

            for (int i = 0; i < length; i++)
            {
                var user = gm.NonSpectators[i];

                if (user.Answers.Count < 1)
                    continue;

                var answer = user.Answers.Last();
                var button = voteButtons[i];

                button.Visible = true;
                button.Text = user.Name + (answer.HasBadWord ? "" : ": " + answer.AnswerText) + " (" + answer.Votes + " votes)";
            }
        }

        /// <summary>
        /// Shows each non-spectator's vote total summed over all their answers, in NonSpectators
        /// order, not sorted.
        /// </summary>
        internal void SetupGameEndButtons()
        {
            ResetVoteButtons();
            voteLabelMat.Text = "Game results";

            if (gm.NonSpectators.Length < 1)
                return;

            int length = Math.Min(voteButtons.Length, gm.NonSpectators.Length);

            for (int i = 0; i < length; i++)
            {
                var user = gm.NonSpectators[i];

                if (user.Answers.Count < 1)
                    continue;

                var answers = user.Answers;
                var button = voteButtons[i];

                button.Visible = true;
                int totalVotes = answers.Sum(a => a.Votes);
                button.Text = user.Name + ": " + totalVotes + " votes";
            }
        }

        /// <summary>
        /// Like SetupGameEndButtons, but sorted by total votes, highest first; totals 3, 5 and 1
        /// are shown as 5, 3, 1.
        /// </summary>
        internal void SetupCurrentStandingButtons()
        {
            ResetVoteButtons();
            voteLabelMat.Text = "Current standing";

            if (gm.NonSpectators.Length < 1)
                return;

            var users = gm.NonSpectators.OrderByDescending(u => u.Answers.Sum(a => a.Votes)).ToArray();

            int length = Math.Min(voteButtons.Length, gm.NonSpectators.Length);

            for (int i = 0; i < length; i++)
            {
                var user = users[i];

                // Users with no answers are skipped, but their button position still counts toward
                // the six.
                if (user.Answers.Count < 1)
                    continue;

                var answers = user.Answers;
                var button = voteButtons[i];

                button.Visible = true;
                int totalVotes = answers.Sum(a => a.Votes);
                button.Text = user.Name + ": " + totalVotes + " votes";
            }
        }

        /// <summary>
        /// Reached from the vote button handlers; the index is a button position, resolved through
        /// voteUsers.
        /// </summary>
        internal void VoteForUser(int index)
        {
            VoteForUser(voteUsers[index]);
        }

        internal void VoteForUser(User user)
        {
            // Switches to the waiting page before sending, so the same user cannot vote twice from
            // the buttons.
            ChangeTab(GameState.ReadMode);
            ConnectionManager.SendPackage(new Vote(user.ID));
        }

        /// <summary>
        /// Invoke needs a window handle; creating one first lets background callers run UI work
        /// even before the form is shown. Invoke blocks the caller until the action finishes.
        /// </summary>
        public void Winvoke(Action action)
        {
            // so we wont have InvokeRequired errors, when disposed
            if(!IsHandleCreated)
                this.CreateHandle();

            this.Invoke(action);
        }

        public void ChangeSubtitle(string text)
        {
            // Runs on the UI thread; the robot picture appears with the first subtitle, except
            // while the connect page is shown.
            this.Winvoke(() =>
            {
                this.subtitleLabelMat.Text = text;
                if(this.bottomTabControlMat.SelectedTab.Name != "connectPageMat")
                    funnyBotPicture.Visible = true;
            });
        }

        private void PlayMusic()
        {
            // One engine is kept for the form's lifetime; each call starts a new looping playback
            // of Audio\music.wav, resolved next to the entry assembly.
            engine = engine ?? new ISoundEngine();
            currentSound = engine.Play2D(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Audio\\music.wav", true);
        }

        /// <summary>
        /// Starts the music and IP receiving once the window loads; the larger subtitle font is
        /// applied here, after the skin manager has set up the controls.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            PlayMusic();
            IPReceiver.StartReceiving();

            ChangeFontSize(subtitleLabelMat, 18);
        }

        private void ChangeFontSize(Control control, float size)
        {
            control.Font = new Font(control.Font.FontFamily, size, control.Font.Style);
        }

        /// <summary>
        /// Rounds the remaining time up, so 4.2 seconds shows as 5, and a past end time shows
        /// nothing. The spectator count is refreshed on the same tick.
        /// </summary>
        private void countdownTimer_Tick(object sender, EventArgs e)
        {
            var difference = CounterEndtime - DateTime.Now;
            var secondsLeft = difference.TotalSeconds;

            timerLabelMat.Text = secondsLeft < 0 ? "" : "Time left: " + Math.Ceiling(secondsLeft);

            UpdateSpectatorCount();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes generated narrator audio files when the window closes.
            FunnyBotShared.TTSLine.ClearFiles();
        }

        private void answerSubmitButtonMat_Click(object sender, EventArgs e)
        {
            // Sends the text as typed; the TextChanged handler has already passed it through
            // ValidateAnswer.
            ConnectionManager.SendPackage(new FunnyBotShared.Packages.Answer(new FunnyBotShared.Answer(answerInputBoxMat.Text, gm.MyID)));
            ChangeTab(GameState.ReadMode);
            // Clearing the box fires TextChanged once more, with an empty string.
            answerInputBoxMat.Text = "";
        }

        private void answerInputBoxMat_TextChanged(object sender, EventArgs e)
        {
            // Any text changed by ValidateAnswer is written back, which re-enters this handler;
            // the caret is moved to the end because setting Text resets it.
            if (FunnyBotShared.Answer.ValidateAnswer(answerInputBoxMat.Text) != answerInputBoxMat.Text)
            {
                answerInputBoxMat.Text = FunnyBotShared.Answer.ValidateAnswer(answerInputBoxMat.Text);
                answerInputBoxMat.SelectionStart = answerInputBoxMat.Text.Length;
            }
        }

        /// <summary>
        /// Each handler passes its button's position in the voteButtons array built in the
        /// constructor.
        /// </summary>
        private void voteButton1Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(0);
        }

        private void voteButton2Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(1);
        }

        private void voteButton3Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(2);
        }

        private void voteButton4Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(3);
        }

        private void voteButton5Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(4);
        }

        private void voteButton6Mat_Click(object sender, EventArgs e)
        {
            VoteForUser(5);
        }

        private void screenNameTextBoxMat_TextChanged(object sender, EventArgs e)
        {
            // Validation results longer than the typed text are not applied while typing; the
            // connect button still refuses any name that validation would change.
            string validated = User.ValidateName(screenNameTextBoxMat.Text);

            if (validated.Length > screenNameTextBoxMat.Text.Length)
                return;

            if (validated != screenNameTextBoxMat.Text)
            {
                screenNameTextBoxMat.Text = validated;
                screenNameTextBoxMat.SelectionStart = screenNameTextBoxMat.Text.Length;
            }
        }

        /// <summary>
        /// Enter in either text box acts as a click on Connect, which runs the same name check.
        /// </summary>
        private void screenNameTextBoxMat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                connectButtonMat.PerformClick();
            }
        }

        private void ipAddressTextBoxMat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                connectButtonMat.PerformClick();
            }
        }

        private void connectButtonMat_Click(object sender, EventArgs e)
        {
            // A name counts as valid only if ValidateName returns it unchanged.
            if (User.ValidateName(screenNameTextBoxMat.Text) != screenNameTextBoxMat.Text)
            {
                MessageBox.Show("Invalid name!");
                return;
            }

            ConnectionManager.Connect(ipAddressTextBoxMat.Text);
        }

        private void toggleMusicButtonMat_Click(object sender, EventArgs e)
        {
            // The flag is flipped first, so the branch below sees the new state.
            MusicToggle = !MusicToggle;

            if (MusicToggle == false)
            {
                // Disabling stops the current sound. Re-enabling starts the track again on the
                // same engine.
                currentSound.Stop();
                this.toggleMusicButtonMat.Text = "Enable Music";
            }
            else
            {
                PlayMusic();
                this.toggleMusicButtonMat.Text = "Disable Music";
            }
        }

        private void toggleNarratorButtonMat_Click(object sender, EventArgs e)
        {
            // Only the flag and the label change here; no playback is started or stopped.
            TTSToggle = !TTSToggle;

            if (TTSToggle == false)
            {
                this.toggleNarratorButtonMat.Text = "Enable Narrator";
            }
            else
            {
                this.toggleNarratorButtonMat.Text = "Disable Narrator";
            }
        }

        /// <summary>
        /// Releases the designer's component container, which holds the countdown timer, before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.countdownTimer = new System.Windows.Forms.Timer(this.components);
            this.mainTableLayoutMat = new System.Windows.Forms.TableLayoutPanel();
            this.bottomTabControlMat = new MaterialSkin.Controls.MaterialTabControl();
            this.readModePageMat = new System.Windows.Forms.TabPage();
            this.readModeTableMat = new System.Windows.Forms.TableLayoutPanel();
            this.readModeLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.writeModePageMat = new System.Windows.Forms.TabPage();
            this.writeModeTableMat = new System.Windows.Forms.TableLayoutPanel();
            this.answerInputBoxMat = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.writeModeLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.answerSubmitButtonMat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteModePageMat = new System.Windows.Forms.TabPage();
            this.voteModeTableMat = new System.Windows.Forms.TableLayoutPanel();
            this.voteLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.voteButton1Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteButton2Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteButton3Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteButton4Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteButton5Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.voteButton6Mat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.connectPageMat = new System.Windows.Forms.TabPage();
            this.connectPageTableMat = new System.Windows.Forms.TableLayoutPanel();
            this.ipAddressTextBoxMat = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.screenNameTextBoxMat = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.audioButtonTableMat = new System.Windows.Forms.TableLayoutPanel();
            this.toggleMusicButtonMat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.toggleNarratorButtonMat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.connectButtonMat = new MaterialSkin.Controls.MaterialRaisedButton();
            this.funnyBotPicture = new System.Windows.Forms.PictureBox();
            this.spectatorCountLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.timerLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.subtitleLabelMat = new MaterialSkin.Controls.MaterialLabel();
            this.mainTableLayoutMat.SuspendLayout();
            this.bottomTabControlMat.SuspendLayout();
            this.readModePageMat.SuspendLayout();
            this.readModeTableMat.SuspendLayout();
            this.writeModePageMat.SuspendLayout();
            this.writeModeTableMat.SuspendLayout();
            this.voteModePageMat.SuspendLayout();
            this.voteModeTableMat.SuspendLayout();
            this.connectPageMat.SuspendLayout();
            this.connectPageTableMat.SuspendLayout();
            this.audioButtonTableMat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.funnyBotPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // countdownTimer
            // 
            this.countdownTimer.Enabled = true;
            this.countdownTimer.Tick += new System.EventHandler(this.countdownTimer_Tick);
            // 
            // mainTableLayoutMat
            // 
            this.mainTableLayoutMat.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutMat.ColumnCount = 2;
            this.mainTableLayoutMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainTableLayoutMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainTableLayoutMat.Controls.Add(this.bottomTabControlMat, 0, 3);
            this.mainTableLayoutMat.Controls.Add(this.funnyBotPicture, 0, 0);
            this.mainTableLayoutMat.Controls.Add(this.spectatorCountLabelMat, 0, 2);
            this.mainTableLayoutMat.Controls.Add(this.timerLabelMat, 1, 2);
            this.mainTableLayoutMat.Controls.Add(this.subtitleLabelMat, 0, 1);
            this.mainTableLayoutMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutMat.Location = new System.Drawing.Point(10, 65);
            this.mainTableLayoutMat.Name = "mainTableLayoutMat";
            this.mainTableLayoutMat.RowCount = 4;
            this.mainTableLayoutMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainTableLayoutMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mainTableLayoutMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mainTableLayoutMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.mainTableLayoutMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutMat.Size = new System.Drawing.Size(891, 390);
            this.mainTableLayoutMat.TabIndex = 4;
            // 
            // bottomTabControlMat
            // 
            this.mainTableLayoutMat.SetColumnSpan(this.bottomTabControlMat, 2);
            this.bottomTabControlMat.Controls.Add(this.readModePageMat);
            this.bottomTabControlMat.Controls.Add(this.writeModePageMat);
            this.bottomTabControlMat.Controls.Add(this.voteModePageMat);
            this.bottomTabControlMat.Controls.Add(this.connectPageMat);
            this.bottomTabControlMat.Depth = 0;
            this.bottomTabControlMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomTabControlMat.Location = new System.Drawing.Point(3, 295);
            this.bottomTabControlMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.bottomTabControlMat.Name = "bottomTabControlMat";
            this.bottomTabControlMat.SelectedIndex = 0;
            this.bottomTabControlMat.Size = new System.Drawing.Size(885, 92);
            this.bottomTabControlMat.TabIndex = 1;
            // 
            // readModePageMat
            // 
            this.readModePageMat.Controls.Add(this.readModeTableMat);
            this.readModePageMat.Location = new System.Drawing.Point(4, 22);
            this.readModePageMat.Name = "readModePageMat";
            this.readModePageMat.Size = new System.Drawing.Size(877, 66);
            this.readModePageMat.TabIndex = 0;
            this.readModePageMat.Text = "readmode";
            this.readModePageMat.UseVisualStyleBackColor = true;
            // 
            // readModeTableMat
            // 
            this.readModeTableMat.ColumnCount = 1;
            this.readModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.readModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.readModeTableMat.Controls.Add(this.readModeLabelMat, 0, 0);
            this.readModeTableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readModeTableMat.Location = new System.Drawing.Point(0, 0);
            this.readModeTableMat.Name = "readModeTableMat";
            this.readModeTableMat.RowCount = 1;
            this.readModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.readModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.readModeTableMat.Size = new System.Drawing.Size(877, 66);
            this.readModeTableMat.TabIndex = 0;
            // 
            // readModeLabelMat
            // 
            this.readModeLabelMat.AutoSize = true;
            this.readModeLabelMat.BackColor = System.Drawing.Color.White;
            this.readModeLabelMat.Depth = 0;
            this.readModeLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readModeLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.readModeLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readModeLabelMat.Location = new System.Drawing.Point(3, 0);
            this.readModeLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.readModeLabelMat.Name = "readModeLabelMat";
            this.readModeLabelMat.Size = new System.Drawing.Size(871, 66);
            this.readModeLabelMat.TabIndex = 0;
            this.readModeLabelMat.Text = "Please Wait";
            this.readModeLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // writeModePageMat
            // 
            this.writeModePageMat.BackColor = System.Drawing.Color.White;
            this.writeModePageMat.Controls.Add(this.writeModeTableMat);
            this.writeModePageMat.Location = new System.Drawing.Point(4, 22);
            this.writeModePageMat.Name = "writeModePageMat";
            this.writeModePageMat.Size = new System.Drawing.Size(877, 66);
            this.writeModePageMat.TabIndex = 1;
            this.writeModePageMat.Text = "writemode";
            // 
            // writeModeTableMat
            // 
            this.writeModeTableMat.ColumnCount = 2;
            this.writeModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.writeModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.writeModeTableMat.Controls.Add(this.answerInputBoxMat, 0, 1);
            this.writeModeTableMat.Controls.Add(this.writeModeLabelMat, 0, 0);
            this.writeModeTableMat.Controls.Add(this.answerSubmitButtonMat, 1, 1);
            this.writeModeTableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.writeModeTableMat.Location = new System.Drawing.Point(0, 0);
            this.writeModeTableMat.Name = "writeModeTableMat";
            this.writeModeTableMat.RowCount = 2;
            this.writeModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.writeModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.writeModeTableMat.Size = new System.Drawing.Size(877, 66);
            this.writeModeTableMat.TabIndex = 0;
            // 
            // answerInputBoxMat
            // 
            this.answerInputBoxMat.Depth = 0;
            this.answerInputBoxMat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.answerInputBoxMat.Hint = "Write your answer here...";
            this.answerInputBoxMat.Location = new System.Drawing.Point(3, 40);
            this.answerInputBoxMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.answerInputBoxMat.Name = "answerInputBoxMat";
            this.answerInputBoxMat.PasswordChar = '\0';
            this.answerInputBoxMat.SelectedText = "";
            this.answerInputBoxMat.SelectionLength = 0;
            this.answerInputBoxMat.SelectionStart = 0;
            this.answerInputBoxMat.Size = new System.Drawing.Size(695, 23);
            this.answerInputBoxMat.TabIndex = 5;
            this.answerInputBoxMat.UseSystemPasswordChar = false;
            this.answerInputBoxMat.TextChanged += new System.EventHandler(this.answerInputBoxMat_TextChanged);
            // 
            // writeModeLabelMat
            // 
            this.writeModeLabelMat.AutoSize = true;
            this.writeModeTableMat.SetColumnSpan(this.writeModeLabelMat, 2);
            this.writeModeLabelMat.Depth = 0;
            this.writeModeLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.writeModeLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.writeModeLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.writeModeLabelMat.Location = new System.Drawing.Point(3, 0);
            this.writeModeLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.writeModeLabelMat.Name = "writeModeLabelMat";
            this.writeModeLabelMat.Size = new System.Drawing.Size(871, 33);
            this.writeModeLabelMat.TabIndex = 0;
            this.writeModeLabelMat.Text = "___ Is cool";
            this.writeModeLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // answerSubmitButtonMat
            // 
            this.answerSubmitButtonMat.Depth = 0;
            this.answerSubmitButtonMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.answerSubmitButtonMat.Location = new System.Drawing.Point(704, 36);
            this.answerSubmitButtonMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.answerSubmitButtonMat.Name = "answerSubmitButtonMat";
            this.answerSubmitButtonMat.Primary = true;
            this.answerSubmitButtonMat.Size = new System.Drawing.Size(170, 27);
            this.answerSubmitButtonMat.TabIndex = 1;
            this.answerSubmitButtonMat.Text = "Submit";
            this.answerSubmitButtonMat.UseVisualStyleBackColor = true;
            this.answerSubmitButtonMat.Click += new System.EventHandler(this.answerSubmitButtonMat_Click);
            // 
            // voteModePageMat
            // 
            this.voteModePageMat.Controls.Add(this.voteModeTableMat);
            this.voteModePageMat.Location = new System.Drawing.Point(4, 22);
            this.voteModePageMat.Name = "voteModePageMat";
            this.voteModePageMat.Size = new System.Drawing.Size(877, 66);
            this.voteModePageMat.TabIndex = 2;
            this.voteModePageMat.Text = "votemode";
            this.voteModePageMat.UseVisualStyleBackColor = true;
            // 
            // voteModeTableMat
            // 
            this.voteModeTableMat.ColumnCount = 6;
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.voteModeTableMat.Controls.Add(this.voteLabelMat, 0, 0);
            this.voteModeTableMat.Controls.Add(this.voteButton1Mat, 0, 1);
            this.voteModeTableMat.Controls.Add(this.voteButton2Mat, 1, 1);
            this.voteModeTableMat.Controls.Add(this.voteButton3Mat, 2, 1);
            this.voteModeTableMat.Controls.Add(this.voteButton4Mat, 3, 1);
            this.voteModeTableMat.Controls.Add(this.voteButton5Mat, 4, 1);
            this.voteModeTableMat.Controls.Add(this.voteButton6Mat, 5, 1);
            this.voteModeTableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteModeTableMat.Location = new System.Drawing.Point(0, 0);
            this.voteModeTableMat.Name = "voteModeTableMat";
            this.voteModeTableMat.RowCount = 2;
            this.voteModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.voteModeTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.voteModeTableMat.Size = new System.Drawing.Size(877, 66);
            this.voteModeTableMat.TabIndex = 0;
            // 
            // voteLabelMat
            // 
            this.voteLabelMat.AutoSize = true;
            this.voteModeTableMat.SetColumnSpan(this.voteLabelMat, 6);
            this.voteLabelMat.Depth = 0;
            this.voteLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.voteLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.voteLabelMat.Location = new System.Drawing.Point(3, 0);
            this.voteLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteLabelMat.Name = "voteLabelMat";
            this.voteLabelMat.Size = new System.Drawing.Size(871, 16);
            this.voteLabelMat.TabIndex = 0;
            this.voteLabelMat.Text = "Select your favorite answer";
            this.voteLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // voteButton1Mat
            // 
            this.voteButton1Mat.Depth = 0;
            this.voteButton1Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton1Mat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.voteButton1Mat.Location = new System.Drawing.Point(3, 19);
            this.voteButton1Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton1Mat.Name = "voteButton1Mat";
            this.voteButton1Mat.Primary = true;
            this.voteButton1Mat.Size = new System.Drawing.Size(140, 44);
            this.voteButton1Mat.TabIndex = 1;
            this.voteButton1Mat.Text = "Answer";
            this.voteButton1Mat.UseVisualStyleBackColor = true;
            this.voteButton1Mat.Click += new System.EventHandler(this.voteButton1Mat_Click);
            // 
            // voteButton2Mat
            // 
            this.voteButton2Mat.Depth = 0;
            this.voteButton2Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton2Mat.Location = new System.Drawing.Point(149, 19);
            this.voteButton2Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton2Mat.Name = "voteButton2Mat";
            this.voteButton2Mat.Primary = true;
            this.voteButton2Mat.Size = new System.Drawing.Size(140, 44);
            this.voteButton2Mat.TabIndex = 2;
            this.voteButton2Mat.Text = "Answer";
            this.voteButton2Mat.UseVisualStyleBackColor = true;
            this.voteButton2Mat.Click += new System.EventHandler(this.voteButton2Mat_Click);
            // 
            // voteButton3Mat
            // 
            this.voteButton3Mat.Depth = 0;
            this.voteButton3Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton3Mat.Location = new System.Drawing.Point(295, 19);
            this.voteButton3Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton3Mat.Name = "voteButton3Mat";
            this.voteButton3Mat.Primary = true;
            this.voteButton3Mat.Size = new System.Drawing.Size(140, 44);
            this.voteButton3Mat.TabIndex = 3;
            this.voteButton3Mat.Text = "Answer";
            this.voteButton3Mat.UseVisualStyleBackColor = true;
            this.voteButton3Mat.Click += new System.EventHandler(this.voteButton3Mat_Click);
            // 
            // voteButton4Mat
            // 
            this.voteButton4Mat.Depth = 0;
            this.voteButton4Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton4Mat.Location = new System.Drawing.Point(441, 19);
            this.voteButton4Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton4Mat.Name = "voteButton4Mat";
            this.voteButton4Mat.Primary = true;
            this.voteButton4Mat.Size = new System.Drawing.Size(140, 44);
            this.voteButton4Mat.TabIndex = 4;
            this.voteButton4Mat.Text = "Answer";
            this.voteButton4Mat.UseVisualStyleBackColor = true;
            this.voteButton4Mat.Click += new System.EventHandler(this.voteButton4Mat_Click);
            // 
            // voteButton5Mat
            // 
            this.voteButton5Mat.Depth = 0;
            this.voteButton5Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton5Mat.Location = new System.Drawing.Point(587, 19);
            this.voteButton5Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton5Mat.Name = "voteButton5Mat";
            this.voteButton5Mat.Primary = true;
            this.voteButton5Mat.Size = new System.Drawing.Size(140, 44);
            this.voteButton5Mat.TabIndex = 5;
            this.voteButton5Mat.Text = "Answer";
            this.voteButton5Mat.UseVisualStyleBackColor = true;
            this.voteButton5Mat.Click += new System.EventHandler(this.voteButton5Mat_Click);
            // 
            // voteButton6Mat
            // 
            this.voteButton6Mat.Depth = 0;
            this.voteButton6Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voteButton6Mat.Location = new System.Drawing.Point(733, 19);
            this.voteButton6Mat.MouseState = MaterialSkin.MouseState.HOVER;
            this.voteButton6Mat.Name = "voteButton6Mat";
            this.voteButton6Mat.Primary = true;
            this.voteButton6Mat.Size = new System.Drawing.Size(141, 44);
            this.voteButton6Mat.TabIndex = 6;
            this.voteButton6Mat.Text = "Answer";
            this.voteButton6Mat.UseVisualStyleBackColor = true;
            this.voteButton6Mat.Click += new System.EventHandler(this.voteButton6Mat_Click);
            // 
            // connectPageMat
            // 
            this.connectPageMat.BackColor = System.Drawing.Color.White;
            this.connectPageMat.Controls.Add(this.connectPageTableMat);
            this.connectPageMat.Location = new System.Drawing.Point(4, 22);
            this.connectPageMat.Name = "connectPageMat";
            this.connectPageMat.Size = new System.Drawing.Size(877, 66);
            this.connectPageMat.TabIndex = 3;
            this.connectPageMat.Text = "connect";
            // 
            // connectPageTableMat
            // 
            this.connectPageTableMat.ColumnCount = 3;
            this.connectPageTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.connectPageTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.connectPageTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.connectPageTableMat.Controls.Add(this.ipAddressTextBoxMat, 1, 1);
            this.connectPageTableMat.Controls.Add(this.screenNameTextBoxMat, 0, 1);
            this.connectPageTableMat.Controls.Add(this.audioButtonTableMat, 2, 0);
            this.connectPageTableMat.Controls.Add(this.connectButtonMat, 2, 1);
            this.connectPageTableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectPageTableMat.Location = new System.Drawing.Point(0, 0);
            this.connectPageTableMat.Name = "connectPageTableMat";
            this.connectPageTableMat.RowCount = 2;
            this.connectPageTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.connectPageTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.connectPageTableMat.Size = new System.Drawing.Size(877, 66);
            this.connectPageTableMat.TabIndex = 0;
            // 
            // ipAddressTextBoxMat
            // 
            this.ipAddressTextBoxMat.Depth = 0;
            this.ipAddressTextBoxMat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ipAddressTextBoxMat.Hint = "IP Address...";
            this.ipAddressTextBoxMat.Location = new System.Drawing.Point(295, 40);
            this.ipAddressTextBoxMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.ipAddressTextBoxMat.Name = "ipAddressTextBoxMat";
            this.ipAddressTextBoxMat.PasswordChar = '\0';
            this.ipAddressTextBoxMat.SelectedText = "";
            this.ipAddressTextBoxMat.SelectionLength = 0;
            this.ipAddressTextBoxMat.SelectionStart = 0;
            this.ipAddressTextBoxMat.Size = new System.Drawing.Size(286, 23);
            this.ipAddressTextBoxMat.TabIndex = 6;
            this.ipAddressTextBoxMat.UseSystemPasswordChar = false;
            this.ipAddressTextBoxMat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBoxMat_KeyPress);
            // 
            // screenNameTextBoxMat
            // 
            this.screenNameTextBoxMat.Depth = 0;
            this.screenNameTextBoxMat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.screenNameTextBoxMat.Hint = "Screen Name...";
            this.screenNameTextBoxMat.Location = new System.Drawing.Point(3, 40);
            this.screenNameTextBoxMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.screenNameTextBoxMat.Name = "screenNameTextBoxMat";
            this.screenNameTextBoxMat.PasswordChar = '\0';
            this.screenNameTextBoxMat.SelectedText = "";
            this.screenNameTextBoxMat.SelectionLength = 0;
            this.screenNameTextBoxMat.SelectionStart = 0;
            this.screenNameTextBoxMat.Size = new System.Drawing.Size(286, 23);
            this.screenNameTextBoxMat.TabIndex = 5;
            this.screenNameTextBoxMat.UseSystemPasswordChar = false;
            this.screenNameTextBoxMat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.screenNameTextBoxMat_KeyPress);
            this.screenNameTextBoxMat.TextChanged += new System.EventHandler(this.screenNameTextBoxMat_TextChanged);
            // 
            // audioButtonTableMat
            // 
            this.audioButtonTableMat.ColumnCount = 2;
            this.audioButtonTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.audioButtonTableMat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.audioButtonTableMat.Controls.Add(this.toggleMusicButtonMat, 0, 0);
            this.audioButtonTableMat.Controls.Add(this.toggleNarratorButtonMat, 1, 0);
            this.audioButtonTableMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audioButtonTableMat.Location = new System.Drawing.Point(587, 3);
            this.audioButtonTableMat.Name = "audioButtonTableMat";
            this.audioButtonTableMat.RowCount = 1;
            this.audioButtonTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.audioButtonTableMat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.audioButtonTableMat.Size = new System.Drawing.Size(287, 27);
            this.audioButtonTableMat.TabIndex = 7;
            // 
            // toggleMusicButtonMat
            // 
            this.toggleMusicButtonMat.Depth = 0;
            this.toggleMusicButtonMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toggleMusicButtonMat.Location = new System.Drawing.Point(3, 3);
            this.toggleMusicButtonMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.toggleMusicButtonMat.Name = "toggleMusicButtonMat";
            this.toggleMusicButtonMat.Primary = true;
            this.toggleMusicButtonMat.Size = new System.Drawing.Size(137, 21);
            this.toggleMusicButtonMat.TabIndex = 0;
            this.toggleMusicButtonMat.Text = "Disable Music";
            this.toggleMusicButtonMat.UseVisualStyleBackColor = true;
            this.toggleMusicButtonMat.Click += new System.EventHandler(this.toggleMusicButtonMat_Click);
            // 
            // toggleNarratorButtonMat
            // 
            this.toggleNarratorButtonMat.Depth = 0;
            this.toggleNarratorButtonMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toggleNarratorButtonMat.Location = new System.Drawing.Point(146, 3);
            this.toggleNarratorButtonMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.toggleNarratorButtonMat.Name = "toggleNarratorButtonMat";
            this.toggleNarratorButtonMat.Primary = true;
            this.toggleNarratorButtonMat.Size = new System.Drawing.Size(138, 21);
            this.toggleNarratorButtonMat.TabIndex = 1;
            this.toggleNarratorButtonMat.Text = "Disable Narrator";
            this.toggleNarratorButtonMat.UseVisualStyleBackColor = true;
            this.toggleNarratorButtonMat.Click += new System.EventHandler(this.toggleNarratorButtonMat_Click);
            // 
            // connectButtonMat
            // 
            this.connectButtonMat.Depth = 0;
            this.connectButtonMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectButtonMat.Location = new System.Drawing.Point(587, 36);
            this.connectButtonMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.connectButtonMat.Name = "connectButtonMat";
            this.connectButtonMat.Primary = true;
            this.connectButtonMat.Size = new System.Drawing.Size(287, 27);
            this.connectButtonMat.TabIndex = 8;
            this.connectButtonMat.Text = "Connect";
            this.connectButtonMat.UseVisualStyleBackColor = true;
            this.connectButtonMat.Click += new System.EventHandler(this.connectButtonMat_Click);
            // 
            // funnyBotPicture
            // 
            this.funnyBotPicture.BackColor = System.Drawing.Color.Transparent;
            this.funnyBotPicture.BackgroundImage = global::FunnyBotClient.Properties.Resources.FunnyBot;
            this.funnyBotPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mainTableLayoutMat.SetColumnSpan(this.funnyBotPicture, 2);
            this.funnyBotPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.funnyBotPicture.Location = new System.Drawing.Point(0, 0);
            this.funnyBotPicture.Margin = new System.Windows.Forms.Padding(0);
            this.funnyBotPicture.Name = "funnyBotPicture";
            this.funnyBotPicture.Size = new System.Drawing.Size(891, 195);
            this.funnyBotPicture.TabIndex = 1;
            this.funnyBotPicture.TabStop = false;
            // 
            // spectatorCountLabelMat
            // 
            this.spectatorCountLabelMat.AutoSize = true;
            this.spectatorCountLabelMat.Depth = 0;
            this.spectatorCountLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spectatorCountLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.spectatorCountLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spectatorCountLabelMat.Location = new System.Drawing.Point(3, 273);
            this.spectatorCountLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.spectatorCountLabelMat.Name = "spectatorCountLabelMat";
            this.spectatorCountLabelMat.Size = new System.Drawing.Size(439, 19);
            this.spectatorCountLabelMat.TabIndex = 2;
            this.spectatorCountLabelMat.Text = "Spectators: 0";
            this.spectatorCountLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerLabelMat
            // 
            this.timerLabelMat.AutoSize = true;
            this.timerLabelMat.Depth = 0;
            this.timerLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.timerLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.timerLabelMat.Location = new System.Drawing.Point(448, 273);
            this.timerLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.timerLabelMat.Name = "timerLabelMat";
            this.timerLabelMat.Size = new System.Drawing.Size(440, 19);
            this.timerLabelMat.TabIndex = 3;
            this.timerLabelMat.Text = "Time left: 10";
            this.timerLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // subtitleLabelMat
            // 
            this.subtitleLabelMat.AutoSize = true;
            this.subtitleLabelMat.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutMat.SetColumnSpan(this.subtitleLabelMat, 2);
            this.subtitleLabelMat.Depth = 0;
            this.subtitleLabelMat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subtitleLabelMat.Font = new System.Drawing.Font("Roboto", 11F);
            this.subtitleLabelMat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.subtitleLabelMat.Location = new System.Drawing.Point(3, 195);
            this.subtitleLabelMat.MouseState = MaterialSkin.MouseState.HOVER;
            this.subtitleLabelMat.Name = "subtitleLabelMat";
            this.subtitleLabelMat.Size = new System.Drawing.Size(885, 78);
            this.subtitleLabelMat.TabIndex = 4;
            this.subtitleLabelMat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.YellowGreen;
            this.ClientSize = new System.Drawing.Size(911, 465);
            this.Controls.Add(this.mainTableLayoutMat);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(10, 65, 10, 10);
            this.Text = " FunnyBot";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.mainTableLayoutMat.ResumeLayout(false);
            this.mainTableLayoutMat.PerformLayout();
            this.bottomTabControlMat.ResumeLayout(false);
            this.readModePageMat.ResumeLayout(false);
            this.readModeTableMat.ResumeLayout(false);
            this.readModeTableMat.PerformLayout();
            this.writeModePageMat.ResumeLayout(false);
            this.writeModeTableMat.ResumeLayout(false);
            this.writeModeTableMat.PerformLayout();
            this.voteModePageMat.ResumeLayout(false);
            this.voteModeTableMat.ResumeLayout(false);
            this.voteModeTableMat.PerformLayout();
            this.connectPageMat.ResumeLayout(false);
            this.connectPageTableMat.ResumeLayout(false);
            this.audioButtonTableMat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.funnyBotPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled in the designer with its Tick wired to countdownTimer_Tick, so it runs from the
        /// time the form is created.
        /// </summary>
        private System.Windows.Forms.Timer countdownTimer;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutMat;
        /// <summary>
        /// Its pages are chosen by Name in ChangeTab and ChangeSubtitle, so renaming a page also
        /// means updating those strings.
        /// </summary>
        private MaterialSkin.Controls.MaterialTabControl bottomTabControlMat;
        private System.Windows.Forms.TabPage readModePageMat;
        private System.Windows.Forms.TabPage writeModePageMat;
        private System.Windows.Forms.TabPage voteModePageMat;
        private System.Windows.Forms.TabPage connectPageMat;
        private System.Windows.Forms.TableLayoutPanel readModeTableMat;
        private MaterialSkin.Controls.MaterialLabel readModeLabelMat;
        private System.Windows.Forms.TableLayoutPanel writeModeTableMat;
        private MaterialSkin.Controls.MaterialLabel writeModeLabelMat;
        private MaterialSkin.Controls.MaterialRaisedButton answerSubmitButtonMat;
        private MaterialSkin.Controls.MaterialSingleLineTextField answerInputBoxMat;
        private System.Windows.Forms.TableLayoutPanel voteModeTableMat;
        private MaterialSkin.Controls.MaterialLabel voteLabelMat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton1Mat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton2Mat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton3Mat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton4Mat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton5Mat;
        private MaterialSkin.Controls.MaterialRaisedButton voteButton6Mat;
        private System.Windows.Forms.TableLayoutPanel connectPageTableMat;
        private MaterialSkin.Controls.MaterialSingleLineTextField ipAddressTextBoxMat;
        private MaterialSkin.Controls.MaterialSingleLineTextField screenNameTextBoxMat;
        private System.Windows.Forms.TableLayoutPanel audioButtonTableMat;
        private MaterialSkin.Controls.MaterialRaisedButton toggleMusicButtonMat;
        private MaterialSkin.Controls.MaterialRaisedButton toggleNarratorButtonMat;
        private MaterialSkin.Controls.MaterialRaisedButton connectButtonMat;
        private MaterialSkin.Controls.MaterialLabel spectatorCountLabelMat;
        private MaterialSkin.Controls.MaterialLabel timerLabelMat;
        private MaterialSkin.Controls.MaterialLabel subtitleLabelMat;
        /// <summary>
        /// Hidden whenever the connect page is shown, and shown again by ChangeSubtitle.
        /// </summary>
        private System.Windows.Forms.PictureBox funnyBotPicture;

    }
}
