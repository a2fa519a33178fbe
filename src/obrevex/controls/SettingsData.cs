/*
 * Holds application-wide settings as static properties, such as the chosen interface, IP range and
 * protocol; DefaultUser and DefaultPwd are filled when JsonGlobalInfo loads its configuration
 * file.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace obrevex.controls
{
    public static class SettingsData
    {
        public static NetworkInterface Interface { get; set; }
        public static UnicastIPAddressInformation UnicastIP { get; set; }
        public static IPAddress IpRangeStart { get; set; }
        public static IPAddress IpRangeEnd { get; set; }
        public static IPAddress Subnetmask { get; set; }
        public static int SelectedProtocol { get; set; }
        public static string DefaultUser { get; set; }
        public static string DefaultPwd { get; set; }
    }
}
