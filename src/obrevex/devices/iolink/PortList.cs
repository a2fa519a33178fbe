/*
 * Wraps a list of Port entries in a single Ports property.
 */
using System.Collections.Generic;
namespace obrevex.devices.iolink
{
    public class PortList
    {
        public List<Port> Ports { get; set; }
    }
}
