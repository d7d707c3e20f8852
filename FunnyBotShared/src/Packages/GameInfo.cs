/*
 * Sends the full user list as a 4-byte count followed by each User's own serialized fields. On
 * receipt, a count of zero or less gives an empty array. A count larger than the data present
 * makes a User read throw.
 */
using System.Collections.Generic;

namespace FunnyBotShared.Packages
{
    public class GameInfo : BasePackage
    {
        public User[] Users { get; private set; }

        public GameInfo(User[] users)
        {
            this.Users = users;
        }

        public GameInfo() { }

        public override void Deserialize(SerializerReader reader)
        {
            int length = reader.ReadInt();
            List<User> users = new List<User>();

            for (int i = 0; i < length; i++)
            {
                User user = new User();
                user.Deserialize(reader);
                users.Add(user);
            }

            Users = users.ToArray();
        }

        public override void Serialize(SerializerWriter writer)
        {
            writer.WriteInt(Users.Length);

            foreach (User user in Users)
            {
                user.Serialize(writer);
            }
        }
    }
}
