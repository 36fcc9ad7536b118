/*
 * Byte-order helpers for chunk parsing: each ConvertEndian overload reverses the bytes of a value,
 * and IsBytesEqual compares two arrays element by element.
 */
using System.Text;
using System;

namespace LibAPNG
{
    class Helper
    {
        /// <summary>
        /// Reverses the array in place and returns that same array, so the caller's array is
        /// changed; an odd length throws.
        /// </summary>
        internal static byte[] ConvertEndian(byte[] i)
        {
            if (i.Length % 2 != 0)
            {
                throw new Exception("byte array length must multiply of 2");
            }
            Array.Reverse(i);
            return i;
        }

        internal static int ConvertEndian(int i)
        {
            // Swaps bytes whatever the host order, so on a little-endian machine the big-endian
            // bytes 00 00 00 01 read as a value become 1.
            return BitConverter.ToInt32(ConvertEndian(BitConverter.GetBytes(i)), 0);
        }

        internal static uint ConvertEndian(uint i)
        {
            return BitConverter.ToUInt32(ConvertEndian(BitConverter.GetBytes(i)), 0);
        }

        internal static short ConvertEndian(short i)
        {
            return BitConverter.ToInt16(ConvertEndian(BitConverter.GetBytes(i)), 0);
        }

        internal static ushort ConvertEndian(ushort i)
        {
            return BitConverter.ToUInt16(ConvertEndian(BitConverter.GetBytes(i)), 0);
        }
        public static bool IsBytesEqual(byte[] byte1, byte[] byte2)
        {
            if (byte1.Length != byte2.Length)
            {
                return false;
            }

            for (int i = 0; i < byte1.Length; i++)
            {
                if (byte1[i] != byte2[i])
                    return false;
            }
            return true;
        }   
    }
}
