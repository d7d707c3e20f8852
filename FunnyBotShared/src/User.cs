/*
 * Tracks one player: an ID, a display name, every answer given so far, and flags for whether the
 * player has answered and voted this round. It serializes all of this for GameInfo. Names and
 * answers pass the bad-word check and the character filters on the way in, and a rejected name is
 * swapped for a random fallback. Each round a user may add one answer and cast one vote; further
 * attempts are ignored until NewRoundReset clears the flags. Answers accumulate, and the last one
 * is treated as the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunnyBotShared
{
    public class User
    {
        public byte ID { get; private set; }

        public string Name { get; set; }

        /// <summary>
        /// Grows by one entry per answered round and is not cleared by NewRoundReset, so Last() is
        /// the current answer while HasAnswered is true.
        /// </summary>
        public List<Answer> Answers { get; private set; }

        public bool IsSpectator { get; private set; }

        public bool HasAnswered { get; set; }

        public bool HasVoted { get; set; }

        /// <summary>
        /// An answer whose text the filter emptied counts as neither valid nor bad; for example,
        /// ValidateAnswer turns "&lt;&lt;&gt;&gt;" into "".
        /// </summary>
        public bool HasMadeAValidAnswer { get { return HasAnswered && !string.IsNullOrEmpty(Answers.Last().AnswerText) && !Answers.Last().HasBadWord; } }

        public bool HasMadeABadAnswer { get { return HasAnswered && !string.IsNullOrEmpty(Answers.Last().AnswerText) && Answers.Last().HasBadWord; } }

        /// <summary>
        /// Only this constructor initializes Name and Answers; the parameterless one leaves them
        /// null until Deserialize runs.
        /// </summary>
        public User(byte id, bool isSpectator)
        {
            this.ID = id;
            this.IsSpectator = isSpectator;

            this.Name = string.Empty;
            this.Answers = new List<Answer>();
        }

        // deafult
        public User() { }

        /// <summary>
        /// Field order must mirror Serialize: ID, name, answer count, the answers, then the three
        /// flags.
        /// </summary>
        public void Deserialize(SerializerReader reader)
        {
            ID = reader.ReadByte();
            Name = reader.ReadString();
            int count = reader.ReadInt();

            Answers = new List<Answer>();

            for (int i = 0; i < count; i++)
            {
                Answer answer = new Answer();
                answer.Deserialize(reader);

                Answers.Add(answer);
            }

            HasAnswered = reader.ReadBool();
            HasVoted = reader.ReadBool();
            IsSpectator = reader.ReadBool();
        }

        public void Serialize(SerializerWriter writer)
        {
            writer.WriteByte(ID);
            writer.WriteString(Name);

            int count = Answers.Count;

            writer.WriteInt(count);

            foreach (Answer answer in Answers) 
            {
                answer.Serialize(writer);
            }

            writer.WriteBool(HasAnswered);
            writer.WriteBool(HasVoted);
            writer.WriteBool(IsSpectator);
        }

        /// <summary>
        /// A name is set only once; calls made after Name is non-empty are ignored. The bad-word
        /// test runs on the raw name. An accepted name is then filtered and padded by ValidateName,
        /// and a rejected one is replaced by a random entry from BadWords.ReplacedNames. A null
        /// name throws inside BadWords.Validate.
        /// </summary>
        public void SetName(string name)
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return;
            }

            SharedDebug.Line("Player " + ID + " name is " + name);

            if (BadWords.Validate(name))
            {
                Name = User.ValidateName(name);
            } else
            {
                Random random = new Random();

                Name = BadWords.ReplacedNames[random.Next(0, BadWords.ReplacedNames.Count)];
            }
        }

        /// <summary>
        /// Ignored if an answer was already given this round. The bad-word check sees the
        /// unfiltered text and only flags the answer; the answer is still stored, and
        /// HasMadeABadAnswer then reports it.
        /// </summary>
        public void AddAnswer(Answer answer)
        {
            if (HasAnswered)
            {
                return;
            }

            if (!BadWords.Validate(answer.AnswerText))
            {
                answer.HasBadWord = true;
            }

            SharedDebug.Line("Player " + ID + " has answered: " + answer.AnswerText);
            // Filtering happens after the check and the log line, so the log shows the text as the
            // player sent it.
            answer.ChangeAnswerTextToValidatedVersion();

            Answers.Add(answer);

            HasAnswered = true;
        }

        /// <summary>
        /// Refuses a null target, a self-vote and a second vote in the same round. The target must
        /// have at least one answer, because its last answer receives the vote.
        /// </summary>
        public void VoteFor(User other)
        {
            if (other == null)
            {
                return;
            }

            if (other.ID == ID)
            {
                return;
            }

            if (HasVoted)
            {
                return;
            }

            SharedDebug.Line("Player " + ID + " has voted for player " + other.ID);
            // Votes for one player arrive on several connections' threads at once.
            lock (other) other.Answers.Last().Votes++;
            HasVoted = true;
        }

        /// <summary>
        /// Leaves Answers intact, so earlier rounds' answers and their votes remain.
        /// </summary>
        public void NewRoundReset()
        {
            HasAnswered = false;
            HasVoted = false;
        }

        /// <summary>
        /// Keeps letters, digits and spaces up to 25 characters, then appends random allowed
        /// characters until the name is at least 4 long. "Al!" becomes "Al" plus two random
        /// characters, which may be spaces.
        /// </summary>
        public static string ValidateName(string nameToValidate)
        {
            string validCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 ";

            int validLength = 25;
            int minLength = 4;

            nameToValidate = nameToValidate.ValidateText(validCharacters, validLength);

            Random random = new Random();

            while (nameToValidate.Length < minLength)
            {
                nameToValidate += validCharacters[random.Next(0, validCharacters.Length)];
            }

            return nameToValidate;
        }
    }
}
