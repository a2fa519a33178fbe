/*
 * Holds one device's identity, firmware and update-tracking values as a mutable record;
 * DeviceTable copies thirteen of these properties to and from DataTable rows, and the rest stay on
 * the object only.
 */
using System;

namespace fentavo.shared.controls
{
    /// <summary>
    /// For binary serialization to succeed, the types of all properties, including SwVersion and
    /// NID_TELEGRAM_Ttag, must be serializable too.
    /// </summary>
    [Serializable]
    public class DeviceData
    {
        public int Index { get; set; }
        public UpdateToolJsonFileUtils.SwVersion FwVersionWanted { get; set; }
        public String UpdateAction { get; set; }
        public String IP { get; set; }
        public String MAC { get; set; }
        public String Name { get; set; }
        public String StationName { get; set; }
        public String OrderNumber { get; set; }
        public String SerialNumber { get; set; }
        public String ProdDate { get; set; }
        public String F_Number { get; set; }
        public String IOC_Version { get; set; }
        public String UpdateState { get; set; }
        public obrevex.protocol.NetIdentDefines.NID_TELEGRAM_Ttag nidTelegram { get; set; }
        public int PowerCycle { get; set; }
        public int LastState { get; set; }
        public int Update { get; set; }
        public bool IsIoLink { get; set; }
        public bool RestartRequired { get; set; }
        public UpdateToolJsonFileUtils.SwVersion CurrentSwVersion { get; set; }
        public String versionForUpdate { get; set; }
        public string TypeIndicator { get; set; }
    }
}
