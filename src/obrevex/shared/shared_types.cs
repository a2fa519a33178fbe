/*
 * Collects shared helpers and data shapes used across the program. A reflection-based extension
 * switches on the protected double buffering of three WinForms controls. A packed struct fixes a
 * byte layout for native marshalling. Most classes are property bags whose names and nested lists
 * mirror external data files: parameter lists, security-memory zones, firmware version trees and
 * update-tool data. Static lookup tables map positions or short codes to German display labels,
 * and StartParam holds start-up flags as process-wide static state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace obrevex.shared
{
    /// <summary>
    /// The three overloads differ only in the control type. Each looks up DoubleBuffered by
    /// reflection because Control exposes that property only as protected.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// GetType returns the runtime type, so a subclass of DataGridView still finds the
        /// inherited protected property. NonPublic together with Instance is required, or
        /// GetProperty returns null.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            // A null index argument sets a plain non-indexed property. Passing true makes the grid
            // paint through an off-screen buffer, which reduces flicker on repaint.
            pi.SetValue(dgv, setting, null);
        }

        /// <summary>
        /// Same reflection steps as the DataGridView overload, applied to a TreeView.
        /// </summary>
        public static void DoubleBuffered(this TreeView trv, bool setting)
        {
            Type trvType = trv.GetType();
            PropertyInfo pi = trvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(trv, setting, null);
        }

        /// <summary>
        /// Same reflection steps again, for a ListView.
        /// </summary>
        public static void DoubleBuffered(this ListView lsv, bool setting)
        {
            Type lsvType = lsv.GetType();
            PropertyInfo pi = lsvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(lsv, setting, null);
        }
    }


    public class IoHub_ParameterFlashTag
    {
        /// <summary>
        /// Pack = 1 places the fields at offsets 0, 2, 4, 6 and 7 with no padding, so
        /// Marshal.SizeOf gives 8 bytes: three 2-byte UInt16 fields, one length byte and one inline
        /// array byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PARAM_FLASH_CFG_TAG
        {
            public UInt16 index;
            public UInt16 flags_mask;
            public UInt16 subindex_write_access;
            public byte default_value_len;
            /// <summary>
            /// ByValArray with SizeConst 1 embeds exactly one byte inline in the marshalled layout
            /// instead of a pointer to an array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] default_value;
        }
    }

    #region OEM_SIO_JSON_FILE

    /// <summary>
    /// default_value is typed object, so it holds whatever value the deserialiser produces for that
    /// key. Callers must check its runtime type before converting it.
    /// </summary>
    public class SubindexList
    {
        public string subindex { get; set; }
        public string description { get; set; }
        public object default_value { get; set; }
        public int visible { get; set; }
        public int write_enable { get; set; }
        public int include_ds { get; set; }
        public int apply_reset { get; set; }
        public string datatype { get; set; }
        public string subtype { get; set; }
        public int datalength { get; set; }
    }

    /// <summary>
    /// index stays a string. subindex_list nests the entries, so the data reads as parameter list,
    /// then index, then subindexes.
    /// </summary>
    public class Paramlist
    {
        public string index { get; set; }
        public List<SubindexList> subindex_list { get; set; }
    }

    public class OemParamList
    {
        public List<Paramlist> paramlist { get; set; }
    }

    #endregion

    #region SecMem.json
    /// <summary>
    /// Every Zone1 field is a string, kept exactly as written with no numeric conversion.
    /// </summary>
    public class Zone1
    {
        public string mac { get; set; }
        public string sdgeneralctrl { get; set; }
        public string sdtimingctrl { get; set; }
        public string sdsize { get; set; }
        public string hwopt0 { get; set; }
        public string hwopt1 { get; set; }
        public string hwopt2 { get; set; }
        public string hwopt3 { get; set; }
        public string bootopt { get; set; }
        public string filesystype { get; set; }
        public string reserved { get; set; }
        public string revision { get; set; }
        public string checksum { get; set; }
    }

    /// <summary>
    /// Zone3 has the same members as SecMemZone3; all are strings.
    /// </summary>
    public class Zone3
    {
        public string moduletype { get; set; }
        public string revcircuit { get; set; }
        public string revdevice { get; set; }
        public string serialnumber { get; set; }
        public string prodweek { get; set; }
        public string prodyear { get; set; }
        public string factip { get; set; }
        public string factsm { get; set; }
        public string factgw { get; set; }
        public string testmode { get; set; }
        public string modulefeat { get; set; }
        public string protocolid { get; set; }
        public string mpinfo1 { get; set; }
        public string mpinfo2 { get; set; }
        public string mpinfo3 { get; set; }
        public string dcfinfo { get; set; }
        public string startup { get; set; }
    }

    /// <summary>
    /// Holds the zone lists at the top level, unlike SecMem, which nests them per device type, OEM,
    /// product and version.
    /// </summary>
    public class Secmem
    {
        public List<Zone1> zone1 { get; set; }
        public List<Zone3> zone3 { get; set; }
    }
    #endregion

    #region New General FW Info File
    /// <summary>
    /// File version, name and date are kept as text; nothing here parses the date.
    /// </summary>
    public class MainVersion
    {
        public string FileVersion { get; set; }
        public string FileName { get; set; }
        public string FileDate { get; set; }
    }

    public class CompVersion
    {
        public string SvnTag { get; set; }
        public string WebModule { get; set; }
        public string WebPages { get; set; }
        public string Dcf { get; set; }
        public string HwSwRel { get; set; }
    }

    public class Device
    {
        public string SAPnumber { get; set; }
        public string DeviceName { get; set; }
        public string NetIdent { get; set; }
        public string WebIdent { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Groups lists of connected devices, compatible version strings, change log lines, main
    /// versions and component versions with release flags. On a new instance each flag is false
    /// until set.
    /// </summary>
    public class GeneralFwInfo
    {
        public List<Device> ConnectedDevices { get; set; }
        public List<string> CompatibleVersions { get; set; }
        public List<string> ChangeLog { get; set; }
        public List<MainVersion> MainVersions { get; set; }
        public List<CompVersion> ComponentVersions { get; set; }
        public bool Released { get; set; }
        public string ReleaseDate { get; set; }
        public bool Info2Production { get; set; }
        public bool UpdateProduction { get; set; }
        public bool UpdateStock { get; set; }
        public bool UpdateField { get; set; }
        public bool Info2Customer { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Pairs an integer directory kind with a DirectoryInfo object.
    /// </summary>
    public class DirectoryInfoData
    {
        public int DirType { get; set; }
        public DirectoryInfo DirInfo { get; set; }
    }
    #endregion

    /// <summary>
    /// These public static arrays are neither readonly nor copied, so any write changes the labels
    /// for the whole program. Lookups are positional: index n returns the nth label, and "n.s."
    /// entries fill unused positions so later labels keep their index.
    /// </summary>
    public static class LionpTypeDescription
    {
        /// <summary>
        /// Ten entries, so valid indices are 0 to 9; for example, category[7] returns "Profibus".
        /// Any other index throws IndexOutOfRangeException.
        /// </summary>
        public static string[] category = new[]
                                                {
                                                    "Systemunabhaengige Produkte", "AS-Interface", "e2c20",
                                                    "CAN-Systeme", "Modulare Systeme", "Interbus", "n.s.", "Profibus",
                                                    "Ethernet", "Projekte"
                                                };

        public static string[] variant = new[]
                                             {
                                                 "Busteilnehmer", "Netzwerkkomponenten", "Elektronische Baugruppen",
                                                 "Adressier-, Programmier- und Diagnosegeraete", "Master / Gateways",
                                                 "Busleitungen, Versorgungsleitungen", "Steckverbinder", "Software",
                                                 "Projekte, OEM Produkte", "Sonstiges"
                                             };

        /// <summary>
        /// An 8 by 2 table in which column 0 holds a one-letter code and column 1 its label. A
        /// lookup scans GetLength(0) rows for the code; for example, "C" is found in row 3 and maps
        /// to "CANopen".
        /// </summary>
        public static string[,] maingroup = new[,]
                                                {
                                                    {"D", "DeviceNet"}, {"P", "Profibus"}, {"I", "Interbus"},
                                                    {"C", "CANopen"}, {"A", "AS-Interface"}, {"X", "andere Systeme"},
                                                    {"U", "Systemunabhaengig"}, {"E", "Ethernet"}
                                                };

        /// <summary>
        /// Thirteen rows of two-letter codes with labels, searched the same way; for example, "TP"
        /// sits in row 11.
        /// </summary>
        public static string[,] subgroup = new[,]
                                               {
                                                   {"AC", "Zubehoer"}, {"DM", "Domonio Modul"},
                                                   {"EC", "Elektronische Baugruppe"}, {"EM", "Elektronisches Modul"},
                                                   {"FC", "Kupplung"}, {"MC", "Stecker"},
                                                   {"MG", "Master / Gateways"}, {"NC", "Netzwerkkomponenten"},
                                                   {"SL", "Busteilnehmer"}, {"SW", "Software"},
                                                   {"TL", "Adressier-, Programmier- und Diagnosegeraete"}, {"TP", "TAP"},
                                                   {"TX", "Abschlusswiderstand"}
                                               };

        public static string[] model = new[]
                                           {
                                               "n.s", "LioN-P 30", "n.s.", "LioN-P 60", "n.s.", "n.s.", "LioN-S", "LioN-M",
                                               "LioN-R", "n.s."
                                           };

        public static string[] protocol = new[]
                                              {
                                                  "PROFINET", "EtherNet/IP", "EtherCat", "n.s.", "n.s.", "n.s.",
                                                  "n.s.", "n.s.", "n.s.", "Multiprotokoll"
                                              };

        /// <summary>
        /// model, protocol and function each have ten positional entries; for example, function[3]
        /// gives "8DI/8DO" and protocol[9] gives "Multiprotokoll".
        /// </summary>
        public static string[] function = new[]
                                              {
                                                  "Universal", "16DI", "16DO", "8DI/8DO", "n.s.", "n.s.", "n.s.", "n.s.",
                                                  "IO-Link Master 4DO", "IO-Link Master"
                                              };

        /// <summary>
        /// bus_connector and power_connector have four entries (indices 0 to 3), and io_connector
        /// has three (0 to 2). Index 0 is "n.s." in all three.
        /// </summary>
        public static string[] bus_connector = new[]
                                                   {
                                                       "n.s.", "M12 D-kodiert", "M12 X-kodiert",
                                                       "M12 Hybrid (Power + Data)"
                                                   };

        public static string[] power_connector = new[]
                                                     {
                                                         "n.s.", "7/8\"", "M12 L-kodiert", "M12 Hybrid (Power + Data)"
                                                     };

        public static string[] io_connector = new[]
                                                  {
                                                      "n.s.", "M12 5pol", "M8 5pol"
                                                  };
    }


    /// <summary>
    /// Holds three identification strings. The Serializable attribute only matters to serialisers
    /// that check for it, such as BinaryFormatter; XmlSerializer does not require it.
    /// </summary>
    [Serializable]
    public class GeneralDeviceData
    {
        public string SAPNumber { get; set; }
        public string DeviceName { get; set; }
        public string NetIdentString { get; set; }
    }

    #region For OemUpdateTool
    /// <summary>
    /// Every field, the protocol versions included, is a string, and possible_updates is a single
    /// string rather than a list.
    /// </summary>
    public class UdtDevice
    {
        public string main_version { get; set; }
        public string device_type { get; set; }
        public string netident_string { get; set; }
        public string version_eip { get; set; }
        public string version_pns { get; set; }
        public string version_ecs { get; set; }
        public string possible_updates { get; set; }
        public string update_file { get; set; }
        public string type { get; set; }
    }

    [Serializable]
    public class OemUpdateTool
    {
        /// <summary>
        /// Both lists keep document order.
        /// </summary>
        public List<UdtDevice> devices { get; set; }
        public List<string> info_files { get; set; }
    }

    /// <summary>
    /// Pairs a firmware version string with an ioc version string, both unparsed.
    /// </summary>
    [Serializable]
    public class UpdatableVersions
    {
        public string fw_version { get; set; }
        public string ioc_version { get; set; }
    }
    #endregion

    #region For Calrito Pglog

    /// <summary>
    /// EventLogEntry and AppLogEntry have the same shape: a line of text and the
    /// System.Drawing.Color to draw it in.
    /// </summary>
    public class EventLogEntry
    {
        public string Text { get; set; }
        public Color Color { get; set; }
    }

    public class AppLogEntry
    {
        public string Text { get; set; }
        public Color Color { get; set; }
    }
    #endregion

    #region SecMem new

    /// <summary>
    /// Matches Zone1 field for field; this is the zone type used by the nested SecMem tree.
    /// </summary>
    public class SecMemZone1
    {
        public string mac { get; set; }
        public string sdgeneralctrl { get; set; }
        public string sdtimingctrl { get; set; }
        public string sdsize { get; set; }
        public string hwopt0 { get; set; }
        public string hwopt1 { get; set; }
        public string hwopt2 { get; set; }
        public string hwopt3 { get; set; }
        public string bootopt { get; set; }
        public string filesystype { get; set; }
        public string reserved { get; set; }
        public string revision { get; set; }
        public string checksum { get; set; }
    }

    public class SecMemZone3
    {
        public string moduletype { get; set; }
        public string revcircuit { get; set; }
        public string revdevice { get; set; }
        public string serialnumber { get; set; }
        public string prodweek { get; set; }
        public string prodyear { get; set; }
        public string factip { get; set; }
        public string factsm { get; set; }
        public string factgw { get; set; }
        public string testmode { get; set; }
        public string modulefeat { get; set; }
        public string protocolid { get; set; }
        public string mpinfo1 { get; set; }
        public string mpinfo2 { get; set; }
        public string mpinfo3 { get; set; }
        public string dcfinfo { get; set; }
        public string startup { get; set; }
    }

    /// <summary>
    /// Pairs one versioninfo label with its zone lists. The full path is SecMem, then SecMemList,
    /// devicetypes, oem, oemproduct, version, and finally zone1 or zone3.
    /// </summary>
    public class SecMemVersion
    {
        public string versioninfo { get; set; }
        public List<SecMemZone1> zone1 { get; set; }
        public List<SecMemZone3> zone3 { get; set; }
    }

    public class SecMemOemproduct
    {
        public string description { get; set; }
        public List<SecMemVersion> version { get; set; }
    }

    public class SecMemOem
    {
        public string oemname { get; set; }
        public List<SecMemOemproduct> oemproduct { get; set; }
    }

    public class SecMemDeviceType
    {
        public string devicetype { get; set; }
        public List<SecMemOem> oem { get; set; }
    }

    public class SecMemDataList
    {
        public List<SecMemDeviceType> devicetypes { get; set; }
    }

    /// <summary>
    /// The root holds a list of SecMemDataList, so the top level is itself a list.
    /// </summary>
    public class SecMem
    {
        public List<SecMemDataList> SecMemList { get; set; }
    }
    #endregion

    #region NetX Version

    /// <summary>
    /// Each version entry carries a versioninfo label, a description and a file name, all as
    /// strings.
    /// </summary>
    public class netXVersion
    {
        public string versioninfo { get; set; }
        public string description { get; set; }
        public string file { get; set; }
    }

    public class netXOemproduct
    {
        public string description { get; set; }
        public List<netXVersion> version { get; set; }
    }

    public class netXOem
    {
        public string oemname { get; set; }
        public List<netXOemproduct> oemproduct { get; set; }
    }

    public class netXDevicetype
    {
        public string devicetype { get; set; }
        public List<netXOem> oem { get; set; }
    }

    public class netXFirmwarelist
    {
        public List<netXDevicetype> devicetypes { get; set; }
    }

    /// <summary>
    /// Mirrors the SecMem tree: firmwarelist, then devicetypes, oem, oemproduct and version, ending
    /// in file entries rather than zones.
    /// </summary>
    public class netXFirmware
    {
        public List<netXFirmwarelist> firmwarelist { get; set; }
    }
    #endregion

    #region StartParameter
    /// <summary>
    /// Static members are shared across the whole process. FileToOpen stays null and each flag
    /// false until code sets them.
    /// </summary>
    public static class StartParam
    {
        // Start program parameters:
        public enum PARAM_TYPE
        {
            /// <summary>
            /// Enum values number from 0: NOTHING is 0, RUN_PPLAN 1, RUN_HIDDEN 2 and RUN_AS_ADMIN
            /// 3.
            /// </summary>
            NOTHING,
            RUN_PPLAN,
            RUN_HIDDEN,
            RUN_AS_ADMIN
        }

        public static string FileToOpen { get; set; }
        public static bool RunPplan { get; set; }
        public static bool RunHidden { get; set; }
        public static bool RunAsAdmin { get; set; }
    }

    #endregion

    /// <summary>
    /// Holds one update message with its timestamp, the IP address kept as an unparsed string, the
    /// text and its display colour.
    /// </summary>
    public class UpdateLog
    {
        public DateTime LogDate { get; set; }
        public string IP { get; set; }
        public string Message { get; set; }
        public Color MsgColor { get; set; }
    }
}
