/*
 * Reads and writes the configuration of one port on an IO-Link master through the master's REST
 * interface. GetPortConfiguration fetches JSON from the port's configuration URL, deserializes it
 * into a temporary instance of this same type and copies its fields onto this one.
 * SetPortConfiguration posts back only the PIN 4 mode and the PIN 2 setting, using the master's
 * user name and password. Both return true on success; on any exception they pass it to the shared
 * exception event and return false. The Browsable and DisplayName attributes decide which fields a
 * property grid shows and under which labels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using obrevex.shared.exception;
using Newtonsoft.Json;
using obrevex.protocol;
using obrevex.shared;
using Newtonsoft.Json.Linq;
using System.Drawing.Design;

namespace obrevex.devices.iolink
{
    public class FentavoMasterPortConfiguration
    {
        [Browsable(false)]
        public Guid UniqueId { get; set; } = new Guid();

        [Browsable(false)]
        public Guid MasterUniqueId { get; set; } = new Guid();

        [Browsable(false)]
        public Guid PortUniqueId { get; set; } = new Guid();

        [DisplayName("PIN 4")]
        [Browsable(true)]
        public string Mode { get; set; } = null;

        [DisplayName("Validation and Backup")]
        [Browsable(true)]
        public string ValidationAndBackup { get; set; } = null;

        [DisplayName("PIN 2")]
        [Browsable(true)]
        public string IqConfiguration { get; set; } = null;

        [DisplayName("Vendor ID")]
        [Browsable(true)]
        public int VendorId { get; set; } = 0;

        [DisplayName("Device ID")]
        [Browsable(true)]
        public int DeviceId { get; set; } = 0;

        [DisplayName("Alias")]
        [Browsable(true)]
        public string DeviceAlias { get; set; } = null;

        [DisplayName("Cycletime")]
        [Browsable(false)]
        public CycleTime CycleTime { get; set; } = null;

        [Browsable(false)]
        public IolinkDevice IoLinkDevice { get; set; } = null;

        public bool GetPortConfiguration(IolinkMaster master, int port)
        {
            try
            {
                var path = "http://" + master.ip + "/iolink/v1/masters/1/ports/" + port.ToString() + "/configuration";
                string result = RestFunctions.MakeHttpGetRequest(path);
                var portConfiguration = JsonConvert.DeserializeObject<FentavoMasterPortConfiguration>(result);
                // A new identifier is assigned only while UniqueId is still Guid.Empty, its
                // starting value from new Guid(), so later refreshes keep the same id.
                if (UniqueId == Guid.Empty)
                    UniqueId = Guid.NewGuid();

                // Every displayed field is overwritten, so a field missing from the response comes
                // back as the temporary instance's default (null or 0); MasterUniqueId and
                // PortUniqueId are not touched.
                Mode = portConfiguration.Mode;
                ValidationAndBackup = portConfiguration.ValidationAndBackup;
                IqConfiguration = portConfiguration.IqConfiguration;
                VendorId = portConfiguration.VendorId;
                DeviceId = portConfiguration.DeviceId;
                DeviceAlias = portConfiguration.DeviceAlias;
                this.CycleTime = portConfiguration.CycleTime;
                IoLinkDevice = portConfiguration.IoLinkDevice;
                return true;
            }
            catch (Exception ex)
            {
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                return false;
            }
        }

        public bool SetPortConfiguration(IolinkMaster master, int port)
        {
            try
            {
                string payload = string.Empty;
                string response = string.Empty;
                string path = string.Empty;
                // Concatenation turns a null Mode or IqConfiguration into an empty string inside
                // the JSON; only these two fields are sent.
                payload = "{ \"mode\": \"" + Mode + "\", \"iqConfiguration\": \"" + IqConfiguration + "\" }";
                path = "http://" + master.ip + "/iolink/v1/masters/1/ports/" + port.ToString() + "/configuration";
                // The response text is captured but not inspected, so success means only that the
                // request did not throw.
                RestFunctions.MakeHttpPostRequest(path, payload, ref response,true,master.MasterUserName,master.MasterPassword);
                return true;
            }
            catch (Exception ex)
            {
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex,new System.EventArgs());
                return false;
            }
        }
    }
}
