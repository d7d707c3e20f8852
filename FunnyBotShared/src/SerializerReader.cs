/*
 * Reads values back from a byte array in the order SerializerWriter wrote them, moving a cursor
 * forward after each read. Each read first checks that enough bytes remain and throws instead of
 * running past the end, so a truncated or mismatched payload fails at the first short read.
 */
using System;
using System.Linq;
using System.Text;

namespace FunnyBotShared
{
    // A little class i made because converting from bytes to ints is annoying :p
    public class SerializerReader
    {
        public byte[] SaveBuffer { get { return saveBuffer; } }

        /// <summary>
        /// Bytes left after the cursor; each read compares its size against this before touching
        /// the array.
        /// </summary>
        int RemainingBytes { get { return saveBuffer.Length - bufferIndex; } }

        private byte[] saveBuffer;
        private int bufferIndex = 0;

        public SerializerReader(byte[] bytes)
        {
            this.saveBuffer = bytes;
        }

        public int ReadInt()
        {
            if (RemainingBytes < sizeof(int))
            {
                throw new Exception("An int32 could not be parsed because there were less than 4 bytes left in the saveBuffer");
            }

            // Uses the machine byte order, as SerializerWriter does through BitConverter, so both
            // ends must share it.
            int integer = BitConverter.ToInt32(saveBuffer, bufferIndex);
            bufferIndex += 4;

            return integer;
        }

        public float ReadFloat()
        {
            if (RemainingBytes < sizeof(float))
            {
                throw new Exception("A float could not be parsed because there were less than 4 bytes left in the saveBuffer");
            }

            float float32 = BitConverter.ToSingle(saveBuffer, bufferIndex);
            bufferIndex += 4;

            return float32;
        }

        /// <summary>
        /// Expects a 4-byte length followed by that many UTF-8 bytes. On a little-endian machine,
        /// the bytes 2,0,0,0,72,105 give "Hi" and move the cursor by 6. The length counts bytes,
        /// not characters.
        /// </summary>
        public string ReadString()
        {
            // atleast four, where the first four bytes are used to determine the length of the string
            if (RemainingBytes < sizeof(int))
            {
                throw new Exception("The length of a string could not be determined because there were less than 4 bytes left in the saveBuffer");
            }

            int stringLength = ReadInt();

            // a safety check
            if (stringLength > RemainingBytes)
            {
                throw new Exception("The length of a string was longer than the remaining bytes in the saveBuffer");
            }

            string str = System.Text.Encoding.UTF8.GetString(saveBuffer, bufferIndex, stringLength);
            bufferIndex += stringLength;

            return str;
        }

        /// <summary>
        /// Any nonzero byte counts as true, although SerializerWriter writes only 1 or 0.
        /// </summary>
        public bool ReadBool()
        {
            if (RemainingBytes < sizeof(bool))
            {
                throw new Exception("A bool could not be parsed because there was less than 1 byte in the saveBuffer");
            }

            bool b = saveBuffer[bufferIndex] > 0;

            bufferIndex += 1;

            return b;
        }

        public byte ReadByte()
        {
            if (RemainingBytes < 1)
            {
                throw new Exception(":(");
            }

            byte b = saveBuffer[bufferIndex];
            bufferIndex++;

            return b;
        }
    }
}
