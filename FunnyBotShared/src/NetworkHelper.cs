/*
 * Sends and receives game packages over one NetworkStream using length-prefixed frames. Each frame
 * starts with a 4-byte length in BitConverter's machine byte order. The payload that follows opens
 * with the package type ID from BasePackage, and the rest is that package's own serialized fields.
 * Both ends need the same type mapping and field order; for example, a Vote for user 3 travels as
 * length 2, then bytes 5 and 3, six bytes in all.
 */
using FunnyBotShared.Packages;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace FunnyBotShared
{
    public class NetworkHelper
    {
        private NetworkStream stream;

        public const int PORT = 13523;
        public const int UDPPORT = 16000;

        public const string SERVERIDENTIFIER = "FunnyBot server.example";

        public NetworkHelper(NetworkStream stream)
        {
            this.stream = stream;
        }

        public void SendPackage(BasePackage package)
        {
            SerializerWriter writer = new SerializerWriter();

            writer.WriteByte(BasePackage.TypeToByte(package.GetType()));
            package.Serialize(writer);

            WriteStream(writer);
        }

        /// <summary>
        /// Blocks until a whole frame has arrived, then builds an empty package from the leading
        /// type byte and lets it read its own fields; an unmapped type byte throws.
        /// </summary>
        public BasePackage ReceivePackage()
        {
            SerializerReader reader = ReadStream();

            BasePackage package = BasePackage.ByteToBasePackage(reader.ReadByte());

            package.Deserialize(reader);

            return package;
        }

        /// <summary>
        /// A negative length is rejected before any payload is read; a length of zero gives an
        /// empty reader, and the type-byte read in ReceivePackage then throws.
        /// </summary>
        private SerializerReader ReadStream()
        {
            byte[] lengthBytes = new byte[4];
            ReadFully(lengthBytes, 4);

            int length = BitConverter.ToInt32(lengthBytes, 0);

            if (length < 0)
            {
                throw new Exception("The length of a package was negative");
            }

            byte[] bytes = ReadBytes(length);

            return new SerializerReader(bytes);
        }

        /// <summary>
        /// Reads in blocks of at most 4096 bytes; a count of 10000 is read as 4096, 4096 and 1808.
        /// </summary>
        private byte[] ReadBytes(int count)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                byte[] chunk = new byte[4096];
                int remaining = count;
                while (remaining > 0)
                {
                    int read = Math.Min(chunk.Length, remaining);
                    ReadFully(chunk, read);
                    memory.Write(chunk, 0, read);
                    remaining -= read;
                }
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than requested, so this loops until count bytes are
        /// in buffer; a return of zero means the other side closed, and that throws.
        /// </summary>
        public void ReadFully(byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new Exception("The connection was closed before the whole package arrived");
                }
                offset += read;
            }
        }

        /// <summary>
        /// Writes the 4-byte length first so the receiver's ReadStream knows how many payload bytes
        /// to wait for.
        /// </summary>
        private void WriteStream(SerializerWriter serializerWriter)
        {
            int bytesLength = serializerWriter.SaveBuffer.Length;
            byte[] bytes = BitConverter.GetBytes(bytesLength);
            stream.Write(bytes, 0, 4);
            stream.Write(serializerWriter.SaveBuffer, 0, bytesLength);
        }
    }
}
