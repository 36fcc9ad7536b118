using System;
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// Raw reads and writes on a MemoryStream. Numbers are taken in host byte order; callers
    /// swap them with Helper.ConvertEndian.
    /// </summary>
    internal static class StreamExtensions
    {
        public static byte[] ReadBytes(this MemoryStream ms, int count)
        {
            var bytes = new byte[count];
            if (ms.Read(bytes, 0, count) != count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }

        public static uint ReadUInt32(this MemoryStream ms)
        {
            return BitConverter.ToUInt32(ms.ReadBytes(4), 0);
        }

        public static ushort ReadUInt16(this MemoryStream ms)
        {
            return BitConverter.ToUInt16(ms.ReadBytes(2), 0);
        }

        public static void WriteBytes(this MemoryStream ms, byte[] bytes)
        {
            ms.Write(bytes, 0, bytes.Length);
        }

        public static void WriteUInt32(this MemoryStream ms, uint value)
        {
            ms.WriteBytes(BitConverter.GetBytes(value));
        }
    }
}
