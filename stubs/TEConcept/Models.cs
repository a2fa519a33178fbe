// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the models that 017's trees show.
using System;
using System.Collections.Generic;
using System.Globalization;
using TEConcept.IOLink.IODD.Datatypes;
using TEConcept.IOLink.IODD.Parameters;
using TEConcept.IOLink.IODD.Types;

namespace TEConcept.IOLink.IODD.Models
{
    public interface ITreeElement
    {
        bool CanExpand();
        List<ITreeElement> Childs();
    }

    public interface IDisplayFormat
    {
        string GetUnit();
    }

    public abstract class AbstractModelBase_t : ITreeElement
    {
        public abstract string GetName();

        public virtual bool CanExpand()
        {
            return false;
        }

        public virtual List<ITreeElement> Childs()
        {
            return new List<ITreeElement>();
        }

        public override string ToString()
        {
            return GetName();
        }
    }

    /// <summary>A menu: its variables, record items, buttons and sub menus in IODD order. A sub menu
    /// whose condition is false is left out.</summary>
    public class MenuModel_t : AbstractModelBase_t
    {
        private readonly Menu_t menu;
        private List<KeyValuePair<ITreeElement, Condition_t>> children;

        internal MenuModel_t(Menu_t menu)
        {
            this.menu = menu;
        }

        public override string GetName()
        {
            return menu.Name.Value;
        }

        public override bool CanExpand()
        {
            return Childs().Count > 0;
        }

        public override List<ITreeElement> Childs()
        {
            if (children == null)
            {
                children = new List<KeyValuePair<ITreeElement, Condition_t>>();
                foreach (object item in menu.Items)
                {
                    if (item is VariableRef_t)
                    {
                        VariableRef_t reference = (VariableRef_t)item;
                        if (reference.Buttons.Count > 0)
                        {
                            foreach (Button_t button in reference.Buttons)
                                children.Add(new KeyValuePair<ITreeElement, Condition_t>(new ButtonModel_t(reference.Variable, button), null));
                        }
                        else
                        {
                            children.Add(new KeyValuePair<ITreeElement, Condition_t>(new VariableModel_t(reference), null));
                        }
                    }
                    else if (item is RecordItemRef_t)
                    {
                        RecordItemRef_t reference = (RecordItemRef_t)item;
                        DataValue_t value = reference.Variable.Find(reference.Subindex);
                        if (value != null)
                            children.Add(new KeyValuePair<ITreeElement, Condition_t>(new RecordItemModel_t(reference.Variable, value, reference.Format,
                                reference.AccessRightRestriction ?? reference.Variable.AccessRights), null));
                    }
                    else if (item is MenuRef_t)
                    {
                        MenuRef_t reference = (MenuRef_t)item;
                        children.Add(new KeyValuePair<ITreeElement, Condition_t>(new MenuModel_t(reference.Menu), reference.Condition));
                    }
                }
            }
            List<ITreeElement> shown = new List<ITreeElement>();
            foreach (KeyValuePair<ITreeElement, Condition_t> child in children)
            {
                if (child.Value == null || child.Value.IsTrue())
                    shown.Add(child.Key);
            }
            return shown;
        }
    }

    /// <summary>One of the menus of a role, named by its kind: Identification, Parameter,
    /// Observation or Diagnosis.</summary>
    public class TopLevelMenuModel_t : MenuModel_t
    {
        private readonly string kind;

        internal TopLevelMenuModel_t(Menu_t menu, string kind) : base(menu)
        {
            this.kind = kind;
        }

        public override string GetName()
        {
            return kind;
        }
    }

    /// <summary>A button of a menu: writing ButtonValue to the variable (e.g. a system command).</summary>
    public class ButtonModel_t : AbstractModelBase_t
    {
        private readonly Variable_t variable;
        private readonly Button_t button;

        internal ButtonModel_t(Variable_t variable, Button_t button)
        {
            this.variable = variable;
            this.button = button;
        }

        public ushort Index
        {
            get { return variable.Index; }
        }

        public byte Subindex
        {
            get { return 0; }
        }

        internal string ButtonValue
        {
            get { return button.ButtonValue; }
        }

        public override string GetName()
        {
            if (button.Description != null && !string.IsNullOrEmpty(button.Description.Value))
                return button.Description.Value;
            DataValue_t value = variable.Values[0];
            SingleValue_t single = value.Datatype.FindSingleValue(value.Datatype.ParseDefinition(button.ButtonValue));
            return single != null ? single.Name.Value : "Button " + button.ButtonValue;
        }
    }

    /// <summary>A value shown in a tree: a whole variable or process data block, or one record item
    /// or array element of it.</summary>
    public abstract class AbstractParameterBase_t : AbstractModelBase_t, IDisplayFormat
    {
        private readonly Access access;
        private List<ITreeElement> children;

        internal AbstractParameterBase_t(ValueContainer_t container, DataValue_t item, DisplayFormat_t format, Access access)
        {
            Container = container;
            Item = item;
            Format = format ?? new DisplayFormat_t();
            this.access = access;
        }

        internal ValueContainer_t Container { get; private set; }

        /// <summary>The value shown; null for a whole record or array.</summary>
        internal DataValue_t Item { get; private set; }

        internal DisplayFormat_t Format { get; private set; }

        public virtual string GetTypeInfo()
        {
            return Item != null ? Item.Datatype.GetTypeInfo() : Container.Datatype.GetTypeInfo();
        }

        public Access GetAccessRights()
        {
            return access;
        }

        public override bool CanExpand()
        {
            return Item == null;
        }

        public override List<ITreeElement> Childs()
        {
            if (Item != null)
                return new List<ITreeElement>();
            if (children == null)
            {
                children = new List<ITreeElement>();
                foreach (DataValue_t value in Container.Values)
                    children.Add(CreateChild(value));
            }
            return children;
        }

        internal virtual ITreeElement CreateChild(DataValue_t value)
        {
            return null;
        }

        public ValueState GetValueState()
        {
            if (Item != null)
                return Item.State;
            ValueState state = ValueState.normal;
            foreach (DataValue_t value in Container.Values)
            {
                if (value.State == ValueState.critical)
                    return ValueState.critical;
                if (value.State == ValueState.warning)
                    state = ValueState.warning;
                else if (value.State == ValueState.notApplicable && state == ValueState.normal)
                    state = ValueState.notApplicable;
            }
            return state;
        }

        public string GetValue()
        {
            if (Item == null)
                return IOLinkCoding.ToHex(Container.Encode());
            return Item.Datatype.ToText(Item.Value);
        }

        public string GetFormattedValue()
        {
            if (Item == null)
                return GetValue();
            SingleValue_t single = Item.Datatype.FindSingleValue(Item.Value);
            if (single != null && !string.IsNullOrEmpty(single.Name.Value))
                return single.Name.Value;
            return FormatNumber(Item.Value);
        }

        /// <summary>The octets to write: the whole variable, or this one record item or array element.</summary>
        public byte[] GetRawValue()
        {
            if (Item == null || !Container.IsComplex)
                return Container.Encode();
            return Item.Datatype.Encode(Item.Value);
        }

        public string GetUnit()
        {
            return Format.Unit ?? string.Empty;
        }

        public bool TrySetValue(string value, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (access == Access.ro)
            {
                errorMessage = string.Format("{0} is read only.", GetName());
                return false;
            }
            if (Item == null)
            {
                byte[] octets;
                int length = (Container.Encode().Length);
                if (!IOLinkCoding.TryParseHex(value, out octets) || octets.Length > length)
                {
                    errorMessage = string.Format("'{0}' is not a list of at most {1} hex octets.", value, length);
                    return false;
                }
                List<object> oldValues = Container.Values.ConvertAll(v => v.Value);
                List<ValueState> oldStates = Container.Values.ConvertAll(v => v.State);
                Container.Decode(octets);
                foreach (DataValue_t item in Container.Values)
                {
                    if (!item.Datatype.IsAllowed(item.Value, out errorMessage))
                    {
                        for (int i = 0; i < Container.Values.Count; i++)
                        {
                            Container.Values[i].Value = oldValues[i];
                            Container.Values[i].State = oldStates[i];
                        }
                        Container.OnChanged();
                        errorMessage = item.Name.Value + ": " + errorMessage;
                        return false;
                    }
                }
                foreach (DataValue_t item in Container.Values)
                    item.State = ValueState.warning;
                return true;
            }
            object parsed;
            if (!Item.Datatype.TryParse(value, out parsed, out errorMessage))
                return false;
            if (!Item.Datatype.IsAllowed(parsed, out errorMessage))
                return false;
            Item.Value = parsed;
            Item.State = ValueState.warning;
            Container.OnChanged();
            return true;
        }

        public bool TrySetFormattedValue(string value, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (Item == null)
                return TrySetValue(value, out errorMessage);
            string text = (value ?? string.Empty).Trim();
            foreach (SingleValue_t single in Item.Datatype.SingleValues)
            {
                if (string.Equals(single.Name.Value, text, StringComparison.OrdinalIgnoreCase))
                    return TrySetValue(single.Value, out errorMessage);
            }
            SimpleDatatype_t datatype = Item.Datatype;
            if (!datatype.IsNumeric || text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return TrySetValue(text, out errorMessage);
            double shown;
            if (Format.DisplayFormat.StartsWith("Bin") && datatype.TypeName != "Float32T")
            {
                try
                {
                    return TrySetValue(Convert.ToUInt64(text, 2).ToString(CultureInfo.InvariantCulture), out errorMessage);
                }
                catch (Exception)
                {
                    errorMessage = string.Format("'{0}' is not a binary number.", text);
                    return false;
                }
            }
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out shown))
            {
                errorMessage = string.Format("'{0}' is not a number.", text);
                return false;
            }
            double raw = (shown - Format.Offset) / (Format.Gradient == 0 ? 1 : Format.Gradient);
            if (datatype.TypeName == "Float32T")
                return TrySetValue(((float)raw).ToString("R", CultureInfo.InvariantCulture), out errorMessage);
            return TrySetValue(Math.Round(raw).ToString("0", CultureInfo.InvariantCulture), out errorMessage);
        }

        public List<SingleValueModel_t> GetSingleValues()
        {
            return SingleValues(false);
        }

        public List<SingleValueModel_t> GetFormattedSingleValues()
        {
            return SingleValues(true);
        }

        private List<SingleValueModel_t> SingleValues(bool formatted)
        {
            List<SingleValueModel_t> list = new List<SingleValueModel_t>();
            if (Item != null)
            {
                foreach (SingleValue_t single in Item.Datatype.SingleValues)
                    list.Add(new SingleValueModel_t(single.Value, single.Name.Value, formatted));
            }
            return list;
        }

        public List<ValueRangeModel_t> GetValueRanges()
        {
            List<ValueRangeModel_t> list = new List<ValueRangeModel_t>();
            if (Item != null)
            {
                foreach (ValueRange_t range in Item.Datatype.ValueRanges)
                    list.Add(new ValueRangeModel_t(range.LowerValue, range.UpperValue, range.Name.Value, string.Empty));
            }
            return list;
        }

        public List<ValueRangeModel_t> GetFormattedValueRanges()
        {
            List<ValueRangeModel_t> list = new List<ValueRangeModel_t>();
            if (Item != null)
            {
                foreach (ValueRange_t range in Item.Datatype.ValueRanges)
                {
                    if (range.Lower == null || range.Upper == null)
                        continue;
                    list.Add(new ValueRangeModel_t(FormatNumber(range.Lower), FormatNumber(range.Upper), range.Name.Value, GetUnit()));
                }
            }
            return list;
        }

        /// <summary>value * gradient + offset in the display format; other types as their text.</summary>
        private string FormatNumber(object value)
        {
            SimpleDatatype_t datatype = Item.Datatype;
            if (!datatype.IsNumeric)
                return datatype.ToText(value);
            string format = Format.DisplayFormat ?? "Dec";
            bool isInteger = datatype.TypeName != "Float32T";
            if (isInteger && format.StartsWith("Hex"))
                return "0x" + (value is long ? (ulong)(long)value : (ulong)value).ToString("X", CultureInfo.InvariantCulture);
            if (isInteger && format.StartsWith("Bin"))
                return Convert.ToString(value is long ? (long)value : (long)(ulong)value, 2);
            double shown = SimpleDatatype_t.ToDouble(value) * Format.Gradient + Format.Offset;
            int decimals;
            int dot = format.IndexOf('.');
            if (dot >= 0 && int.TryParse(format.Substring(dot + 1), out decimals))
                return shown.ToString("F" + decimals, CultureInfo.InvariantCulture);
            if (isInteger && Format.Gradient == 1 && Format.Offset == 0)
                return datatype.ToText(value);
            return shown.ToString("0.#######", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A variable as a menu refers to it; a record or array has its items as children.</summary>
    public class VariableModel_t : AbstractParameterBase_t
    {
        internal VariableModel_t(VariableRef_t reference)
            : base(reference.Variable, reference.Variable.IsComplex ? null : reference.Variable.Values[0], reference.Format,
                   reference.AccessRightRestriction ?? reference.Variable.AccessRights)
        {
            VariableRef = reference;
        }

        public VariableRef_t VariableRef { get; private set; }

        public ushort Index
        {
            get { return VariableRef.Variable.Index; }
        }

        public byte Subindex
        {
            get { return 0; }
        }

        public override string GetName()
        {
            return VariableRef.Variable.Name.Value;
        }

        public override string GetTypeInfo()
        {
            return VariableRef.Variable.Datatype.GetTypeInfo();
        }

        internal override ITreeElement CreateChild(DataValue_t value)
        {
            if (VariableRef.Variable.Datatype is RecordT_t)
                return new RecordItemModel_t(VariableRef.Variable, value, null, GetAccessRights());
            return new ArrayItemModel_t(VariableRef.Variable, value, null, GetAccessRights());
        }
    }

    /// <summary>One item (subindex) of a record or array variable.</summary>
    public abstract class ItemModelBase_t : AbstractParameterBase_t
    {
        protected readonly Variable_t variable;

        internal ItemModelBase_t(Variable_t variable, DataValue_t item, DisplayFormat_t format, Access access)
            : base(variable, item, format, access)
        {
            this.variable = variable;
        }

        public ushort Index
        {
            get { return variable.Index; }
        }

        public byte Subindex
        {
            get { return Item.Subindex; }
        }
    }

    public class RecordItemModel_t : ItemModelBase_t
    {
        internal RecordItemModel_t(Variable_t variable, DataValue_t item, DisplayFormat_t format, Access access)
            : base(variable, item, format, access)
        {
        }

        public override string GetName()
        {
            return Item.Name.Value;
        }
    }

    public class ArrayItemModel_t : ItemModelBase_t
    {
        internal ArrayItemModel_t(Variable_t variable, DataValue_t item, DisplayFormat_t format, Access access)
            : base(variable, item, format, access)
        {
        }

        public override string GetName()
        {
            return string.Format("{0} [{1}]", variable.Name.Value, Item.Subindex);
        }
    }

    /// <summary>A process data in or out block; a record or array has its items as children.</summary>
    public class ProcessDataModel_t : AbstractParameterBase_t
    {
        internal ProcessDataModel_t(ProcessDataInOut_t processData, Access access)
            : base(processData, processData.IsComplex ? null : processData.Values[0], null, access)
        {
            ProcessDataInOut = processData;
        }

        public ProcessDataInOut_t ProcessDataInOut { get; private set; }

        public override string GetName()
        {
            return ProcessDataInOut.Name.Value;
        }

        public override string GetTypeInfo()
        {
            return ProcessDataInOut.Datatype.GetTypeInfo();
        }

        internal override ITreeElement CreateChild(DataValue_t value)
        {
            if (ProcessDataInOut.Datatype is RecordT_t)
                return new ProcessRecordItemDataModel_t(ProcessDataInOut, value, GetAccessRights());
            return new ProcessArrayItemDataModel_t(ProcessDataInOut, value, GetAccessRights());
        }
    }

    public class ProcessRecordItemDataModel_t : AbstractParameterBase_t
    {
        internal ProcessRecordItemDataModel_t(ProcessDataInOut_t processData, DataValue_t item, Access access)
            : base(processData, item, null, access)
        {
        }

        public override string GetName()
        {
            return Item.Name.Value;
        }
    }

    public class ProcessArrayItemDataModel_t : AbstractParameterBase_t
    {
        internal ProcessArrayItemDataModel_t(ProcessDataInOut_t processData, DataValue_t item, Access access)
            : base(processData, item, null, access)
        {
        }

        public override string GetName()
        {
            return string.Format("{0} [{1}]", Container.Name.Value, Item.Subindex);
        }
    }

    /// <summary>A single value offered in an editor: its value, or (formatted) its name.</summary>
    public class SingleValueModel_t
    {
        private readonly bool formatted;

        internal SingleValueModel_t(string value, string name, bool formatted)
        {
            Value = value;
            Name = name;
            this.formatted = formatted;
        }

        internal string Value { get; private set; }
        internal string Name { get; private set; }

        public override string ToString()
        {
            return formatted && !string.IsNullOrEmpty(Name) ? Name : Value;
        }
    }

    public class ValueRangeModel_t
    {
        internal ValueRangeModel_t(string lowerValue, string upperValue, string name, string unit)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
            Name = name ?? string.Empty;
            Unit = unit ?? string.Empty;
        }

        internal string LowerValue { get; private set; }
        internal string UpperValue { get; private set; }
        internal string Name { get; private set; }
        internal string Unit { get; private set; }

        public override string ToString()
        {
            string text = LowerValue + " .. " + UpperValue;
            if (Unit.Length > 0)
                text += " " + Unit;
            if (Name.Length > 0)
                text += " (" + Name + ")";
            return text;
        }
    }

    /// <summary>A row of the event list.</summary>
    public class EventModel_t
    {
        public EventModel_t(string time, string code, string mode, string type, string source, string device, string name)
        {
            Time = time;
            Code = code;
            Mode = mode;
            Type = type;
            Source = source;
            Device = device;
            Name = name;
        }

        public string Time { get; private set; }
        public string Code { get; private set; }
        public string Mode { get; private set; }
        public string Type { get; private set; }
        public string Source { get; private set; }
        internal string Device { get; private set; }
        public string Name { get; private set; }
    }
}
