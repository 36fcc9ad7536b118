namespace LibAPNG
{
    /// <summary>
    /// CRC-32 of PNG chunks (reflected polynomial 0xEDB88320, initial and final value 0xFFFFFFFF).
    /// </summary>
    internal static class CrcHelper
    {
        private static readonly uint[] table = MakeTable();

        private static uint[] MakeTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                t[n] = c;
            }
            return t;
        }

        /// <summary>
        /// CRC of the given byte arrays taken one after another.
        /// </summary>
        public static uint Calculate(params byte[][] parts)
        {
            uint c = 0xFFFFFFFF;
            foreach (var bytes in parts)
            {
                foreach (var b in bytes)
                {
                    c = table[(c ^ b) & 0xFF] ^ (c >> 8);
                }
            }
            return c ^ 0xFFFFFFFF;
        }
    }
}
