/*
 * Carries a single byte ID; framed by NetworkHelper, it travels as type byte 7 followed by that
 * byte.
 */
namespace FunnyBotShared.Packages
{
    public class Welcome : BasePackage
    {
        public byte ID { get; private set; }

        public Welcome(byte id)
        {
            this.ID = id;
        }

        public Welcome() { }

        public override void Deserialize(SerializerReader reader)
        {
            ID = reader.ReadByte();
        }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteByte(ID);
        }
    }
}
