// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the device description that
// IODDHandler_t builds, and the decoding of device answers into it.
using System;
using System.Collections.Generic;
using TEConcept.IOLink.IODD.Models;
using TEConcept.IOLink.IODD.Parameters;

namespace TEConcept.IOLink.IODD.Types
{
    public class DeviceVariant_t
    {
        public DeviceVariant_t()
        {
            ProductId = string.Empty;
            DeviceIcon = string.Empty;
            DeviceSymbol = string.Empty;
            Name = new TextRef_t();
            Description = new TextRef_t();
        }

        public string ProductId { get; set; }
        public string DeviceIcon { get; set; }
        public string DeviceSymbol { get; set; }
        public TextRef_t Name { get; set; }
        public TextRef_t Description { get; set; }
    }

    public class DeviceVariantCollection_t
    {
        internal DeviceVariantCollection_t()
        {
            DeviceVariants = new List<DeviceVariant_t>();
        }

        public List<DeviceVariant_t> DeviceVariants { get; private set; }
    }

    /// <summary>DeviceIdentity of the IODD; process data lengths in bits.</summary>
    public class DeviceBasicInfo_t
    {
        internal DeviceBasicInfo_t()
        {
            VendorName = string.Empty;
            VendorText = new TextRef_t();
            VendorUrl = new TextRef_t();
            DeviceName = new TextRef_t();
            DeviceFamily = new TextRef_t();
            VendorLogo = string.Empty;
            DeviceVariantCollection = new DeviceVariantCollection_t();
        }

        public ushort VendorId { get; internal set; }
        public string VendorName { get; internal set; }
        public uint DeviceId { get; internal set; }
        public TextRef_t VendorText { get; internal set; }
        public TextRef_t VendorUrl { get; internal set; }
        public TextRef_t DeviceName { get; internal set; }
        public TextRef_t DeviceFamily { get; internal set; }
        public string VendorLogo { get; internal set; }
        public bool IsduSupported { get; internal set; }
        public ushort ProcessDataInLength { get; internal set; }
        public ushort ProcessDataOutLength { get; internal set; }
        public DeviceVariantCollection_t DeviceVariantCollection { get; private set; }
    }

    /// <summary>One process data set; with a condition it is the active set only while the
    /// condition holds.</summary>
    internal class ProcessData_t
    {
        public string Id { get; internal set; }
        public Condition_t Condition { get; internal set; }
        public ProcessDataInOut_t ProcessDataIn { get; internal set; }
        public ProcessDataInOut_t ProcessDataOut { get; internal set; }
    }

    public class ProcessDataCollection_t
    {
        internal ProcessDataCollection_t()
        {
            ProcessData = new List<ProcessData_t>();
        }

        internal List<ProcessData_t> ProcessData { get; private set; }

        internal ProcessDataInOut_t GetActive(bool input)
        {
            ProcessDataInOut_t fallback = null;
            foreach (ProcessData_t set in ProcessData)
            {
                ProcessDataInOut_t block = input ? set.ProcessDataIn : set.ProcessDataOut;
                if (block == null)
                    continue;
                if (set.Condition == null)
                    fallback = fallback ?? block;
                else if (set.Condition.IsTrue())
                    return block;
            }
            return fallback;
        }

        /// <summary>Octets of the active process data in.</summary>
        public ushort GetProcessDataInLength()
        {
            ProcessDataInOut_t block = GetActive(true);
            return block == null ? (ushort)0 : (ushort)((block.BitLength + 7) / 8);
        }
    }

    public class Event_t
    {
        public ushort Code { get; internal set; }
        public EventType EventType { get; internal set; }
        public TextRef_t Name { get; internal set; }
        internal TextRef_t Description { get; set; }
    }

    public class EventCollection_t
    {
        internal EventCollection_t()
        {
            Events = new List<Event_t>();
        }

        public List<Event_t> Events { get; private set; }
    }

    internal class Menu_t
    {
        internal Menu_t()
        {
            Name = new TextRef_t();
            Items = new List<object>();
        }

        public string Id { get; internal set; }
        public TextRef_t Name { get; internal set; }

        /// <summary>VariableRef_t, RecordItemRef_t and MenuRef_t in IODD order.</summary>
        public List<object> Items { get; private set; }
    }

    internal class MenuRef_t
    {
        public Menu_t Menu { get; internal set; }
        public Condition_t Condition { get; internal set; }
    }

    /// <summary>The identification, parameter, observation and diagnosis menus of one role.</summary>
    internal class RoleMenuSet_t
    {
        public Menu_t IdentificationMenu { get; internal set; }
        public Menu_t ParameterMenu { get; internal set; }
        public Menu_t ObservationMenu { get; internal set; }
        public Menu_t DiagnosisMenu { get; internal set; }
    }

    public class UserInterface_t
    {
        internal UserInterface_t()
        {
            RoleMenuSets = new Dictionary<UserRole, RoleMenuSet_t>();
        }

        /// <summary>By Observer, Maintenance and Specialist.</summary>
        internal Dictionary<UserRole, RoleMenuSet_t> RoleMenuSets { get; private set; }

        /// <summary>The role's menus as the roots of a tree.</summary>
        public List<ITreeElement> BuildMenuRole(UserRole role)
        {
            List<ITreeElement> roots = new List<ITreeElement>();
            RoleMenuSet_t set;
            if (!RoleMenuSets.TryGetValue(role, out set))
                return roots;
            if (set.IdentificationMenu != null)
                roots.Add(new TopLevelMenuModel_t(set.IdentificationMenu, "Identification"));
            if (set.ParameterMenu != null)
                roots.Add(new TopLevelMenuModel_t(set.ParameterMenu, "Parameter"));
            if (set.ObservationMenu != null)
                roots.Add(new TopLevelMenuModel_t(set.ObservationMenu, "Observation"));
            if (set.DiagnosisMenu != null)
                roots.Add(new TopLevelMenuModel_t(set.DiagnosisMenu, "Diagnosis"));
            return roots;
        }

        /// <summary>One row per process data in block (each process data set has one).</summary>
        public List<ITreeElement> BuildProcessDataInModels(ProcessDataCollection_t processDataCollection)
        {
            List<ITreeElement> roots = new List<ITreeElement>();
            foreach (ProcessData_t set in processDataCollection.ProcessData)
            {
                if (set.ProcessDataIn != null)
                    roots.Add(new ProcessDataModel_t(set.ProcessDataIn, Access.ro));
            }
            return roots;
        }

        public List<ITreeElement> BuildProcessDataOutModels(ProcessDataCollection_t processDataCollection)
        {
            List<ITreeElement> roots = new List<ITreeElement>();
            foreach (ProcessData_t set in processDataCollection.ProcessData)
            {
                if (set.ProcessDataOut != null)
                    roots.Add(new ProcessDataModel_t(set.ProcessDataOut, Access.rw));
            }
            return roots;
        }
    }

    /// <summary>What an IODD describes. ExternalTextCollection is the text collection of the
    /// description parsed last.</summary>
    public class IOLinkDeviceDescriptionBase_t
    {
        private static ExternalTextCollection_t externalTextCollection = new ExternalTextCollection_t();

        public IOLinkDeviceDescriptionBase_t()
        {
            DeviceBasicInfo = new DeviceBasicInfo_t();
            UserInterface = new UserInterface_t();
            ProcessDataCollection = new ProcessDataCollection_t();
            EventCollection = new EventCollection_t();
            Variables = new List<Variable_t>();
            Texts = new ExternalTextCollection_t();
        }

        public static ExternalTextCollection_t ExternalTextCollection
        {
            get { return externalTextCollection; }
            internal set { externalTextCollection = value; }
        }

        public DeviceBasicInfo_t DeviceBasicInfo { get; private set; }
        public UserInterface_t UserInterface { get; private set; }
        public ProcessDataCollection_t ProcessDataCollection { get; private set; }
        public EventCollection_t EventCollection { get; private set; }
        internal List<Variable_t> Variables { get; private set; }

        /// <summary>This description's own texts.</summary>
        internal ExternalTextCollection_t Texts { get; set; }
    }

    /// <summary>A parsed description with the device's values: answers of the device are decoded
    /// into it (SetIsduAnswer, SetProcessDataInData) and values to write are encoded from it
    /// (the models' GetRawValue, GetProcessDataOut).</summary>
    public class IOLinkDeviceDescription_t : IOLinkDeviceDescriptionBase_t
    {
        private readonly List<Variable_t> menuConditionVariables = new List<Variable_t>();
        private readonly List<Variable_t> processDataConditionVariables = new List<Variable_t>();

        /// <summary>A variable that a menu condition refers to changed its value.</summary>
        public event EventHandler ConditionalVariableChanged;

        /// <summary>A variable that a process data condition refers to changed its value.</summary>
        public event EventHandler ProcessDataConditionChanged;

        /// <summary>Called by the parser once everything is read.</summary>
        internal void Connect()
        {
            foreach (Variable_t variable in Variables)
                variable.Changed = OnValueChanged;
            foreach (ProcessData_t set in ProcessDataCollection.ProcessData)
            {
                if (set.Condition != null && set.Condition.Variable != null && !processDataConditionVariables.Contains(set.Condition.Variable))
                    processDataConditionVariables.Add(set.Condition.Variable);
            }
        }

        internal void AddMenuCondition(Variable_t variable)
        {
            if (variable != null && !menuConditionVariables.Contains(variable))
                menuConditionVariables.Add(variable);
        }

        private void OnValueChanged(ValueContainer_t container)
        {
            Variable_t variable = container as Variable_t;
            if (variable == null)
                return;
            if (menuConditionVariables.Contains(variable) && ConditionalVariableChanged != null)
                ConditionalVariableChanged(this, EventArgs.Empty);
            if (processDataConditionVariables.Contains(variable) && ProcessDataConditionChanged != null)
                ProcessDataConditionChanged(this, EventArgs.Empty);
        }

        internal Variable_t GetVariable(ushort index)
        {
            return Variables.Find(v => v.Index == index);
        }

        public Event_t GetEvent(ushort code)
        {
            return EventCollection.Events.Find(e => e.Code == code);
        }

        /// <summary>Takes the device's answer to a read of index/subindex (subindex 0: the whole
        /// variable). An error answer marks the values critical and keeps them. Returns false when
        /// the description has no such index or subindex.</summary>
        public bool SetIsduAnswer(ushort index, ushort subindex, IsduResponse response, byte[] data, byte errorCode, byte additionalCode)
        {
            Variable_t variable = GetVariable(index);
            if (variable == null)
                return false;
            DataValue_t item = null;
            if (subindex != 0)
            {
                item = variable.IsComplex ? variable.Find((byte)subindex) : null;
                if (item == null)
                    return false;
            }
            if (response != IsduResponse.OK || data == null)
            {
                if (item != null)
                    item.State = ValueState.critical;
                else
                    variable.Values.ForEach(v => v.State = ValueState.critical);
                return true;
            }
            try
            {
                if (item != null)
                {
                    item.SetFromDevice(item.Datatype.Decode(data));
                    variable.OnChanged();
                }
                else
                {
                    variable.Decode(data);
                }
            }
            catch (ArgumentException)
            {
                if (item != null)
                    item.State = ValueState.critical;
                else
                    variable.Values.ForEach(v => v.State = ValueState.critical);
            }
            return true;
        }

        /// <summary>Takes the process data in octets the device sent (into the active set).</summary>
        public void SetProcessDataInData(byte[] data)
        {
            ProcessDataInOut_t block = ProcessDataCollection.GetActive(true);
            if (block != null && data != null)
                block.Decode(data);
        }

        /// <summary>The process data out octets of the active set.</summary>
        public byte[] GetProcessDataOut()
        {
            ProcessDataInOut_t block = ProcessDataCollection.GetActive(false);
            return block == null ? new byte[0] : block.Encode();
        }
    }
}
