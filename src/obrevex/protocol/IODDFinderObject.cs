/*
 * Holds one driver entry from the IODD finder search. The search methods fill one of these from
 * each element of the reply's driver array, using Json.NET name matching, so renaming a property
 * can leave it unfilled.
 */
namespace obrevex.protocol
{
    using System;

    public class IODDFinderObject
    {
        public bool hasMoreVersions { get; set; }
        public int deviceId { get; set; }
        public string ioLinkRev { get; set; }
        public string versionString { get; set; }
        public int ioddId { get; set; }
        public string productId { get; set; }
        public int productVariantId { get; set; }
        public string productName { get; set; }
        public string vendorName { get; set; }
        public long uploadDate { get; set; }
        public int vendorId { get; set; }
        public string ioddStatus { get; set; }
        public string indicationOfSource { get; set; }
        public Guid UniqueId { get; set; }

        public Guid MasterUniqueId { get; set; }

        public Guid PortUniqueId { get; set; }
    }
}
