/*
 * Sends the remaining time as one 4-byte float; the unit is whatever the sender supplies, since
 * this class neither checks nor converts it.
 */
namespace FunnyBotShared.Packages
{
    public class TimerInfo : BasePackage
    {
        public float TimeLeft { get; private set; }
        
        public TimerInfo(float time)
        {
            this.TimeLeft = time;
        }

        public TimerInfo() { }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteFloat(TimeLeft);
        }

        public override void Deserialize(SerializerReader reader)
        {
            TimeLeft = reader.ReadFloat();
        }
    }
}
