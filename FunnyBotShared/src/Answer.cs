/*
 * Holds one player's answer text together with the answering user's ID, its vote count and a
 * bad-word flag. It writes these four fields to the shared byte serializer and reads them back.
 * User.AddAnswer runs the text through ValidateAnswer before storing it.
 */
namespace FunnyBotShared
{
    public class Answer
    {
        public string AnswerText { get; private set; }

        public byte UserID { get; set; }

        public int Votes { get; set; }

        public bool HasBadWord { get; set; }

        // default
        public Answer()
        {
        }

        public Answer(string answerText, byte userId)
        {
            this.AnswerText = answerText;
            this.UserID = userId;
        }

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them: text, ID, votes, flag; the
        /// text "Hi" takes 4+2+1+4+1 = 12 bytes.
        /// </summary>
        public void Deserialize(SerializerReader reader)
        {
            this.AnswerText = reader.ReadString();
            this.UserID = reader.ReadByte();
            this.Votes = reader.ReadInt();
            this.HasBadWord = reader.ReadBool();
        }

        public void Serialize(SerializerWriter writer)
        {
            writer.WriteString(this.AnswerText);
            writer.WriteByte(this.UserID);
            writer.WriteInt(this.Votes);
            writer.WriteBool(this.HasBadWord);
        }

        /// <summary>
        /// Keeps only letters, digits, space and the listed punctuation, then cuts the result to
        /// 135 characters; for example "Hi &lt;3" becomes "Hi 3".
        /// </summary>
        public static string ValidateAnswer(string textToValidate)
        {
            string validCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 ()-.,!?-+= #\"'";

            int validLength = 135;

            return textToValidate.ValidateText(validCharacters, validLength);
        }

        /// <summary>
        /// AnswerText must not be null here, because the filter iterates over its characters.
        /// </summary>
        public void ChangeAnswerTextToValidatedVersion()
        {
            this.AnswerText = Answer.ValidateAnswer(this.AnswerText);
        }
    }
}
