/*
 * Carries one player name as a length-prefixed UTF-8 string. The parameterless constructor leaves
 * Name null until Deserialize fills it.
 */
namespace FunnyBotShared.Packages
{
    public class NameInfo : BasePackage
    {
        public string Name { get; private set; }

        public NameInfo(string name)
        {
            this.Name = name;
        }

        public NameInfo() { }

        public override void Deserialize(SerializerReader reader)
        {
            this.Name = reader.ReadString();
        }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteString(Name);
        }
    }
}
