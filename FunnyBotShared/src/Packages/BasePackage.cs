/*
 * Base for every network package, and the one place that maps package types to the one-byte IDs
 * that start each payload. NetworkHelper calls TypeToByte when sending and ByteToBasePackage when
 * receiving; after that, the concrete class reads its own fields. A new package needs a dictionary
 * entry, a branch in ByteToBasePackage and a parameterless constructor, or sending or receiving it
 * throws.
 */
using System;
using System.Collections.Generic;

namespace FunnyBotShared.Packages
{
    public abstract class BasePackage
    {
        /// <summary>
        /// Inside this namespace Answer resolves to the package class, not FunnyBotShared.Answer.
        /// The keys are the wire IDs, so both ends must be built with the same mapping.
        /// </summary>
        static Dictionary<byte, Type> byteAndTypes = new Dictionary<byte, Type>
        {
            {0, typeof(PlayTTSLine) },

            {1, typeof(Answer) },

            {2, typeof(ClientStateChange) },

            {3, typeof(GameInfo) },

            {4, typeof(NameInfo) },

            {5, typeof(Vote) },

            {6, typeof(Prompt) },

            {7, typeof(Welcome) },

            {8, typeof(TimerInfo) }

            // add more here
        };

        public static Type ByteToType(byte b)
        {
            if (!byteAndTypes.ContainsKey(b))
            {
                throw new Exception("This byte was not mapped in the byteAndTypes dictionary");
            }

            return byteAndTypes[b];
        }

        /// <summary>
        /// Searches the entries one by one and matches exact types only, so a subclass of a mapped
        /// type throws as well.
        /// </summary>
        public static byte TypeToByte(Type t)
        {
            foreach (var keypair in byteAndTypes)
            {
                if (keypair.Value == t)
                {
                    return keypair.Key;
                }
            }

            throw new Exception("This type was not mapped in the byteAndTypes dictionary");
        }

        /// <summary>
        /// Maps the byte to its type, then creates a fresh empty instance; byte 6, for example,
        /// yields an empty Prompt. A byte outside the dictionary throws in ByteToType before the
        /// chain is reached.
        /// </summary>
        public static BasePackage ByteToBasePackage(byte b)
        {
            Type t = ByteToType(b);

            if (t == typeof(PlayTTSLine))
            {
                return new PlayTTSLine();
            }

            if (t == typeof(GameInfo))
            {
                return new GameInfo();
            }

            if (t == typeof(FunnyBotShared.Packages.Answer))
            {
                return new FunnyBotShared.Packages.Answer();
            }

            if (t == typeof(ClientStateChange))
            {
                return new ClientStateChange();
            }

            if (t == typeof(NameInfo))
            {
                return new NameInfo();
            }

            if (t == typeof(Vote))
            {
                return new Vote();
            }

            if (t == typeof(Prompt))
            {
                return new Prompt();
            }

            if (t == typeof(Welcome))
            {
                return new Welcome();
            }

            if (t == typeof(TimerInfo))
            {
                return new TimerInfo();
            }

            throw new Exception("This type of package was not recognised by the ByteToBasePackage() method");
        }

        /// <summary>
        /// Implementations must read their fields in exactly the order they write them.
        /// </summary>
        public abstract void Serialize(SerializerWriter writer);

        public abstract void Deserialize(SerializerReader reader);
    }
}
