/*
 * Tests the shared protocol pieces without either program. FramingTests round-trips every package
 * type over a real loopback TCP pair and feeds it malformed frames. UserAndAnswerTests check name
 * and answer cleaning, one answer per round, bad-word flags and voting rules. TTSLineTests checks
 * placeholder filling and the two strings a line serializes to. The assembly attribute turns off
 * parallel runs, which the client and server tests need because they share one port, one window
 * and one server folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using FunnyBotShared;
using FunnyBotShared.Packages;
using Xunit;
using Answer = FunnyBotShared.Answer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FunnyBot.Tests
{
    public class FramingTests : IDisposable
    {
        readonly TcpClient sender;
        readonly TcpClient receiver;

        public FramingTests()
        {
            // Port 0 lets the system choose a free port. The listener is stopped once the single
            // connection has been accepted.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            sender = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            receiver = listener.AcceptTcpClient();
            // Five seconds, so a broken read throws instead of hanging the test.
            receiver.ReceiveTimeout = 5000;
            listener.Stop();
        }

        public void Dispose()
        {
            sender.Close();
            receiver.Close();
        }

        /// <summary>
        /// Sends through one end and reads from the other. IsType requires the same concrete type
        /// to come back.
        /// </summary>
        T RoundTrip<T>(T package) where T : BasePackage
        {
            new NetworkHelper(sender.GetStream()).SendPackage(package);
            return Assert.IsType<T>(new NetworkHelper(receiver.GetStream()).ReceivePackage());
        }

        [Fact]
        public void EveryPackageTypeSurvivesTheWire()
        {
            // User 3 is a spectator. Adding an answer is expected to set HasAnswered, which the
            // third true checks.
            User user = new User(3, true);
            user.SetName("Alice");
            user.AddAnswer(new Answer("cats", 3) { Votes = 2 });
            user.HasVoted = true;

            User received = RoundTrip(new GameInfo(new[] { user })).Users.Single();
            Assert.Equal(new object[] { (byte)3, "Alice", true, true, true }, new object[] { received.ID, received.Name, received.IsSpectator, received.HasAnswered, received.HasVoted });
            Assert.Equal(new object[] { "cats", (byte)3, 2, false }, new object[] { received.Answers.Single().AnswerText, received.Answers.Single().UserID, received.Answers.Single().Votes, received.Answers.Single().HasBadWord });

            Answer answer = RoundTrip(new FunnyBotShared.Packages.Answer(new Answer("dogs", 4) { Votes = 7, HasBadWord = true })).Data;
            Assert.Equal(new object[] { "dogs", (byte)4, 7, true }, new object[] { answer.AnswerText, answer.UserID, answer.Votes, answer.HasBadWord });

            Assert.Equal("Say {blank}", RoundTrip(new PlayTTSLine(new TTSLine("Say {blank}"))).TtsLine.Display);
            Assert.Equal("I like {blank}", RoundTrip(new Prompt(new TTSLine("I like {blank}"))).PromptText.Display);
            Assert.Equal(GameState.Intermission, RoundTrip(new ClientStateChange(GameState.Intermission)).state);
            Assert.Equal("Bob", RoundTrip(new NameInfo("Bob")).Name);
            Assert.Equal(5, RoundTrip(new Vote(5)).VotedUserID);
            Assert.Equal(9, RoundTrip(new Welcome(9)).ID);
            // 12.5 is exact in binary, so an exact equality check holds.
            Assert.Equal(12.5f, RoundTrip(new TimerInfo(12.5f)).TimeLeft);
        }

        /// <summary>
        /// Writes raw bytes, bypassing NetworkHelper, to build malformed frames.
        /// </summary>
        void Write(params byte[][] parts)
        {
            foreach (byte[] part in parts)
            {
                sender.GetStream().Write(part, 0, part.Length);
            }
        }

        [Fact]
        public void BrokenFramesThrow()
        {
            NetworkHelper helper = new NetworkHelper(receiver.GetStream());

            // A length prefix of -1.
            Write(BitConverter.GetBytes(-1));
            Assert.Contains("negative", Assert.ThrowsAny<Exception>(() => helper.ReceivePackage()).Message);

            // A one-byte frame whose type byte 99 maps to no package.
            Write(BitConverter.GetBytes(1), new byte[] { 99 });
            Assert.Contains("not mapped", Assert.ThrowsAny<Exception>(() => helper.ReceivePackage()).Message);

            // A Prompt whose display string claims more bytes than the frame holds.
            Write(BitConverter.GetBytes(5), new byte[] { 6 }, BitConverter.GetBytes(100));
            // Frame length 5 covers the type byte 6 and a four-byte string length of 100, so the
            // string runs past the frame.
            Assert.Contains("longer than the remaining", Assert.ThrowsAny<Exception>(() => helper.ReceivePackage()).Message);

            // The peer closes in the middle of a frame.
            Write(BitConverter.GetBytes(10), new byte[] { 7 });
            // The prefix announces 10 bytes, but only 1 follows before the socket closes.
            sender.Close();
            Assert.ThrowsAny<Exception>(() => helper.ReceivePackage());
        }
    }

    public class UserAndAnswerTests
    {
        internal static string BadWord
        {
            get
            {
                // Reads the private static Words list by reflection and takes its first entry.
                var words = (List<string>)typeof(BadWords).GetProperty("Words", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                return words.First();
            }
        }

        [Fact]
        public void NamesAreValidatedAndSetOnce()
        {
            // Anything other than letters, digits and spaces is removed: "Al!ice_ B" becomes
            // "Alice B".
            Assert.Equal("Alice B", User.ValidateName("Al!ice_ B"));
            // 30 characters are cut to 25.
            Assert.Equal(new string('a', 25), User.ValidateName(new string('a', 30)));
            // "a!b" cleans to "ab", and the test expects exactly two more letters, digits or
            // spaces to be added.
            Assert.Matches("^ab[a-zA-Z0-9 ]{2}$", User.ValidateName("a!b"));

            User user = new User(1, false);
            user.SetName("First!");
            user.SetName("Second");
            // Only the first SetName takes effect, after cleaning.
            Assert.Equal("First", user.Name);

            User rude = new User(2, false);
            // Upper case checks that the word is matched regardless of case. The name is then
            // expected to be one of ReplacedNames.
            rude.SetName("the " + BadWord.ToUpper());
            Assert.Contains(rude.Name, BadWords.ReplacedNames);
        }

        [Fact]
        public void AnswersAreValidatedOnceARoundAndFlagged()
        {
            // The '&' is removed and the spaces around it stay, leaving two spaces; '?' is kept.
            Assert.Equal("cats  dogs? yes", Answer.ValidateAnswer("cats & dogs? yes"));
            // 200 characters are cut to 135.
            Assert.Equal(135, Answer.ValidateAnswer(new string('x', 200)).Length);

            User user = new User(1, false);
            user.AddAnswer(new Answer("first{", 1));
            user.AddAnswer(new Answer("second", 1));
            // The '{' is removed, and the second answer in the same round is ignored.
            Assert.Equal("first", user.Answers.Single().AnswerText);
            Assert.True(user.HasMadeAValidAnswer);

            user.NewRoundReset();
            user.AddAnswer(new Answer("my " + BadWord, 1));
            // After NewRoundReset, the new answer is appended rather than replacing the first.
            Assert.Equal(2, user.Answers.Count);
            Assert.True(user.Answers.Last().HasBadWord);
            Assert.True(user.HasMadeABadAnswer);
            Assert.False(user.HasMadeAValidAnswer);

            user.NewRoundReset();
            user.AddAnswer(new Answer("", 1));
            // An empty answer counts as neither valid nor bad.
            Assert.False(user.HasMadeAValidAnswer || user.HasMadeABadAnswer);
        }

        [Fact]
        public void VotesGoOnceToAnotherPlayer()
        {
            User voter = new User(1, false);
            User other = new User(2, false);
            voter.AddAnswer(new Answer("mine", 1));
            other.AddAnswer(new Answer("theirs", 2));

            voter.VoteFor(null);
            voter.VoteFor(voter);
            // A vote for null or for oneself is ignored and does not set HasVoted.
            Assert.False(voter.HasVoted);
            Assert.Equal(0, voter.Answers.Last().Votes);

            voter.VoteFor(other);
            voter.VoteFor(other);
            // The repeated vote is ignored, so the answer keeps a single vote.
            Assert.Equal(1, other.Answers.Last().Votes);
        }
    }

    public class TTSLineTests
    {
        [Fact]
        public void PlaceholdersAreFilledAndHashtagsSpoken()
        {
            // "{s}" becomes empty for the singular. Each Replace fills the named placeholder.
            TTSLine line = new TTSLine("{players} player{s} said #{blank}").Replace("players", "1").Replace("s", "").Replace("blank", "cats");

            SerializerWriter writer = new SerializerWriter();
            line.Serialize(writer);
            // Serialize writes two strings: the display text, and the spoken text in which '#' is
            // read out as " hashtag ", giving the double space below.
            SerializerReader reader = new SerializerReader(writer.SaveBuffer);

            Assert.Equal("1 player said #cats", reader.ReadString());
            Assert.Equal("1 player said  hashtag cats", reader.ReadString());
        }
    }
}
