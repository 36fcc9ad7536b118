/*
 * Turns loosely written text into a bool. After trimming and lower-casing, only "true", "t", "1",
 * "yes" and "y" count as true, while null, empty and any other text count as false. So IsFalse
 * returns true for null, and GetValue always matches IsTrue.
 */
using System;

namespace CysaRex.Info
{
    public static class BoolParser
    {
        public static bool GetValue(string value)
        {
            return IsTrue(value);
        }
        public static bool IsFalse(string value)
        {
            return !(IsTrue(value));
        }
        public static bool IsTrue(string value)
        {
            try
            {
                if (value == null) return false;

                value = value.Trim();
                value = value.ToLower();

                if (value == "true") return true;
                if (value == "t") return true;
                if (value == "1") return true;
                if (value == "yes") return true;
                if (value == "y") return true;

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
