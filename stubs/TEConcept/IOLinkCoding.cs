// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the bit coding that IO-Link uses.
using System;

namespace TEConcept.IOLink
{
    /// <summary>
    /// IO-Link transfers values big-endian. Inside a record or process data block a field is placed
    /// by its bit offset, counted from the least significant bit of the whole block (the last bit
    /// of the last octet).
    /// </summary>
    internal static class IOLinkCoding
    {
        /// <summary>Reads bitLength bits (at most 64) starting at bitOffset.</summary>
        public static ulong ReadBits(byte[] data, int bitOffset, int bitLength)
        {
            ulong value = 0;
            for (int i = bitLength - 1; i >= 0; i--)
            {
                int bit = bitOffset + i;
                int byteIndex = data.Length - 1 - bit / 8;
                value <<= 1;
                if (byteIndex >= 0 && byteIndex < data.Length && (data[byteIndex] & (1 << (bit % 8))) != 0)
                    value |= 1;
            }
            return value;
        }

        /// <summary>Writes the low bitLength bits of value starting at bitOffset.</summary>
        public static void WriteBits(byte[] data, int bitOffset, int bitLength, ulong value)
        {
            for (int i = 0; i < bitLength; i++)
            {
                int bit = bitOffset + i;
                int byteIndex = data.Length - 1 - bit / 8;
                if (byteIndex < 0 || byteIndex >= data.Length)
                    continue;
                if (((value >> i) & 1) != 0)
                    data[byteIndex] |= (byte)(1 << (bit % 8));
                else
                    data[byteIndex] &= (byte)~(1 << (bit % 8));
            }
        }

        /// <summary>Reads a big-endian unsigned number from all given octets (at most 8).</summary>
        public static ulong ReadUnsigned(byte[] data)
        {
            ulong value = 0;
            int start = Math.Max(0, data.Length - 8);
            for (int i = start; i < data.Length; i++)
                value = (value << 8) | data[i];
            return value;
        }

        /// <summary>Writes value big-endian into the given number of octets.</summary>
        public static byte[] WriteUnsigned(ulong value, int octets)
        {
            byte[] data = new byte[octets];
            for (int i = octets - 1; i >= 0; i--)
            {
                data[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return data;
        }

        /// <summary>Writes octets as "0x0A 0xFF".</summary>
        public static string ToHex(byte[] data)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            return "0x" + BitConverter.ToString(data).Replace("-", " 0x");
        }

        /// <summary>Reads octets written as hex pairs separated by blanks, commas or dashes, each with or without 0x.</summary>
        public static bool TryParseHex(string text, out byte[] data)
        {
            data = new byte[0];
            if (text == null)
                return false;
            string[] parts = text.Split(new[] { ' ', ',', '-', ';' }, StringSplitOptions.RemoveEmptyEntries);
            data = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? parts[i].Substring(2) : parts[i];
                if (part.Length == 0 || part.Length > 2 ||
                    !byte.TryParse(part, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out data[i]))
                    return false;
            }
            return true;
        }
    }
}
