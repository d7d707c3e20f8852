/*
 * Carries the ID of the user being voted for as a single byte, which limits IDs to 0 through 255,
 * like User.ID.
 */
namespace FunnyBotShared.Packages
{
    public class Vote : BasePackage
    {
        public byte VotedUserID { get; private set; }

        public Vote(byte id)
        {
            this.VotedUserID = id;
        }

        public Vote() { }

        public override void Deserialize(SerializerReader reader)
        {
            VotedUserID = reader.ReadByte();
        }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteByte(VotedUserID);
        }
    }
}
