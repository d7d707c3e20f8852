/*
 * Asks the receiver to play a TTSLine, sending its display text and then its audio text. The
 * received Audio already has '#' spelled out by the sender, because Deserialize overwrites the
 * blank line's fields without repeating that step.
 */
namespace FunnyBotShared.Packages
{
    public class PlayTTSLine : BasePackage
    {
        public PlayTTSLine(TTSLine line)
        {
            this.TtsLine = line;
        }

        public PlayTTSLine() {}

        public TTSLine TtsLine { get; private set; }

        public override void Serialize(SerializerWriter writer)
        {
            TtsLine.Serialize(writer);
        }

        public override void Deserialize(SerializerReader reader)
        {
            TtsLine = new TTSLine("", "");
            TtsLine.Deserialize(reader);
        }
    }
}
