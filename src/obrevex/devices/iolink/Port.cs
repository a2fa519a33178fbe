/*
 * Carries one port's number, status text and device alias as plain properties.
 */
namespace obrevex.devices.iolink
{
    public class Port
    {
        public int portNumber { get; set; }
        public string statusInfo { get; set; }
        public string deviceAlias { get; set; }
    }
}
