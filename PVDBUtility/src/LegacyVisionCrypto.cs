using System;
using System.Globalization;
using System.Text;

namespace PVDBUtility
{
    /// <summary>
    /// The encoding of pvision.ini's UID and PWD values: the UTF-8 bytes of the text, each mixed
    /// with a key byte and its position, written as upper-case hex.
    /// </summary>
    public static class LegacyVisionCrypto
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("PVDBUtility");

        public static string Encrypt(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                hex.Append(((byte)(bytes[i] ^ Mix(i))).ToString("X2"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Throws FormatException on text that is not such hex, and DecoderFallbackException on
        /// hex that does not decode to text.
        /// </summary>
        public static string Decrypt(string hex)
        {
            if (hex.Length % 2 != 0)
                throw new FormatException("Not an encoded value: " + hex);

            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(byte.Parse(hex.Substring(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture) ^ Mix(i));
            }
            return new UTF8Encoding(false, true).GetString(bytes);
        }

        private static byte Mix(int position)
        {
            return (byte)(Key[position % Key.Length] + 31 * position);
        }
    }
}
