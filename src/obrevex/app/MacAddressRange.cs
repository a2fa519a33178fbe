using System.Collections.Generic;

namespace obrevex.app
{
    /// <summary>
    /// The MAC address ranges of MacAddressRanges.json: a master whose MAC starts with one of the
    /// entries' start is one of ours.
    /// </summary>
    public class MacAddressRange
    {
        public List<MacAddressRangeEntry> address_range { get; set; } = new List<MacAddressRangeEntry>();
    }

    public class MacAddressRangeEntry
    {
        public string start { get; set; }
    }

    /// <summary>
    /// Body of a device parameter value that the master sends and takes, for example {"value":[1,244]}.
    /// </summary>
    public class ReadIndex
    {
        public List<int> value { get; set; }
    }

    public class WriteIndex
    {
        public List<int> value { get; set; }
    }
}
