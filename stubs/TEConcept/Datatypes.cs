// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the IODD datatypes and their coding.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TEConcept.IOLink.IODD.Types;

namespace TEConcept.IOLink.IODD.Datatypes
{
    public abstract class Datatype_t
    {
        /// <summary>The IODD type name, e.g. "UIntegerT" or "RecordT".</summary>
        internal string TypeName { get; set; }

        /// <summary>Bits the value takes inside a record or process data block.</summary>
        internal int BitLength { get; set; }

        internal abstract string GetTypeInfo();
    }

    internal class SingleValue_t
    {
        public string Value { get; set; }
        public TextRef_t Name { get; set; }
        internal object Parsed { get; set; }
    }

    internal class ValueRange_t
    {
        public string LowerValue { get; set; }
        public string UpperValue { get; set; }
        public TextRef_t Name { get; set; }
        internal object Lower { get; set; }
        internal object Upper { get; set; }
    }

    /// <summary>BooleanT, UIntegerT, IntegerT, Float32T, StringT and OctetStringT. Values are held
    /// as bool, ulong, long, float, string and byte[].</summary>
    public class SimpleDatatype_t : Datatype_t
    {
        internal SimpleDatatype_t(string typeName, int bitLength, int fixedLength, string encoding)
        {
            TypeName = typeName;
            FixedLength = fixedLength;
            Encoding = string.IsNullOrEmpty(encoding) ? "UTF-8" : encoding;
            SingleValues = new List<SingleValue_t>();
            ValueRanges = new List<ValueRange_t>();
            switch (typeName)
            {
                case "BooleanT": BitLength = 1; break;
                case "Float32T": BitLength = 32; break;
                case "StringT":
                case "OctetStringT": BitLength = fixedLength * 8; break;
                default: BitLength = bitLength; break;
            }
        }

        /// <summary>Octets of StringT and OctetStringT.</summary>
        internal int FixedLength { get; private set; }

        /// <summary>Encoding of StringT: UTF-8 or US-ASCII.</summary>
        internal string Encoding { get; private set; }

        internal List<SingleValue_t> SingleValues { get; private set; }

        internal List<ValueRange_t> ValueRanges { get; private set; }

        internal bool IsNumeric
        {
            get { return TypeName == "UIntegerT" || TypeName == "IntegerT" || TypeName == "Float32T"; }
        }

        internal override string GetTypeInfo()
        {
            switch (TypeName)
            {
                case "UIntegerT":
                case "IntegerT":
                    return string.Format("{0} ({1} bit)", TypeName, BitLength);
                case "StringT":
                case "OctetStringT":
                    return string.Format("{0} ({1} octets)", TypeName, FixedLength);
                default:
                    return TypeName;
            }
        }

        internal object DefaultValue()
        {
            switch (TypeName)
            {
                case "BooleanT": return false;
                case "UIntegerT": return 0UL;
                case "IntegerT": return 0L;
                case "Float32T": return 0f;
                case "StringT": return string.Empty;
                default: return new byte[FixedLength];
            }
        }

        /// <summary>Octets of the value when it is transferred on its own (whole index or one subindex).</summary>
        internal int StandaloneOctets()
        {
            switch (TypeName)
            {
                case "BooleanT": return 1;
                case "Float32T": return 4;
                case "UIntegerT":
                case "IntegerT":
                    return BitLength <= 8 ? 1 : BitLength <= 16 ? 2 : BitLength <= 32 ? 4 : 8;
                default: return FixedLength;
            }
        }

        private System.Text.Encoding TextEncoding
        {
            get { return Encoding.ToUpperInvariant().Contains("ASCII") ? System.Text.Encoding.ASCII : System.Text.Encoding.UTF8; }
        }

        private ulong Mask()
        {
            return BitLength >= 64 ? ulong.MaxValue : (1UL << BitLength) - 1;
        }

        private long SignExtend(ulong raw)
        {
            raw &= Mask();
            if (BitLength < 64 && (raw & (1UL << (BitLength - 1))) != 0)
                raw |= ~Mask();
            return (long)raw;
        }

        /// <summary>Decodes a value transferred on its own.</summary>
        internal object Decode(byte[] data)
        {
            switch (TypeName)
            {
                case "BooleanT":
                    return Array.Exists(data, b => b != 0);
                case "UIntegerT":
                    return IOLinkCoding.ReadUnsigned(data) & Mask();
                case "IntegerT":
                    return SignExtend(IOLinkCoding.ReadUnsigned(data));
                case "Float32T":
                    if (data.Length < 4)
                        throw new ArgumentException("Float32T needs 4 octets, got " + data.Length);
                    return BitConverter.ToSingle(BitConverter.GetBytes((uint)IOLinkCoding.ReadUnsigned(new[] { data[0], data[1], data[2], data[3] })), 0);
                case "StringT":
                    int length = data.Length;
                    while (length > 0 && data[length - 1] == 0)
                        length--;
                    return TextEncoding.GetString(data, 0, length);
                default:
                    byte[] octets = new byte[FixedLength];
                    Array.Copy(data, octets, Math.Min(data.Length, octets.Length));
                    return octets;
            }
        }

        /// <summary>Encodes a value to be transferred on its own. Strings are sent as long as they are.</summary>
        internal byte[] Encode(object value)
        {
            switch (TypeName)
            {
                case "BooleanT":
                    return new byte[] { (bool)value ? (byte)0xFF : (byte)0x00 };
                case "UIntegerT":
                    return IOLinkCoding.WriteUnsigned((ulong)value, StandaloneOctets());
                case "IntegerT":
                    return IOLinkCoding.WriteUnsigned((ulong)(long)value, StandaloneOctets());
                case "Float32T":
                    return IOLinkCoding.WriteUnsigned(BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0), 4);
                case "StringT":
                    return TextEncoding.GetBytes((string)value);
                default:
                    return (byte[])((byte[])value).Clone();
            }
        }

        /// <summary>Reads the value at bitOffset of a record or process data block.</summary>
        internal object ReadFrom(byte[] block, int bitOffset)
        {
            switch (TypeName)
            {
                case "BooleanT":
                    return IOLinkCoding.ReadBits(block, bitOffset, 1) != 0;
                case "UIntegerT":
                    return IOLinkCoding.ReadBits(block, bitOffset, BitLength);
                case "IntegerT":
                    return SignExtend(IOLinkCoding.ReadBits(block, bitOffset, BitLength));
                case "Float32T":
                    return Decode(IOLinkCoding.WriteUnsigned(IOLinkCoding.ReadBits(block, bitOffset, 32), 4));
                default:
                    byte[] octets = new byte[FixedLength];
                    for (int i = 0; i < FixedLength; i++)
                        octets[i] = (byte)IOLinkCoding.ReadBits(block, bitOffset + (FixedLength - 1 - i) * 8, 8);
                    return Decode(octets);
            }
        }

        /// <summary>Writes the value at bitOffset of a record or process data block; strings are padded with zeros.</summary>
        internal void WriteTo(byte[] block, int bitOffset, object value)
        {
            switch (TypeName)
            {
                case "BooleanT":
                    IOLinkCoding.WriteBits(block, bitOffset, 1, (bool)value ? 1UL : 0UL);
                    break;
                case "UIntegerT":
                    IOLinkCoding.WriteBits(block, bitOffset, BitLength, (ulong)value);
                    break;
                case "IntegerT":
                    IOLinkCoding.WriteBits(block, bitOffset, BitLength, (ulong)(long)value);
                    break;
                case "Float32T":
                    IOLinkCoding.WriteBits(block, bitOffset, 32, IOLinkCoding.ReadUnsigned(Encode(value)));
                    break;
                default:
                    byte[] octets = new byte[FixedLength];
                    byte[] encoded = Encode(value);
                    Array.Copy(encoded, octets, Math.Min(encoded.Length, octets.Length));
                    for (int i = 0; i < FixedLength; i++)
                        IOLinkCoding.WriteBits(block, bitOffset + (FixedLength - 1 - i) * 8, 8, octets[i]);
                    break;
            }
        }

        /// <summary>The value as text: true/false, numbers in invariant culture, strings, octets as hex.</summary>
        internal string ToText(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is byte[])
                return IOLinkCoding.ToHex((byte[])value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a value of this type from text and checks that the type can hold it.</summary>
        internal bool TryParse(string text, out object value, out string error)
        {
            value = null;
            error = string.Empty;
            text = (text ?? string.Empty).Trim();
            switch (TypeName)
            {
                case "BooleanT":
                    if (text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase)) { value = true; return true; }
                    if (text == "0" || text.Equals("false", StringComparison.OrdinalIgnoreCase)) { value = false; return true; }
                    error = string.Format("'{0}' is not a boolean value (true/false).", text);
                    return false;
                case "UIntegerT":
                    ulong unsignedValue;
                    bool isHex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
                    if (!(isHex ? ulong.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unsignedValue)
                                : ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out unsignedValue)))
                    {
                        error = string.Format("'{0}' is not an unsigned integer.", text);
                        return false;
                    }
                    if ((unsignedValue & ~Mask()) != 0)
                    {
                        error = string.Format("{0} does not fit into {1} bits.", unsignedValue, BitLength);
                        return false;
                    }
                    value = unsignedValue;
                    return true;
                case "IntegerT":
                    long signedValue;
                    if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out signedValue))
                    {
                        error = string.Format("'{0}' is not an integer.", text);
                        return false;
                    }
                    if (BitLength < 64 && (signedValue < -(1L << (BitLength - 1)) || signedValue > (1L << (BitLength - 1)) - 1))
                    {
                        error = string.Format("{0} does not fit into {1} bits.", signedValue, BitLength);
                        return false;
                    }
                    value = signedValue;
                    return true;
                case "Float32T":
                    float floatValue;
                    if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
                    {
                        error = string.Format("'{0}' is not a floating point number.", text);
                        return false;
                    }
                    value = floatValue;
                    return true;
                case "StringT":
                    if (TextEncoding.GetByteCount(text) > FixedLength)
                    {
                        error = string.Format("The text is longer than {0} octets.", FixedLength);
                        return false;
                    }
                    value = text;
                    return true;
                default:
                    byte[] octets;
                    if (!IOLinkCoding.TryParseHex(text, out octets) || octets.Length > FixedLength)
                    {
                        error = string.Format("'{0}' is not a list of at most {1} hex octets.", text, FixedLength);
                        return false;
                    }
                    byte[] padded = new byte[FixedLength];
                    Array.Copy(octets, padded, octets.Length);
                    value = padded;
                    return true;
            }
        }

        internal static double ToDouble(object value)
        {
            if (value is bool)
                return (bool)value ? 1 : 0;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        internal SingleValue_t FindSingleValue(object value)
        {
            return SingleValues.Find(s => s.Parsed != null && ToText(s.Parsed) == ToText(value));
        }

        /// <summary>A value is allowed when the datatype declares no single values and no ranges, or
        /// when it is one of the single values or lies in one of the ranges.</summary>
        internal bool IsAllowed(object value, out string error)
        {
            error = string.Empty;
            if (SingleValues.Count == 0 && ValueRanges.Count == 0)
                return true;
            if (FindSingleValue(value) != null)
                return true;
            if (IsNumeric)
            {
                double number = ToDouble(value);
                foreach (ValueRange_t range in ValueRanges)
                {
                    if (range.Lower != null && range.Upper != null && number >= ToDouble(range.Lower) && number <= ToDouble(range.Upper))
                        return true;
                }
            }
            List<string> allowed = new List<string>();
            foreach (SingleValue_t single in SingleValues)
                allowed.Add(single.Value);
            foreach (ValueRange_t range in ValueRanges)
                allowed.Add(range.LowerValue + " .. " + range.UpperValue);
            error = string.Format("The value {0} is not allowed. Allowed: {1}", ToText(value), string.Join(", ", allowed));
            return false;
        }

        /// <summary>Turns the IODD text of a single value or range limit into a value of this type.</summary>
        internal object ParseDefinition(string text)
        {
            object value;
            string error;
            return TryParse(text, out value, out error) ? value : null;
        }
    }

    internal class RecordItem_t
    {
        public byte Subindex { get; set; }
        public int BitOffset { get; set; }
        public SimpleDatatype_t Datatype { get; set; }
        public TextRef_t Name { get; set; }
        public TextRef_t Description { get; set; }
    }

    internal class RecordT_t : Datatype_t
    {
        internal RecordT_t(int bitLength, bool subindexAccessSupported)
        {
            TypeName = "RecordT";
            BitLength = bitLength;
            SubindexAccessSupported = subindexAccessSupported;
            Items = new List<RecordItem_t>();
        }

        public bool SubindexAccessSupported { get; private set; }

        public List<RecordItem_t> Items { get; private set; }

        internal override string GetTypeInfo()
        {
            return string.Format("RecordT ({0} bit)", BitLength);
        }
    }

    internal class ArrayT_t : Datatype_t
    {
        internal ArrayT_t(int count, SimpleDatatype_t elementType, bool subindexAccessSupported)
        {
            TypeName = "ArrayT";
            Count = count;
            ElementType = elementType;
            SubindexAccessSupported = subindexAccessSupported;
            BitLength = count * elementType.BitLength;
        }

        public int Count { get; private set; }

        public SimpleDatatype_t ElementType { get; private set; }

        public bool SubindexAccessSupported { get; private set; }

        internal override string GetTypeInfo()
        {
            return string.Format("ArrayT ({0} x {1})", Count, ElementType.GetTypeInfo());
        }
    }
}
