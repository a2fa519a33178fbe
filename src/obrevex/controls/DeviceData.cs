/*
 * Holds the details and state of one device as plain get/set properties with no logic, so callers
 * fill and read each value directly and nothing here checks them.
 */
using obrevex.protocol;
using obrevex.shared;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.IO.Compression;
using UpdateToolJsonFileUtils;

namespace obrevex.controls
{
    /// <summary>
    /// Runtime serialization of this type needs every property's type, including SwVersion and the
    /// telegram type, to be serializable as well.
    /// </summary>
    [Serializable]
    public class DeviceData
    {
        public int Index { get; set; }
        public SwVersion FwVersionWanted { get; set; }
        public String UpdateAction { get; set; }
        public String IP { get; set; }
        public String MAC { get; set; }
        public String Name { get; set; }
        public String StationName { get; set; }
        public String OrderNumber { get; set; }
        public String SerialNumber { get; set; }
        public string ProdDate { get; set; }
        public string F_Number { get; set; }
        public string IOC_Version { get; set; }
        public string UpdateState { get; set; }
        public NetIdentDefines.NID_TELEGRAM_Ttag nidTelegram { get; set; }
        public int PowerCycle { get; set; }
        public int LastState { get; set; }
        public int Update { get; set; }
        public bool IsIoLink { get; set; }
        public bool RestartRequired { get; set; }
        public SwVersion CurrentSwVersion { get; set; }
        public string versionForUpdate { get; set; }
        public String TypeIndicator { get; set; }
        public String User { get; set; }
        public String Password { get; set; }

        /// <summary>
        /// Leaves every property at its default until a caller sets it: null for strings, zero for
        /// ints, false for bools.
        /// </summary>
        public DeviceData()
        {
        }
    }
}
