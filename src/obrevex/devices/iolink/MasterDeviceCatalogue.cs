using BrightIdeasSoftware;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace obrevex.devices.iolink
{
    /// <summary>
    /// Holds the list of supported masters read from FentavoMaster.json beside the executable, so
    /// it can change without rebuilding.
    /// </summary>
    public class MasterDeviceCatalogue
    {

        /// <summary>
        /// MasterCatalogue contains all Fentavo IO-Link master that are currently supported
        /// This masters are saved into a file, that can be updated without rebuilding
        /// 
        /// .json file is used to provide all masters. this has to be exported from the UniversalConfigurator later
        /// </summary>

        #region events 

        /// <summary>
        /// event that is raised if the master catlogue has been loaded
        /// </summary>
        public event OnMasterCatalogueLoadedEvent OnMasterCatalogueLoaded;
        public delegate void OnMasterCatalogueLoadedEvent(object sender, EventArgs e);

        /// <summary>
        /// event that is raised if the master catlogue has been loaded
        /// </summary>
        public void MasterCatalogueLoadedEvent(object sender, EventArgs e)
        {
            // Raised synchronously on the caller's thread; LoadCatalogue itself does not raise it.
            OnMasterCatalogueLoaded?.Invoke(sender, e);
        }

        /// <summary>
        /// event that is raised when getting the treenode directly from catalogue
        /// </summary>
        public event OnMasterCatalogueGetTreeNodeEvent OnMasterCatalogueGetTreeNode;
        public delegate void OnMasterCatalogueGetTreeNodeEvent(object sender, EventArgs e);

        /// <summary>
        /// event that is raised when getting the treenode directly from catalogue
        /// </summary>
        public void MasterCatalogueGetTreeNodeEvent(object sender, EventArgs e)
        {
            OnMasterCatalogueGetTreeNode?.Invoke(sender,e);
        }
        #endregion


        /// <summary>
        /// namespace export list
        /// </summary>
        public FentavoMaster FentavoMaster{ get; set; }
        
        /// <summary>
        /// loads the master-catalgue
        /// </summary>
        public void LoadCatalogue()
        {
            // A missing file throws from ReadAllText; the exception is not caught here.
            string path = Application.StartupPath + "\\FentavoMaster.json";
            string jsonText = System.IO.File.ReadAllText(path);
            // Stays null if the file holds the JSON literal null.
            FentavoMaster = JsonConvert.DeserializeObject<FentavoMaster>(jsonText);

        }

        /// <summary>
        /// provides the complete content of the catalgue in for of a tree node (mainly for the use of the drag and drop opertion)
        /// </summary>
        /// <returns></returns>
        public TreeNode GetCatalogueAsTreeNode()
        {
            // LoadCatalogue must run first, and the file must contain an IolinkMaster list;
            // otherwise this throws NullReferenceException.
            TreeNode MasterDevices = new TreeNode();
            MasterDevices.Text = "IO-Link Master";
            for (int i = 0; i < FentavoMaster.IolinkMaster.Count; i++)
            {
                TreeNode foundDevice = new TreeNode();
                // The node text is key, the product type, which is hidden in the property grid.
                foundDevice.Text = FentavoMaster.IolinkMaster[i].key;
                // The tag holds the catalogue's own instance, so changes made through the node
                // change the catalogue entry.
                foundDevice.Tag = FentavoMaster.IolinkMaster[i];


                TreeNode subTreeNode = new TreeNode();
                // Child nodes get no text prefix, so productId and fieldbus appear as bare values.
                subTreeNode.Text = FentavoMaster.IolinkMaster[i].productId;
                foundDevice.Nodes.Add(subTreeNode);

                subTreeNode = new TreeNode();
                subTreeNode.Text = FentavoMaster.IolinkMaster[i].fieldbus;
                foundDevice.Nodes.Add(subTreeNode);


                MasterDevices.Nodes.Add(foundDevice);

            }

            return MasterDevices;
            
            
        }



    }

    /// <summary>
    /// Root object of FentavoMaster.json; the property name must match the JSON key
    /// "IolinkMaster".
    /// </summary>
    public class FentavoMaster
    {
        public List<IolinkMaster> IolinkMaster { get; set; }
    }

    /// <summary>
    /// This class defines the response of the master-request via REST
    /// </summary>
    public class IolinkMaster
    {
        #region Events for the master infrastructure
        

        /// <summary>
        /// event that is raised on FirstScan.
        /// this event contains data about every found master-dto and its information
        /// this information is backup!
        /// </summary>
        public event OnNewMasterAddedEvent OnNewMasterAdded;
        public delegate void OnNewMasterAddedEvent(object sender, EventArgs e);

        /// <summary>
        /// raises the event for a newly added master
        /// </summary>
        public void NewMasterAddedEvent(object sender, EventArgs e)
        {
            OnNewMasterAdded?.Invoke(sender, e);
        }

        /// <summary>
        /// event that is raised if something is changed inside the dto
        /// </summary>
        public event OnMasterChangedEvent OnMasterChanged;
        public delegate void OnMasterChangedEvent(object sender, EventArgs e);

        /// <summary>
        /// event that is raised if something is changed inside the dto
        /// </summary>
        public void MasterChangedEvent(object sender, EventArgs e)
        {
            OnMasterChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// event that is raised if a master is deleted
        /// </summary>
        public event OnMasterDeletedEvent OnMasterDeleted;
        public delegate void OnMasterDeletedEvent(object sender, EventArgs e);

        /// <summary>
        /// raises the event for a deleted master
        /// </summary>
        public void MasterDeletedEvent(object sender, EventArgs e)
        {
            OnMasterDeleted?.Invoke(sender, e);
        }

        /// <summary>
        /// event that is raised on NewDeviceAttached.
        /// this event contains data about every new device attached to master-dto and its information
        /// this information is backup!
        /// </summary>
        public event OnNewDeviceAttachedEvent OnNewDeviceAttached;
        public delegate void OnNewDeviceAttachedEvent(object sender, EventArgs e);

        /// <summary>
        /// event that is raised on NewDeviceAttached.
        /// this event contains data about every new device attached to master-dto and its information
        /// this information is backup!
        /// </summary>
        public void NewDeviceAttachedEvent(object sender, EventArgs e)
        {
            OnNewDeviceAttached?.Invoke(sender, e);
        }
        #endregion

        [DisplayName("Product ID")]
        [Browsable(true)]
        public string productId { get; set; }

        [DisplayName("Vendor name")]
        [Browsable(true)]
        public string vendorName { get; set; }

        [DisplayName("Product name")]
        [Browsable(true)]
        public string productName { get; set; }

        [DisplayName("Product type")]
        [Browsable(false)]
        public string key { get; set; }

        [DisplayName("Fieldbus")]
        [Browsable(true)]
        public string fieldbus { get; set; }

        [DisplayName("IP")]
        [Browsable(true)]
        public string ip { get; set; }

        [DisplayName("Device MAC")]
        [Browsable(true)]
        public string MAC { get; set; }


        [DisplayName("Vendor ID")]
        [Browsable(true)]
        public int vendorId { get; set; }

        [Browsable(false)]
        public int masterId { get; set; }

        [DisplayName("Type")]
        public string masterType { get; set; }

        [DisplayName("Serialnumber")]
        public string serialNumber { get; set; }

        [DisplayName("Hardware Rev.")]
        public string hardwareRevision { get; set; }

        [DisplayName("Firmware Rev.")]
        public string firmwareRevision { get; set; }

        [DisplayName("Vendor url")]
        public string vendorUrl { get; set; }

        [DisplayName("Application tag")]
        public string applicationSpecificTag { get; set; }

        [DisplayName("Location tag")]
        public string locationTag { get; set; }

        [DisplayName("Function tag")]
        public string functionTag { get; set; }

        [Browsable(false)]
        public Guid UniqueId { get; set; }

        [Browsable(false)]
        public bool IsOfflineMaster { get; set; }

        [Browsable(false)]
        public string MasterUserName { get; set; }

        [Browsable(false)]
        public string MasterPassword { get; set; }

        [Browsable(false)]
        public List<MasterDevicePorts> MasterDevicePorts { get; set; }

        [Browsable(false)]
        public string masterimage { get; set; }

        /// <summary>
        /// private property, since we receive the information via the internal service
        /// </summary>
        List<MasterDevicePorts> masterPortList = new List<MasterDevicePorts>();

        public IolinkMaster()
        {
           
        }

        /// <summary>
        /// get the Master information of this master and save it to this class
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public IolinkMaster GetMasterData(string ip)
        {
            try
            {
                // Master number 1 is fixed, so only the first master behind this IP is queried.
                string serviceUri = (@"http://" + ip + @"/iolink/v1/masters/1/identification");
                string result = obrevex.protocol.RestFunctions.MakeHttpGetRequest(serviceUri);
                // Returns a new instance; this object is left unchanged and event subscribers are
                // not copied.
                return JsonConvert.DeserializeObject<IolinkMaster>(result);
            }
            catch (Exception ex)
            {
                obrevex.shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                // Failures are reported through the shared exception event and give a null result.
                return null;
            }

        }

        /// <summary>
        /// Each call replaces UniqueId, so ports that still hold the old MasterUniqueId no longer
        /// match.
        /// </summary>
        public void AddNewMaster()
        {
            try
            {
                UniqueId = Guid.NewGuid();
            }
            catch (Exception ex)
            {
                obrevex.shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
            }
        }

        public void ChangeMaster(IolinkMaster newMaster)
        {


        }
        /// <summary>
        /// Returns true at once when a user name and password are already stored; they are checked
        /// again only after being cleared.
        /// </summary>
        public bool SetMasterCredentials()
        {
            obrevex.shared.AppLogEntry appLog = new obrevex.shared.AppLogEntry();

            // Comparing with "" and string.Empty tests the same value twice; a null-or-empty test
            // on each field covers it.
            if (MasterUserName == null || MasterUserName == "" || MasterUserName == string.Empty || MasterPassword == null || MasterPassword == "" || MasterPassword == string.Empty)
            {
                CredentialAdmin credentialAdmin = new CredentialAdmin();
                credentialAdmin.InfoText = string.Format("Set user credentials for master: {0}",key);
                if (credentialAdmin.ShowDialog() == DialogResult.OK)
                {
                    appLog.Text = "Check credentials...";
                    appLog.Color= System.Drawing.Color.Green;
                    obrevex.shared.FentavoEventHandler.NewApplicationEntryEvent(appLog, EventArgs.Empty);

                    string serviceUri = (@"http://" + this.ip + @"/iolink/v1/masters/1/identification");
                    // Credentials are checked by writing to the master, since only a write that
                    // needs authorisation can show a wrong login. The location tag read from the
                    // master is written back (the default "***" when none was read).
                    string postData = "{\"locationTag\": " + JsonConvert.SerializeObject(locationTag ?? "***") + "}";

                    string resultCode = string.Empty;
                    // resultCode is read as the status description; only "unauthorized" counts as
                    // failure.
                    obrevex.protocol.RestFunctions.MakeHttpPostRequest(serviceUri, postData, ref resultCode,false,credentialAdmin.UserName, credentialAdmin.Password);

                    // Any other outcome, including timeouts or server errors, is treated as
                    // success and the credentials are stored.
                    if (resultCode.ToLower() == "unauthorized")
                    {
                        MessageBox.Show("The username and/or password is wrong!");

                        appLog.Text = "The credential settings are wrong...";
                        appLog.Color = System.Drawing.Color.Red;
                        obrevex.shared.FentavoEventHandler.NewApplicationEntryEvent(appLog, EventArgs.Empty);
                        // The rejected credentials are not stored, so the next call opens the
                        // dialog again.
                        return false;

                    }
                    else
                    {
                        serviceUri = (@"http://" + this.ip + @"/iolink/v1/masters/1/identification");
                        // The second write sends the same location tag again, and its result is
                        // not examined.
                        postData = "{\"locationTag\": " + JsonConvert.SerializeObject(locationTag ?? "***") + "}";

                        resultCode = string.Empty;
                        obrevex.protocol.RestFunctions.MakeHttpPostRequest(serviceUri, postData, ref resultCode, false, credentialAdmin.UserName, credentialAdmin.Password);

                        // Credentials are kept only in memory in plain text, and only after the
                        // check above.
                        MasterUserName = credentialAdmin.UserName;
                        MasterPassword = credentialAdmin.Password;
                        appLog.Text = string.Format("Credentials for master: {0} set",key);
                        appLog.Color = System.Drawing.Color.Green;
                        obrevex.shared.FentavoEventHandler.NewApplicationEntryEvent(appLog, EventArgs.Empty);
                        return true;
                    }
                }
                else
                {
                    appLog.Text = string.Format("Setting the credentials for master: {0} cancelled",key);
                    appLog.Color = System.Drawing.Color.Red;
                    obrevex.shared.FentavoEventHandler.NewApplicationEntryEvent(appLog, EventArgs.Empty);
                    return false;
                }

            }
            // Also reached without showing the dialog when both credentials are already set.
            return true;

        }
    }

    /// <summary>
    /// Pairs a port name with the device attached to that port.
    /// </summary>
    public class MasterPortDetails
    {
        /// <summary>
        /// name of port e.g Port[1]
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// iolink device
        /// </summary>
        public IolinkDevice IolinkDevice { get; set; }

        public MasterPortDetails()
        {
        }

    }

    /// <summary>
    /// DTO that provides all port information via json-structure
    /// </summary>
    public class MasterDevicePorts
    {
        /// <summary>
        /// unique guid of this port
        /// </summary>
        public Guid UniqueId { get; set; }

        /// <summary>
        /// master guid
        /// </summary>
        public Guid MasterUniqueId { get; set; }

        /// <summary>
        /// basic port information
        /// </summary>
        public FentavoMasterPortConfiguration PortConfig { get; set; }

        /// <summary>
        /// current port status as received by port status request
        /// </summary>
        public PortStatus PortStatus { get; set; }
        public string Name { get; set; }
    }


}
