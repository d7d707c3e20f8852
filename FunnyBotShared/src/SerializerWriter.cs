using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FunnyBotShared
{
    public class SerializerWriter
    {
        // A list of bytes that are being manipulated
        List<byte> saveBuffer = new List<byte>();

        // the bytes that are accessible from the outside
        public byte[] SaveBuffer { get { return saveBuffer.ToArray(); } }


        /// <summary>
        /// BitConverter writes in the machine's byte order, and SerializerReader reads it back the
        /// same way.
        /// </summary>
        public void WriteInt(int i)
        {
            //Convert the int to bytes with BitConverter and add them to the savebuffer
            this.saveBuffer.AddRange(BitConverter.GetBytes(i));
        }

        public void WriteFloat(float f)
        {
            this.saveBuffer.AddRange(BitConverter.GetBytes(f));
        }

        public void WriteByte(byte b)
        {
            this.saveBuffer.Add(b);
        }

        /// <summary>
        /// Always writes 1 or 0. The reader treats any nonzero byte as true.
        /// </summary>
        public void WriteBool(bool b)
        {
            this.saveBuffer.Add(b ? (byte)1 : (byte)0);
        }

        /// <summary>
        /// The prefix counts UTF-8 bytes, not characters, so "é" writes a length of 2.
        /// </summary>
        public void WriteString(string str)
        {
            // get the bytes of the string
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);

            // write the length of the string first, so when we parse we know how long the bytes are
            WriteInt(strBytes.Length);

            // add str bytes
            this.saveBuffer.AddRange(strBytes);
        }
    }
}
