/*
 * Turns byte arrays into uppercase hexadecimal text, two characters per byte with an optional "0x"
 * prefix, by filling a char array from a table of 16 digits.
 */
using System;

namespace Jalbeno.Framework.Extensions
{
    public static class ByteArrayExtensions
    {
        private static readonly char[] Lookup = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        public static String ToHexString(this Byte[] data)
        {
            return ByteArrayToHexString(data, false);
        }

        public static String ToHexString(this Byte[] data, Boolean appendHexPrefix)
        {
            return ByteArrayToHexString(data, appendHexPrefix);
        }


        private static String ByteArrayToHexString(Byte[] data, Boolean appendPrefix)
        {
            var i = 0;
            // j starts past the prefix so the digits follow it; 3 bytes with the prefix need 3*2+2
            // = 8 chars, and an empty array gives "" or "0x".
            var j = appendPrefix ? 2 : 0;
            var l = data.Length;
            var hex = new Char[(l*2) + j];

            if (appendPrefix)
            {
                hex[0] = '0';
                hex[1] = 'x';
            }

            while (i < l)
            {
                var val = data[i++];
                // val/16 picks the high digit and val%16 the low one, so 175 gives 10 and 15,
                // written as "AF".
                hex[j++] = Lookup[val/16];
                hex[j++] = Lookup[val%16];
            }
            return new String(hex, 0, hex.Length);
        }
    }
}
