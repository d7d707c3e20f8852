/*
 * Tells the receiver which GameState to switch to, sent as a single byte. A received byte with no
 * matching enum member still casts, giving an undefined GameState value instead of failing.
 */
namespace FunnyBotShared.Packages
{
    public class ClientStateChange : BasePackage
    {
        public GameState state { get; private set; }

        public ClientStateChange(GameState state)
        {
            this.state = state;
        }

        public ClientStateChange() { }

        public override void Deserialize(SerializerReader reader)
        {
            state = (GameState)reader.ReadByte();
        }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteByte((byte)state);
        }
    }
}
