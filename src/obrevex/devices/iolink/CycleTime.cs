/*
 * Holds a cycle time as a decimal value plus a separate unit string, with an identifier, all
 * hidden from property grids.
 */
using System;
using System.ComponentModel;

namespace obrevex.devices.iolink
{
    public class CycleTime
    {
        [Browsable(false)]
        public decimal value { get; set; } = 0;

        [Browsable(false)]
        public string unit { get; set; } = null;

        [Browsable(false)]
        public Guid UniqueId { get; set; } = new Guid();
    }
}
