// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: variables and process data with their
// values, and the references the menus make to them.
using System;
using System.Collections.Generic;
using TEConcept.IOLink.IODD.Datatypes;
using TEConcept.IOLink.IODD.Types;

namespace TEConcept.IOLink.IODD.Parameters
{
    /// <summary>One value: a simple variable, one record item or one array element.</summary>
    internal class DataValue_t
    {
        internal DataValue_t(ValueContainer_t container, byte subindex, int bitOffset, SimpleDatatype_t datatype, TextRef_t name)
        {
            Container = container;
            Subindex = subindex;
            BitOffset = bitOffset;
            Datatype = datatype;
            Name = name ?? new TextRef_t();
            Value = datatype.DefaultValue();
            State = ValueState.notApplicable;
        }

        internal ValueContainer_t Container { get; private set; }
        public byte Subindex { get; private set; }
        public int BitOffset { get; private set; }
        public SimpleDatatype_t Datatype { get; private set; }
        public TextRef_t Name { get; private set; }
        public object Value { get; internal set; }
        public ValueState State { get; internal set; }

        /// <summary>Takes a value the device sent: normal when allowed, critical when not.</summary>
        internal void SetFromDevice(object value)
        {
            string error;
            Value = value;
            State = Datatype.IsAllowed(value, out error) ? ValueState.normal : ValueState.critical;
        }
    }

    /// <summary>A variable or a process data block: its datatype and its values.</summary>
    public abstract class ValueContainer_t
    {
        internal string Id { get; set; }
        public Datatype_t Datatype { get; internal set; }
        internal TextRef_t Name { get; set; }
        internal Access AccessRights { get; set; }
        internal List<DataValue_t> Values { get; private set; }

        /// <summary>Raised after a value changed (read from the device or set by the user).</summary>
        internal Action<ValueContainer_t> Changed;

        /// <summary>Process data: a simple value is a bit field of the block, not a value on its own.</summary>
        internal abstract bool Packed { get; }

        /// <summary>Bits of the block for records, arrays and process data.</summary>
        internal abstract int BlockBits { get; }

        internal bool IsComplex
        {
            get { return !(Datatype is SimpleDatatype_t); }
        }

        internal void CreateValues()
        {
            Values = new List<DataValue_t>();
            if (Datatype is RecordT_t)
            {
                foreach (RecordItem_t item in ((RecordT_t)Datatype).Items)
                    Values.Add(new DataValue_t(this, item.Subindex, item.BitOffset, item.Datatype, item.Name));
            }
            else if (Datatype is ArrayT_t)
            {
                ArrayT_t array = (ArrayT_t)Datatype;
                for (int i = 1; i <= array.Count; i++)
                    Values.Add(new DataValue_t(this, (byte)i, (array.Count - i) * array.ElementType.BitLength, array.ElementType, null));
            }
            else
            {
                Values.Add(new DataValue_t(this, 0, 0, (SimpleDatatype_t)Datatype, Name));
            }
        }

        internal DataValue_t Find(byte subindex)
        {
            return Values.Find(v => v.Subindex == subindex);
        }

        /// <summary>All values as the device transfers them (whole index, or the process data block).</summary>
        internal byte[] Encode()
        {
            if (!IsComplex && !Packed)
                return Values[0].Datatype.Encode(Values[0].Value);
            byte[] block = new byte[(BlockBits + 7) / 8];
            foreach (DataValue_t value in Values)
                value.Datatype.WriteTo(block, value.BitOffset, value.Value);
            return block;
        }

        /// <summary>Reads all values from the octets the device sent. A short record is taken as
        /// cut off at its end.</summary>
        internal void Decode(byte[] data)
        {
            if (!IsComplex && !Packed)
            {
                Values[0].SetFromDevice(Values[0].Datatype.Decode(data));
            }
            else
            {
                byte[] block = new byte[(BlockBits + 7) / 8];
                Array.Copy(data, block, Math.Min(data.Length, block.Length));
                foreach (DataValue_t value in Values)
                    value.SetFromDevice(value.Datatype.ReadFrom(block, value.BitOffset));
            }
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this);
        }
    }

    public class Variable_t : ValueContainer_t
    {
        internal ushort Index { get; set; }
        internal TextRef_t Description { get; set; }
        internal string DefaultValue { get; set; }

        internal override bool Packed
        {
            get { return false; }
        }

        internal override int BlockBits
        {
            get { return Datatype.BitLength; }
        }
    }

    public class ProcessDataInOut_t : ValueContainer_t
    {
        internal ushort BitLength { get; set; }

        internal override bool Packed
        {
            get { return true; }
        }

        internal override int BlockBits
        {
            get { return BitLength; }
        }
    }

    /// <summary>How a menu shows a value: value * Gradient + Offset in DisplayFormat (Dec, Dec.n,
    /// Hex, Bin), with the unit of UnitCode.</summary>
    internal class DisplayFormat_t
    {
        public DisplayFormat_t()
        {
            Gradient = 1;
            Offset = 0;
            DisplayFormat = "Dec";
            Unit = string.Empty;
        }

        public double Gradient { get; internal set; }
        public double Offset { get; internal set; }
        public int UnitCode { get; internal set; }
        public string Unit { get; internal set; }
        public string DisplayFormat { get; internal set; }
    }

    internal class Button_t
    {
        public string ButtonValue { get; internal set; }
        public TextRef_t Description { get; internal set; }
    }

    /// <summary>A menu entry that shows a variable, or buttons that write values to it.</summary>
    public class VariableRef_t
    {
        internal VariableRef_t()
        {
            Format = new DisplayFormat_t();
            Buttons = new List<Button_t>();
        }

        public Variable_t Variable { get; internal set; }
        internal DisplayFormat_t Format { get; set; }
        internal Access? AccessRightRestriction { get; set; }
        internal List<Button_t> Buttons { get; private set; }
    }

    /// <summary>A menu entry that shows one item of a record variable.</summary>
    internal class RecordItemRef_t
    {
        internal RecordItemRef_t()
        {
            Format = new DisplayFormat_t();
        }

        public Variable_t Variable { get; internal set; }
        public byte Subindex { get; internal set; }
        public DisplayFormat_t Format { get; internal set; }
        public Access? AccessRightRestriction { get; internal set; }
    }

    /// <summary>A condition on a variable's value (of a menu reference or of a process data set).</summary>
    internal class Condition_t
    {
        public Variable_t Variable { get; internal set; }
        public byte Subindex { get; internal set; }
        public string Value { get; internal set; }

        internal bool IsTrue()
        {
            if (Variable == null)
                return true;
            DataValue_t value = Variable.Find(Subindex) ?? Variable.Values[0];
            object expected = value.Datatype.ParseDefinition(Value);
            return expected != null && value.Datatype.ToText(expected) == value.Datatype.ToText(value.Value);
        }
    }
}
