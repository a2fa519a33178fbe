using Newtonsoft.Json;
using System;
using System.Linq;
using System.IO;
using BrightIdeasSoftware;
using TEConcept.IOLink;
using TEConcept.IOLink.IODD;
using TEConcept.IOLink.IODD.Types;
using obrevex.protocol;

namespace obrevex.devices
{
    public class IolinkDevice
    {
        public Guid UniqueId { get; set; }
        public Guid MasterUniqueId { get; set; }
        public Guid PortUniqueId { get; set; }
        public bool HasMoreVersions { get; set; }
        public int DeviceId { get; set; }
        public string IoLinkRevision { get; set; }
        public string VersionString { get; set; }
        public int IoddId { get; set; }
        public string ProductId { get; set; }
        public int ProductVariantId { get; set; }
        public string ProductName { get; set; }
        public string VendorName { get; set; }
        public long UploadDate { get; set; }
        public int VendorId { get; set; }
        public string IoddStatus { get; set; }
        public string IndicationOfSource { get; set; }
        public string IODDPath { get; set; }
        public string VendorText { get; set; }
        public string ProductText { get; set; }
        public string SerialNumber { get; set; }
        public string HardwareRevision { get; set; }
        public string FirmwareRevision { get; set; }
        public string ApplicationSpecificTag { get; set; }
        public string LocationTag { get; set; }
        public string FunctionTag { get; set; }
        [JsonIgnore]
        public TreeListView treeListViewParameters { get; set; }
        [JsonIgnore]
        public TreeListView treeListViewProcessData { get; set; }
        [JsonIgnore]
        public TreeListView treeListViewProcessDataOut { get; set; }

        [JsonIgnore]
        public IOLinkDeviceDescription_t IOLinkDeviceDescription { get; set; }
        

        /// <summary>
        /// CheckForExistingIODD is used to check whether the IODD exists already in the local library
        /// we go to the path where the VendorId is composed: e.g. 310_FENTAVO and inside check if the DeviceId 4500 is available
        /// </summary>
        /// <param name="path"></param>
        /// <param name="vendorId"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public  string CheckForExistingIODD(string path, string vendorId, string deviceId)
        {
          
            // Only the direct subfolders of path are searched, and a vendor folder matches when
            // its name starts with vendorId and an underscore, so "31" does not match "310_...".
            string[] folderVendorPath = Directory.GetDirectories(path);
            // The counter is reset for each matching vendor folder and counts only its hits.
            int counter = 0;
            string iODDPath = string.Empty;
            for (int i = 0; i < folderVendorPath.Length; i++)
            {
               
                //it seems to be the vendor folder
                if (Path.GetFileName(folderVendorPath[i]).StartsWith(vendorId + "_"))
                {
                    counter = 0;
                    string[] folderDeviceIdPath = Directory.GetDirectories(folderVendorPath[i]);
                    for (int j = 0; j < folderDeviceIdPath.Length; j++)
                    {
                        // The folder name must equal deviceId, so "45" does not match "4500".
                        if (Path.GetFileName(folderDeviceIdPath[j]) == deviceId)
                        {
                            iODDPath = folderDeviceIdPath[j];
                            counter++;
                            
                        }
                    }
                    // Exactly one matching device folder is required; zero or several matches in
                    // one vendor folder let the search go on to the next vendor folder.
                    if (counter == 1)
                    {
                        return iODDPath;
                    }
                }
            }

            // Null means no unique match, not an empty string.
            return null;
        }

        /// <summary>
        /// Gets the Information from the IO-Link Device connected to the port provided from the master
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="portAlias"></param>
        /// <returns></returns>
        public IolinkDevice GetPortIdentification(string ip, string portAlias)
        {
            try
            {
                // portAlias is put into the path as given, with no URL encoding.
                string serviceUri = (@"http://" + ip + @"/iolink/v1/devices/" + portAlias + "/identification");
                string result = RestFunctions.MakeHttpGetRequest(serviceUri);
                // The JSON is mapped by property name onto a new IolinkDevice; fields the service
                // does not send keep their defaults (0, null, Guid.Empty).
                return JsonConvert.DeserializeObject<IolinkDevice>(result);
            }
            catch (Exception ex)
            {
                // Any failure, network or JSON, is reported through the shared exception event and
                // turned into a null result, so callers must check for null.
                obrevex.shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                return null;
            }
        }
    }
}
