/*
 * Carries a single FunnyBotShared.Answer over the network and leaves the wire format to that
 * class. The parameterless constructor lets BasePackage create an empty instance that Deserialize
 * then fills.
 */
namespace FunnyBotShared.Packages
{
    public class Answer : BasePackage
    {
        public FunnyBotShared.Answer Data { get; private set; }

        public Answer(FunnyBotShared.Answer answer)
        {
            this.Data = answer;
        }

        public Answer() { }

        public override void Deserialize(SerializerReader reader)
        {
            this.Data = new FunnyBotShared.Answer();
            this.Data.Deserialize(reader);
        }

        public override void Serialize(SerializerWriter writer)
        {
            this.Data.Serialize(writer);
        }
    }
}
