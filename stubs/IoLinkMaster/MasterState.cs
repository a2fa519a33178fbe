// Stand-in for an IO-Link master device: what the master holds (identification, the 8 port
// configurations, the made-up device EXD-100 on port 1 and its parameters), in memory only.
namespace IoLinkMaster
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json.Linq;

    public class PortState
    {
        public string Mode;
        public string ValidationAndBackup = "NO_DEVICE_CHECK";
        public string IqConfiguration;
        public string DeviceAlias;
        public int VendorId;
        public int DeviceId;
    }

    /// <summary>
    /// One item of a record or array parameter: where it lies in the parameter's bits.
    /// </summary>
    public class SubItem
    {
        public int Subindex;
        public int BitOffset;
        public int BitLength;
        public bool IsBoolean;
    }

    public class Parameter
    {
        public int Index;
        public bool Readable = true;
        public bool Writable = true;
        public bool IsString;
        // exact byte length of a number/record/array, the longest length of a string
        public int Length;
        public bool Signed;
        public long Min = long.MinValue;
        public long Max = long.MaxValue;
        public byte[] Default;
        public byte[] Value;
        public List<SubItem> Items = new List<SubItem>();
    }

    /// <summary>
    /// Thrown for a request the master refuses; Status is the HTTP status, Code the error code of
    /// the JSON error body.
    /// </summary>
    public class MasterException : Exception
    {
        public int Status;
        public int Code;

        public MasterException(int status, int code, string message) : base(message)
        {
            Status = status;
            Code = code;
        }
    }

    public class MasterState
    {
        public const int DevicePort = 1;
        static readonly string[] Modes = { "DEACTIVATED", "IOLINK_MANUAL", "IOLINK_AUTOSTART", "DIGITAL_INPUT", "DIGITAL_OUTPUT" };
        static readonly string[] IqConfigurations = { "DIGITAL_INPUT", "DIGITAL_OUTPUT", "NOT_SUPPORTED" };

        readonly object sync = new object();

        // master identification; the three tags can be written
        string applicationSpecificTag = "***";
        string locationTag = "***";
        string functionTag = "***";

        readonly PortState[] ports = new PortState[8];
        readonly Dictionary<int, Parameter> parameters = new Dictionary<int, Parameter>();

        public MasterState()
        {
            for (int i = 0; i < ports.Length; i++)
            {
                ports[i] = new PortState
                {
                    Mode = "DIGITAL_INPUT",
                    IqConfiguration = "DIGITAL_INPUT",
                    DeviceAlias = "Master1Port" + (i + 1),
                };
            }
            ports[DevicePort - 1].Mode = "IOLINK_AUTOSTART";
            ports[DevicePort - 1].VendorId = 1999;
            ports[DevicePort - 1].DeviceId = 4711;

            // the made-up device EXD-100 (values big-endian, as the device sends them)
            Add(new Parameter { Index = 2, Readable = false, Length = 1, Min = 130, Max = 130, Default = new byte[] { 0 } });
            AddString(16, 64, "ExampleVendor", false);
            AddString(18, 64, "Example Distance Sensor", false);
            AddString(19, 64, "EXD-100", false);
            AddString(21, 16, "SN000123", false);
            AddString(23, 64, "1.0.0", false);
            AddString(24, 32, "***", true);
            // process data in (V_ProcessDataInput): distance 500 in bits 2..15, switch 1 (bit 0) on, switch 2 (bit 1) off
            Parameter processDataIn = new Parameter { Index = 40, Writable = false, Length = 2, Default = new byte[] { 0x07, 0xD1 } };
            processDataIn.Items.Add(new SubItem { Subindex = 1, BitOffset = 2, BitLength = 14 });
            processDataIn.Items.Add(new SubItem { Subindex = 2, BitOffset = 0, BitLength = 1, IsBoolean = true });
            processDataIn.Items.Add(new SubItem { Subindex = 3, BitOffset = 1, BitLength = 1, IsBoolean = true });
            Add(processDataIn);
            Add(new Parameter { Index = 64, Length = 2, Min = 0, Max = 1000, Default = new byte[] { 1, 244 } });
            Add(new Parameter { Index = 65, Length = 1, Min = 0, Max = 2, Default = new byte[] { 2 } });
            Add(new Parameter { Index = 66, Length = 2, Signed = true, Min = -100, Max = 100, Default = new byte[] { 0, 0 } });
            Add(new Parameter { Index = 67, Length = 4, Default = new byte[] { 63, 128, 0, 0 } });
            Parameter configuration = new Parameter { Index = 68, Length = 2, Default = new byte[] { 128, 5 } };
            configuration.Items.Add(new SubItem { Subindex = 1, BitOffset = 15, BitLength = 1, IsBoolean = true });
            configuration.Items.Add(new SubItem { Subindex = 2, BitOffset = 0, BitLength = 8 });
            Add(configuration);
            Parameter thresholds = new Parameter { Index = 69, Length = 4, Default = new byte[] { 10, 20, 30, 40 } };
            for (int i = 1; i <= 4; i++)
                thresholds.Items.Add(new SubItem { Subindex = i, BitOffset = (4 - i) * 8, BitLength = 8 });
            Add(thresholds);
        }

        void Add(Parameter parameter)
        {
            parameter.Value = (byte[])parameter.Default.Clone();
            parameters[parameter.Index] = parameter;
        }

        void AddString(int index, int length, string text, bool writable)
        {
            Add(new Parameter { Index = index, IsString = true, Length = length, Writable = writable, Default = Encoding.ASCII.GetBytes(text) });
        }

        string ParameterText(int index)
        {
            return Encoding.ASCII.GetString(parameters[index].Value).TrimEnd('\0');
        }

        #region master

        public JObject GetMasterIdentification()
        {
            lock (sync)
            {
                return new JObject
                {
                    ["vendorName"] = "ExampleVendor",
                    ["vendorId"] = 1999,
                    ["masterId"] = 42,
                    ["masterType"] = "Master_acc_to_spec",
                    ["serialNumber"] = "EXM000001",
                    ["orderCode"] = "EXM-800",
                    ["productId"] = "EXM-800",
                    ["productName"] = "Example IO-Link Master 8 Ports",
                    ["hardwareRevision"] = "1.0",
                    ["firmwareRevision"] = "1.0.0",
                    ["softwareRevision"] = "1.0.0",
                    ["vendorUrl"] = "http://www.example.com",
                    ["website"] = "http://www.example.com",
                    ["applicationSpecificTag"] = applicationSpecificTag,
                    ["locationTag"] = locationTag,
                    ["functionTag"] = functionTag,
                };
            }
        }

        public void SetMasterIdentification(JObject body)
        {
            lock (sync)
            {
                applicationSpecificTag = TextField(body, "applicationSpecificTag", applicationSpecificTag, 32);
                locationTag = TextField(body, "locationTag", locationTag, 32);
                functionTag = TextField(body, "functionTag", functionTag, 32);
            }
        }

        static string TextField(JObject body, string name, string current, int maxLength)
        {
            JToken token = body[name];
            if (token == null)
                return current;
            if (token.Type != JTokenType.String || ((string)token).Length > maxLength)
                throw new MasterException(400, 100, name + " must be a string of at most " + maxLength + " characters");
            return (string)token;
        }

        #endregion

        #region ports

        PortState Port(int port)
        {
            if (port < 1 || port > ports.Length)
                throw new MasterException(404, 101, "Port not available");
            return ports[port - 1];
        }

        static bool IsIoLink(PortState port)
        {
            return port.Mode.StartsWith("IOLINK", StringComparison.Ordinal);
        }

        public JObject GetPortConfiguration(int portNumber)
        {
            lock (sync)
            {
                PortState port = Port(portNumber);
                JObject json = new JObject { ["mode"] = port.Mode };
                if (IsIoLink(port))
                {
                    json["validationAndBackup"] = port.ValidationAndBackup;
                    // In this stub the cycle time is always a fixed 2.3 ms, whatever the port or
                    // its device, whereas a real master reports the cycle time it actually runs on
                    // that port.
                    json["cycleTime"] = new JObject { ["value"] = 2.3, ["unit"] = "ms" };
                    json["vendorId"] = port.VendorId;
                    json["deviceId"] = port.DeviceId;
                }
                json["iqConfiguration"] = port.IqConfiguration;
                json["deviceAlias"] = port.DeviceAlias;
                return json;
            }
        }

        public void SetPortConfiguration(int portNumber, JObject body)
        {
            lock (sync)
            {
                PortState port = Port(portNumber);
                string mode = port.Mode;
                string iq = port.IqConfiguration;
                string alias = port.DeviceAlias;
                string validation = port.ValidationAndBackup;

                if (body["mode"] != null)
                {
                    mode = (string)body["mode"];
                    if (Array.IndexOf(Modes, mode) < 0)
                        throw new MasterException(400, 102, "mode must be one of " + string.Join(", ", Modes));
                }
                if (body["iqConfiguration"] != null)
                {
                    iq = (string)body["iqConfiguration"];
                    if (Array.IndexOf(IqConfigurations, iq) < 0)
                        throw new MasterException(400, 103, "iqConfiguration must be one of " + string.Join(", ", IqConfigurations));
                }
                if (body["deviceAlias"] != null)
                {
                    alias = (string)body["deviceAlias"];
                    if (string.IsNullOrEmpty(alias) || alias.IndexOf('/') >= 0 || alias.Length > 32)
                        throw new MasterException(400, 104, "deviceAlias must be 1 to 32 characters without '/'");
                }
                // Unlike mode, iqConfiguration and deviceAlias, this value is stored as given with
                // no check, and any string is accepted; a real master only accepts the validation
                // and backup settings its interface defines.
                if (body["validationAndBackup"] != null)
                    validation = (string)body["validationAndBackup"];

                port.Mode = mode;
                port.IqConfiguration = iq;
                port.DeviceAlias = alias;
                port.ValidationAndBackup = validation;
            }
        }

        public JObject GetPortStatus(int portNumber)
        {
            lock (sync)
            {
                PortState port = Port(portNumber);
                string status;
                if (port.Mode == "DEACTIVATED")
                    status = "DEACTIVATED";
                else if (port.Mode == "DIGITAL_INPUT")
                    status = "DI_C/Q";
                else if (port.Mode == "DIGITAL_OUTPUT")
                    status = "DO_C/Q";
                else if (portNumber == DevicePort)
                    status = "DEVICE_ONLINE";
                else
                    status = "NO_DEVICE";

                JObject json = new JObject { ["statusInfo"] = status, ["portStatusInfo"] = status };
                if (status == "DEVICE_ONLINE")
                {
                    json["ioLinkRevision"] = "1.1";
                    json["transmissionRate"] = "COM2";
                    json["masterCycleTime"] = new JObject { ["value"] = 2.3, ["unit"] = "ms" };
                }
                return json;
            }
        }

        #endregion

        #region device

        /// <summary>
        /// The device answers under the alias of port 1 while that port is in an IO-Link mode.
        /// </summary>
        void CheckDevice(string alias)
        {
            PortState port = ports[DevicePort - 1];
            if (alias != port.DeviceAlias || !IsIoLink(port))
                throw new MasterException(404, 200, "Device not available");
        }

        public JObject GetDeviceIdentification(string alias)
        {
            lock (sync)
            {
                CheckDevice(alias);
                return new JObject
                {
                    ["vendorId"] = 1999,
                    ["deviceId"] = 4711,
                    ["iolinkRevision"] = "1.1",
                    ["vendorName"] = ParameterText(16),
                    ["vendorText"] = "Example vendor text",
                    ["productName"] = ParameterText(18),
                    ["productId"] = ParameterText(19),
                    ["productText"] = "Example distance sensor for tests",
                    ["serialNumber"] = ParameterText(21),
                    ["firmwareRevision"] = ParameterText(23),
                    ["applicationSpecificTag"] = ParameterText(24),
                };
            }
        }

        Parameter Find(int index)
        {
            Parameter parameter;
            if (!parameters.TryGetValue(index, out parameter))
                throw new MasterException(404, 201, "Index not available");
            return parameter;
        }

        static SubItem FindItem(Parameter parameter, int subindex)
        {
            foreach (SubItem item in parameter.Items)
            {
                if (item.Subindex == subindex)
                    return item;
            }
            throw new MasterException(404, 202, "Subindex not available");
        }

        /// <summary>
        /// The bytes of the index (subindex 0) or of one item of a record or array: the item's
        /// bits as a big-endian number of whole bytes, a boolean as 0x00 or 0xFF.
        /// </summary>
        public byte[] ReadParameter(string alias, int index, int subindex)
        {
            lock (sync)
            {
                CheckDevice(alias);
                Parameter parameter = Find(index);
                if (!parameter.Readable)
                    throw new MasterException(403, 203, "Access denied");
                if (subindex == 0)
                    return (byte[])parameter.Value.Clone();

                SubItem item = FindItem(parameter, subindex);
                ulong bits = GetBits(parameter.Value, item.BitOffset, item.BitLength);
                if (item.IsBoolean)
                    return new byte[] { (byte)(bits != 0 ? 0xFF : 0x00) };
                return ToBytes(bits, (item.BitLength + 7) / 8);
            }
        }

        public void WriteParameter(string alias, int index, int subindex, byte[] data)
        {
            lock (sync)
            {
                CheckDevice(alias);
                Parameter parameter = Find(index);
                if (!parameter.Writable)
                    throw new MasterException(403, 203, "Access denied");

                if (subindex == 0)
                {
                    CheckValue(parameter, data);
                    if (parameter.Index == 2)
                    {
                        RestoreFactorySettings();
                        return;
                    }
                    parameter.Value = (byte[])data.Clone();
                    return;
                }

                SubItem item = FindItem(parameter, subindex);
                ulong bits;
                if (item.IsBoolean)
                {
                    if (data.Length != 1)
                        throw new MasterException(400, 204, "Length of the value does not fit");
                    bits = data[0] != 0 ? 1UL : 0UL;
                }
                else
                {
                    if (data.Length != (item.BitLength + 7) / 8)
                        throw new MasterException(400, 204, "Length of the value does not fit");
                    bits = FromBytes(data);
                    if (item.BitLength < 64 && bits >= (1UL << item.BitLength))
                        throw new MasterException(400, 205, "Value out of range");
                }
                byte[] value = (byte[])parameter.Value.Clone();
                SetBits(value, item.BitOffset, item.BitLength, bits);
                parameter.Value = value;
            }
        }

        static void CheckValue(Parameter parameter, byte[] data)
        {
            if (parameter.IsString)
            {
                if (data.Length > parameter.Length)
                    throw new MasterException(400, 204, "Length of the value does not fit");
                return;
            }
            if (data.Length != parameter.Length)
                throw new MasterException(400, 204, "Length of the value does not fit");
            if (parameter.Length > 8)
                return;

            ulong raw = FromBytes(data);
            long number;
            if (parameter.Signed && parameter.Length < 8 && (raw & (1UL << (parameter.Length * 8 - 1))) != 0)
                number = (long)raw - (1L << (parameter.Length * 8));
            else
                number = (long)raw;
            if (number < parameter.Min || number > parameter.Max)
                throw new MasterException(400, 205, "Value out of range");
        }

        void RestoreFactorySettings()
        {
            foreach (Parameter parameter in parameters.Values)
                parameter.Value = (byte[])parameter.Default.Clone();
        }

        // bit 0 is the lowest bit of the last byte
        static ulong GetBits(byte[] value, int offset, int length)
        {
            ulong result = 0;
            for (int i = length - 1; i >= 0; i--)
            {
                int bit = offset + i;
                int b = value.Length - 1 - bit / 8;
                result = (result << 1) | (uint)((value[b] >> (bit % 8)) & 1);
            }
            return result;
        }

        static void SetBits(byte[] value, int offset, int length, ulong bits)
        {
            for (int i = 0; i < length; i++)
            {
                int bit = offset + i;
                int b = value.Length - 1 - bit / 8;
                if (((bits >> i) & 1) != 0)
                    value[b] = (byte)(value[b] | (1 << (bit % 8)));
                else
                    value[b] = (byte)(value[b] & ~(1 << (bit % 8)));
            }
        }

        static byte[] ToBytes(ulong number, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                bytes[i] = (byte)number;
                number >>= 8;
            }
            return bytes;
        }

        static ulong FromBytes(byte[] bytes)
        {
            ulong number = 0;
            foreach (byte b in bytes)
                number = (number << 8) | (ulong)b;
            return number;
        }

        #endregion
    }
}
