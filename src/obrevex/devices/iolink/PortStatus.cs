/*
 * Reads the status of one IO-Link master port through REST. GetPortState fetches JSON from the
 * port's status URL under master 1, deserializes it into a temporary PortStatus and copies the
 * status text, IO-Link revision, transmission rate and cycle time onto this instance. It returns
 * true on success; any exception goes to the shared exception event and the method returns false.
 */
using System;
using System.ComponentModel;
using obrevex.protocol;
using obrevex.shared.exception;
using Newtonsoft.Json;

namespace obrevex.devices.iolink
{
    public class PortStatus
    {
        [Browsable(false)]
        public Guid UniqueId { get; set; } = new Guid();

        [Browsable(false)]
        public Guid MasterUniqueId { get; set; } = new Guid();

        [Browsable(false)]
        public Guid PortUniqueId { get; set; } = new Guid();

        /// <summary>
        /// Without a Browsable attribute this property is shown in a property grid, unlike the Guid
        /// fields.
        /// </summary>
        public string StatusInfo { get; set; } = null;

        [DisplayName("IO-Link revision")]
        [Browsable(true)]
        public string IOLinkRevision { get; set; } = null;

        [DisplayName("Transmission")]
        [Browsable(true)]
        public string TransmissionRate { get; set; } = null;

        [Browsable(false)]
        public CycleTime MasterCycleTime { get; set; } = null;

        public bool GetPortState(IolinkMaster master, int port)
        {
            try
            {
                var path = "http://" + master.ip + "/iolink/v1/masters/1/ports/" + port.ToString() + "/status";
                string result = RestFunctions.MakeHttpGetRequest(path);
                var portStatus = JsonConvert.DeserializeObject<PortStatus>(result);
                // UniqueId and PortUniqueId get new values only while still Guid.Empty, so
                // repeated polling keeps the same identifiers; this method never sets
                // MasterUniqueId.
                if (UniqueId == Guid.Empty)
                    UniqueId = Guid.NewGuid();

                if (PortUniqueId == Guid.Empty)
                    PortUniqueId = Guid.NewGuid();

                StatusInfo = portStatus.StatusInfo;
                IOLinkRevision = portStatus.IOLinkRevision;
                TransmissionRate = portStatus.TransmissionRate;
                MasterCycleTime = portStatus.MasterCycleTime;
                return true;
            }
            catch (Exception ex)
            {
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                return false;
            }
        }
    }
}
