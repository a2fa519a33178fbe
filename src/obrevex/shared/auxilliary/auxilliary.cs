using System;
using System.Text;

namespace obrevex.shared.auxilliary
{
    public static class ObrevexMisc
    {
        /// <summary>
        /// Reverses the byte order of value, so an IPv4 address held in network byte order
        /// (first octet in the lowest byte) becomes a number whose highest byte is the first
        /// octet, and the other way round.
        /// </summary>
        public static void SwapUIntToUInt(uint value, ref uint swapped)
        {
            swapped = ((value & 0x000000FFu) << 24) |
                      ((value & 0x0000FF00u) << 8) |
                      ((value & 0x00FF0000u) >> 8) |
                      ((value & 0xFF000000u) >> 24);
        }
    }

    public static class ObrevexString
    {
        /// <summary>
        /// Writes an IPv4 address given as a number with the first octet in the highest byte
        /// (0xC0A80001 is "192.168.0.1") as dotted text. Only the low 32 bits are used.
        /// </summary>
        public static void ConvertIpAsLongToString(long ip, ref string ipString)
        {
            ipString = string.Format("{0}.{1}.{2}.{3}",
                (ip >> 24) & 0xFF,
                (ip >> 16) & 0xFF,
                (ip >> 8) & 0xFF,
                ip & 0xFF);
        }

        /// <summary>
        /// Reads a zero padded ASCII byte array as text; the text ends at the first zero byte.
        /// A null array gives an empty string.
        /// </summary>
        public static void ConvertAsciiByteArrayToString(this byte[] data, ref string text)
        {
            if (data == null)
            {
                text = string.Empty;
                return;
            }

            int length = Array.IndexOf(data, (byte)0);
            if (length < 0)
                length = data.Length;

            text = Encoding.ASCII.GetString(data, 0, length);
        }
    }
}
