using System;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using System.Drawing;
using obrevex.devices.iolink.Properties;

namespace obrevex.devices.iolink
{
    public class DeviceCatalogue
    {


        /// <summary>
        /// The root and property nodes use emptyImageKey, the key LoadCatalogue adds the blank image
        /// under.
        /// </summary>
        ImageList imageList = new ImageList();

        //we fill this with an empty png so we can assure, that no exceptions will occur later by setting the Image indexes etc.
        string emptyImageKey = Guid.NewGuid().ToString();

        /// <summary>
        /// DeviceCatalogue is located inside the debug folder -> devicecat
        /// 
        /// if you want to set an icon for an device, this has to be done by integrating the icon.png into the folder where the iodd is located
        /// </summary>

        [JsonIgnore]
        public ImageList ImageList { get => imageList; set => imageList = value; }
        /// <summary>
        /// Not used by the loading code in this class.
        /// </summary>
        public int IOLinkDevice { get; set; }
        [JsonIgnore]
        public System.Windows.Forms.TreeNode IolinkDeviceTreeNode { get; set; }

        /// <summary>
        /// Each call adds another blank image and builds a new root node, so calling it twice grows
        /// the image list.
        /// </summary>
        public void LoadCatalogue()
        {
            // Added at index 0, so nodes with no image key fall back to the blank image.
            imageList.Images.Add(emptyImageKey, Resources.Empty_White);

            IolinkDeviceTreeNode = new TreeNode();
            IolinkDeviceTreeNode.Text= "IO-Link Devices";
            IolinkDeviceTreeNode.Name = "rootNode";
            IolinkDeviceTreeNode.SelectedImageKey = emptyImageKey;
            IolinkDeviceTreeNode.ImageKey = emptyImageKey;

            // Each subfolder of devicecat is taken to be a vendor folder named "<id>_<name>".
            string path = Path.Combine(Application.StartupPath, "devicecat");
            string[] directories = Directory.GetDirectories(path);
            for (int i=0;i<directories.Length;i++)
            {
                TreeNode vendorDevices = new TreeNode();
                string[] vendorNameSplit = Path.GetFileName(directories[i]).Split('_');
                // The text after the first underscore is the vendor name; a folder without an
                // underscore throws IndexOutOfRangeException here, and a name with more
                // underscores keeps only the second part.
                vendorDevices.Text = vendorNameSplit[1];
                GetVendorDevices(directories[i],ref vendorDevices );
                IolinkDeviceTreeNode.Nodes.Add(vendorDevices);
            }

        }



        private void GetVendorDevices(string vendorPath,ref TreeNode parentNode)
        {
            // Each subfolder of a vendor folder is one device; folders without driverobject.json
            // are skipped silently.
            string[] devices = Directory.GetDirectories(vendorPath);

            for (int i = 0; i < devices.Length; i++)
            {
                string driverObject;
                if (File.Exists(devices[i] + "\\driverobject.json"))
                {
                    driverObject = File.ReadAllText(devices[i] + "\\driverobject.json");
                    

                    // A driverobject.json that deserializes to null ("null" or empty content)
                    // makes the next line throw.
                    IolinkDevice iolinkDevice = JsonConvert.DeserializeObject<IolinkDevice>(driverObject);
                    // IODDPath is set from the folder and not from the JSON, so the tag always
                    // points to where the file was found.
                    iolinkDevice.IODDPath = devices[i];
                    TreeNode foundDevice = new TreeNode();
                    // Matches any file whose name ends in "icon.png".
                    string[] filesInFolder = Directory.GetFiles(devices[i],"*icon.png");
                    var imageKey = Guid.NewGuid().ToString();

                    //if there is an image, we catch it and add it to the image list. Then we set the index via the Guid string
                    if (filesInFolder.Length==1)
                    {
                        // The icon is a copy, so the file is not kept locked.
                        imageList.Images.Add(imageKey, GetImageToIodd(filesInFolder[0]));
                        foundDevice.SelectedImageKey = imageKey;
                        foundDevice.ImageKey = imageKey;
                    }

                    foundDevice.Text = iolinkDevice.ProductName;
                    foundDevice.Tag = iolinkDevice;

                    //Add Properties of the device, Vendor ID, Version, IoLinkRevision etc.
                    TreeNode subTreeNode = new TreeNode();
                    // A VendorId or ProductVariantId of 0 is shown as an empty value, the same as
                    // a missing string field.
                    if(iolinkDevice.VendorId != 0) subTreeNode.Text = "Vendor ID: " + iolinkDevice.VendorId.ToString();
                    else subTreeNode.Text = "Vendor ID: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    subTreeNode = new TreeNode();
                    if (iolinkDevice.VersionString != null) subTreeNode.Text = "Version: " + iolinkDevice.VersionString;
                    else subTreeNode.Text = "Version: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    subTreeNode = new TreeNode();
                    if (iolinkDevice.IoLinkRevision != null) subTreeNode.Text = "IO-Link rev.: " + iolinkDevice.IoLinkRevision;
                    else subTreeNode.Text = "IO-Link rev.: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    subTreeNode = new TreeNode();
                    if (iolinkDevice.ProductId != null) subTreeNode.Text = "Product ID: " + iolinkDevice.ProductId;
                    else subTreeNode.Text = "Product ID: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    subTreeNode = new TreeNode();
                    if (iolinkDevice.ProductVariantId != 0)  subTreeNode.Text = "Variant ID: " + iolinkDevice.ProductVariantId.ToString();
                    else subTreeNode.Text = "Variant ID: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    subTreeNode = new TreeNode();
                    if (iolinkDevice.IoddStatus != null)  subTreeNode.Text = "IODD status: " + iolinkDevice.IoddStatus;
                    else subTreeNode.Text = "IODD status: ";
                    subTreeNode.SelectedImageKey = emptyImageKey;
                    subTreeNode.ImageKey = emptyImageKey;
                    foundDevice.Nodes.Add(subTreeNode);

                    // A device node is added only when its JSON was read, so parentNode may end up
                    // with no children.
                    parentNode.Nodes.Add(foundDevice);
                }

            }
        }

        private Image GetImageToIodd(string imageFile)
        {
            if (File.Exists(imageFile))
            {

               // Returns null when the file has disappeared since the directory listing.
               using (Image image = Image.FromFile(imageFile))
                   return new Bitmap(image);

               
            }
            return null;
        }

    }


}
