/*
 * Carries a prompt as a TTSLine, in the same wire format as PlayTTSLine: display text, then audio
 * text, each length-prefixed. Deserialize fills a blank placeholder line.
 */
namespace FunnyBotShared.Packages
{
    public class Prompt : BasePackage
    {
        public TTSLine PromptText { get; private set; }

        public Prompt(TTSLine promptText)
        {
            this.PromptText = promptText;
        }

        public Prompt() { }

        public override void Serialize(SerializerWriter writer)
        {
            PromptText.Serialize(writer);
        }

        public override void Deserialize(SerializerReader reader)
        {
            PromptText = new TTSLine("", "");
            PromptText.Deserialize(reader);
        }
    }
}
