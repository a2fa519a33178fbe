/*
 * Holds process-wide settings in static properties: the chosen network interface and its unicast
 * address, an IP range, a subnet mask and a protocol index, shared by all callers.
 */
namespace fentavo.shared.controls
{
    public static class SettingsData
    {
        public static System.Net.NetworkInformation.NetworkInterface Interface { get; set; }
        public static System.Net.NetworkInformation.UnicastIPAddressInformation UnicastIP { get; set; }
        public static System.Net.IPAddress IpRangeStart { get; set; }
        public static System.Net.IPAddress IpRangeEnd { get; set; }
        public static System.Net.IPAddress Subnetmask { get; set; }
        public static int SelectedProtocol { get; set; }
    }
}
