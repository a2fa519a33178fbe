/*
 * Builds an IO-Link project from the network and shows device descriptions in this view.
 * SearchWorker_DoWork runs as a background DoWork handler: it clears the project's master list,
 * finds network devices, and keeps only MACs that pass the device-of-interest check. For each kept
 * master it reads eight ports, identifies online IO-Link devices, and asks GetIoddOnline for a
 * description cached under the devicecat folder. HandleIodd parses a description file, or reuses a
 * port's stored one, then fills the parameter and process-data trees, language choices, variants
 * and labels. The instance fields ioddModel, directoryName and the log entries are shared across
 * these methods.
 */
using BrightIdeasSoftware;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.devices.iolink.Exceptions;
using obrevex.protocol;
using obrevex.shared;
using obrevex.shared.auxilliary;
using obrevex.shared.exception;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using TEConcept.IOLink.IODD;
using TEConcept.IOLink.IODD.Models;
using TEConcept.IOLink.IODD.Types;
using WeifenLuo.WinFormsUI.Docking;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {

        /// <summary>
        /// Each progress step reuses the one logEntry object: its Text and Color are overwritten,
        /// then raised as an application event. A cancelled run leaves ProjectMasterList empty,
        /// because it is cleared before the search.
        /// </summary>
        private void SearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ShowProgressRunning = true;
            ioLinkProject.ProjectMasterList.Clear();

            logEntry.Text = "Start searching for IO-Link master devices...";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            List<NetIdentDefines.NID_TELEGRAM_Ttag> detectedNetIdentDevices = RunNetIdentSearch();

            // A null result and an empty result both end the work with e.Cancel set, which a
            // BackgroundWorker reports as Cancelled in its completion event.
            if (detectedNetIdentDevices == null)
            {
                e.Cancel = true;
                return;
            }
            else if (detectedNetIdentDevices.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            logEntry.Text = "Start parsing list of devices...";
            logEntry.Color = Color.Black;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            for (int i=0;i< detectedNetIdentDevices.Count;i++)
            {

                String deviceIpAddress = String.Empty;
                uint ip = 0;
                // The raw address goes through SwapUIntToUInt into ip before being turned into
                // text, and the text is used both for connecting and for logging.
                ObrevexMisc.SwapUIntToUInt(detectedNetIdentDevices[i].ulIpAddress, ref ip);
                ObrevexString.ConvertIpAsLongToString(ip, ref deviceIpAddress);

                // Only the first six bytes are read, each as two uppercase hex digits with no
                // separators. For example, bytes 00 1A 2B 3C 4D 5E give "001A2B3C4D5E", and that
                // string is what CheckForDeviceOfInterest tests.
                String deviceMacAddress = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}",
                detectedNetIdentDevices[i].abEthernetAddress[0],
                detectedNetIdentDevices[i].abEthernetAddress[1],
                detectedNetIdentDevices[i].abEthernetAddress[2],
                detectedNetIdentDevices[i].abEthernetAddress[3],
                detectedNetIdentDevices[i].abEthernetAddress[4],
                detectedNetIdentDevices[i].abEthernetAddress[5]);

                if (CheckForDeviceOfInterest(deviceMacAddress))
                {
                    String deviceName = String.Empty;

                    ObrevexString.ConvertAsciiByteArrayToString(detectedNetIdentDevices[i].szDeviceName, ref deviceName);
                    deviceName.Replace("\0", "");

                    logEntry.Text = string.Format("processing IO-Link master : {0}", deviceIpAddress);
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                    // If no master object is returned for this address, the device is skipped and
                    // nothing is added to the project.
                    IolinkMaster ioLinkMaster = InitializeNewMasterDevice(deviceIpAddress);

                    if (ioLinkMaster != null)
                    {

                        ioLinkMaster.MAC = deviceMacAddress;
                        ioLinkMaster.ip = deviceIpAddress;

                        logEntry.Text = "Start processing IO-Link master ports...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                        // The port count is fixed at eight. Index j maps to the 1-based port
                        // number and name, so j = 0 gives port 1 named "Port X1", and j = 7 gives
                        // port 8 named "Port X8".
                        for (int j = 0; j < 8; j++)
                        {
                            String masterPortName = String.Format("Port X{0}", j + 1);
                            int masterPortNumber = j + 1;

                            logEntry.Text = string.Format("processing port: {0}", masterPortName);
                            logEntry.Color = Color.Black;
                            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                            // Objects are linked by Guid rather than by reference: the port holds
                            // its master's id, and the configuration and status each hold both the
                            // master id and the port id. HandleIodd later finds a port again by
                            // comparing these ids.
                            MasterDevicePorts masterPorts = new MasterDevicePorts();
                            masterPorts.UniqueId = Guid.NewGuid();
                            masterPorts.MasterUniqueId = ioLinkMaster.UniqueId;

                            masterPorts.PortConfig = new FentavoMasterPortConfiguration();
                            masterPorts.PortStatus = new obrevex.devices.iolink.PortStatus();

                            logEntry.Text = "Get port configuration...";
                            logEntry.Color = Color.Green;
                            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                            masterPorts.Name = masterPortName;

                            masterPorts.PortConfig.GetPortConfiguration(ioLinkMaster, masterPortNumber);
                            // The ids are assigned after the configuration read, so the values
                            // written here are the ones kept.
                            masterPorts.PortConfig.UniqueId = Guid.NewGuid();
                            masterPorts.PortConfig.MasterUniqueId = ioLinkMaster.UniqueId;
                            masterPorts.PortConfig.PortUniqueId = masterPorts.UniqueId;

                            logEntry.Text = "Get port state...";
                            logEntry.Color = Color.Green;
                            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                            masterPorts.PortStatus.GetPortState(ioLinkMaster, masterPortNumber);
                            masterPorts.PortStatus.UniqueId = Guid.NewGuid();
                            masterPorts.PortStatus.MasterUniqueId = ioLinkMaster.UniqueId;
                            masterPorts.PortStatus.PortUniqueId = masterPorts.UniqueId;

                            // The string comparisons are exact and case-sensitive. Any mode other
                            // than the three listed is treated as IO-Link, and only such ports get
                            // an IoLinkDevice object; digital and deactivated ports are added
                            // without one.
                            if (masterPorts.PortConfig.Mode != "DIGITAL_OUTPUT" && masterPorts.PortConfig.Mode != "DIGITAL_INPUT" && masterPorts.PortConfig.Mode != "DEACTIVATED")
                            {
                                logEntry.Text = "check for IO-Link configuration...";
                                logEntry.Color = Color.Green;
                                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                                // StatusInfo is upper-cased before comparing, so "device_online"
                                // and "DEVICE_ONLINE" both count as online.
                                if (masterPorts.PortStatus.StatusInfo.ToUpper() == "DEVICE_ONLINE")
                                {
                                    logEntry.Text = "Get the IO-Link device configuration...";
                                    logEntry.Color = Color.Green;
                                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                                    // The identification call returns a configuration that
                                    // replaces the one read above. Its IoLinkDevice is null when
                                    // no device could be identified.
                                    masterPorts.PortConfig = CheckForIolinkPortIdentification(masterPorts.PortConfig, deviceIpAddress);

                                    if (masterPorts.PortConfig.IoLinkDevice != null)
                                    {
                                        logEntry.Text = "Get the IODD from IODD-Finder website...";
                                        logEntry.Color = Color.Green;
                                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                                        masterPorts.PortConfig.IoLinkDevice.MasterUniqueId = ioLinkMaster.UniqueId;
                                        // The device's PortUniqueId is taken from the port
                                        // configuration's id, not from the MasterDevicePorts id.
                                        masterPorts.PortConfig.IoLinkDevice.PortUniqueId = masterPorts.PortConfig.UniqueId;
                                        // GetIoddOnline returns null on any failed lookup; the
                                        // device then keeps its identification without a
                                        // description, and the scan goes on.
                                        masterPorts.PortConfig.IoLinkDevice = GetIoddOnline(masterPorts.PortConfig.IoLinkDevice) ?? masterPorts.PortConfig.IoLinkDevice;
                                        // Each device gets its own empty tree controls. HandleIodd
                                        // adopts a stored tree only when it already has items, so
                                        // these empty ones are not shown.
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewParameters = new TreeListView();
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewProcessData = new TreeListView();
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewProcessDataOut = new TreeListView();
                                    }
                                    else
                                    {
                                        // An unidentified device still gets a non-null device and
                                        // an empty description object. HandleIodd therefore reuses
                                        // this empty description instead of parsing a file for
                                        // this port.
                                        masterPorts.PortConfig.IoLinkDevice = new IolinkDevice();
                                        masterPorts.PortConfig.IoLinkDevice.IOLinkDeviceDescription = new IOLinkDeviceDescription_t();
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewParameters = new TreeListView();
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewProcessData = new TreeListView();
                                        masterPorts.PortConfig.IoLinkDevice.treeListViewProcessDataOut = new TreeListView();
                                    }
                                }
                                else
                                {
                                    logEntry.Text = "Port is set to IO-Link, but no device found...";
                                    logEntry.Color = Color.Green;
                                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                                    // An IO-Link port with no device online gets the same
                                    // placeholder objects as an unidentified device.
                                    masterPorts.PortConfig.IoLinkDevice = new IolinkDevice();
                                    masterPorts.PortConfig.IoLinkDevice.IOLinkDeviceDescription = new IOLinkDeviceDescription_t();
                                    masterPorts.PortConfig.IoLinkDevice.treeListViewParameters = new TreeListView();
                                    masterPorts.PortConfig.IoLinkDevice.treeListViewProcessData = new TreeListView();
                                    masterPorts.PortConfig.IoLinkDevice.treeListViewProcessDataOut = new TreeListView();
                                }

                            }

                            // Every one of the eight ports is added whatever its mode, so each
                            // kept master ends up with eight port entries.
                            ioLinkMaster.MasterDevicePorts.Add(masterPorts);

                        }

                        // The catalogue is scanned by productId and only the first match is used.
                        // It supplies key and fieldbus; with no match, both keep whatever values
                        // the master already has.
                        for (int index = 0; index < ioLinkProject.MasterDeviceCatalogue.FentavoMaster.IolinkMaster.Count; index++)
                        {

                            if (ioLinkProject.MasterDeviceCatalogue.FentavoMaster.IolinkMaster[index].productId == ioLinkMaster.productId)
                            {
                                logEntry.Text = "Set IO-Link master description...";
                                logEntry.Color = Color.Green;
                                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                                ioLinkMaster.key = ioLinkProject.MasterDeviceCatalogue.FentavoMaster.IolinkMaster[index].key;
                                ioLinkMaster.fieldbus = ioLinkProject.MasterDeviceCatalogue.FentavoMaster.IolinkMaster[index].fieldbus;

                                break;
                            }
                        }

                        if (ioLinkProject.ProjectMasterList == null)
                        {
                            ioLinkProject.ProjectMasterList = new List<IolinkMaster>();
                        }

                        // A master is added only after all its ports and its catalogue data are
                        // filled in.
                        ioLinkProject.ProjectMasterList.Add(ioLinkMaster);

                    }
                }


            }
        }

        /// <summary>
        /// Returns a IolinkDevice data structure from a given configuration, after Get the IODD from IODD-Finder website
        /// </summary>
        /// <param name="iolinkDevice"></param>
        private IolinkDevice GetIoddOnline(IolinkDevice iolinkDevice)
        {

            // Returns null when the search gives null, no entries, or more than one entry, or when
            // the archive is missing or fails to extract. With exactly one entry, the cache folder
            // is StartupPath\devicecat\<vendorId>_<vendorName>\<deviceId>\<ioLinkRev>. For
            // example, startup folder C:\App, vendorId 26, vendorName Vx, deviceId 1234 and
            // revision 1.1 give C:\App\devicecat\26_Vx\1234\1.1.
            IODDFinderApiFunction iOddApiFunction = new IODDFinderApiFunction();

            List<IODDFinderObject> iOddInfo = iOddApiFunction.SearchIoddOnline(iolinkDevice.DeviceId.ToString(), iolinkDevice.VendorId.ToString(),iolinkDevice.ProductId, iolinkDevice.IoLinkRevision);

            if (iOddInfo == null)
            {
                return null;
            }
            else if (iOddInfo.Count == 1)
            {
                String iOddCatalogue = Application.StartupPath + "\\devicecat\\" + iOddInfo[0].vendorId.ToString() + "_" + iOddInfo[0].vendorName + "\\" + iOddInfo[0].deviceId.ToString() + "\\" + iOddInfo[0].ioLinkRev;


                if (!Directory.Exists(iOddCatalogue))
                {
                    System.IO.Directory.CreateDirectory(iOddCatalogue);

                }

                // The new Guid and the master and port ids from the input device are stored on the
                // search result, and CopyOnlineDataToLocalData builds the returned device from
                // that result.
                iOddInfo[0].UniqueId = Guid.NewGuid();
                iOddInfo[0].MasterUniqueId = iolinkDevice.MasterUniqueId;
                iOddInfo[0].PortUniqueId = iolinkDevice.PortUniqueId;

                if (!Directory.Exists(iOddCatalogue))
                {
                    System.IO.Directory.CreateDirectory(iOddCatalogue);

                    iOddApiFunction.DownloadArchive(iOddCatalogue, iOddInfo[0]);
                }
                else
                {
                    // The folder's top-level files decide the path. An empty folder triggers a
                    // download followed by extraction below. Any file ending in "xml" or "XML"
                    // counts as a cached description and returns at once, without extracting or
                    // parsing.
                    String[] allfiles = Directory.GetFiles(iOddCatalogue);

                    if (allfiles.Length == 0)
                    {
                        iOddApiFunction.DownloadArchive(iOddCatalogue, iOddInfo[0]);
                    }
                    else if (allfiles.Length > 0)
                    {
                        for (int i = 0; i < allfiles.Length; i++)
                        {
                            // The test is case-sensitive and checks only the ending, so "a.Xml" is
                            // not matched and the scan goes on to the extraction step.
                            if (allfiles[i].EndsWith("xml") || allfiles[i].EndsWith("XML"))
                            {
                                iolinkDevice = this.CopyOnlineDataToLocalData(iOddInfo[0]);

                                iolinkDevice.IODDPath = Application.StartupPath + "\\devicecat\\" + iOddInfo[0].vendorId.ToString() + "_" + iOddInfo[0].vendorName + "\\" + iOddInfo[0].deviceId.ToString() + "\\" + iOddInfo[0].ioLinkRev;

                                return iolinkDevice;
                            }
                        }
                    }
                }

                // The extraction target is the cache folder itself, and the archive is expected
                // inside it under a fixed file name.
                String unzipFolder = Application.StartupPath + "\\devicecat\\" + iOddInfo[0].vendorId.ToString() + "_" + iOddInfo[0].vendorName + "\\" + iOddInfo[0].deviceId.ToString() + "\\" + iOddInfo[0].ioLinkRev;

                String zipArchiveFile = Application.StartupPath + "\\devicecat\\" + iOddInfo[0].vendorId.ToString() + "_" + iOddInfo[0].vendorName + "\\" + iOddInfo[0].deviceId.ToString() + "\\" + iOddInfo[0].ioLinkRev + "\\" + "fisier.zip";

                // A missing archive, for example after a failed download, yields null, and the
                // caller then keeps the device it already had.
                if (!File.Exists(zipArchiveFile))
                {
                    return null;
                }
                else
                {
                    try
                    {
                        // ZipFile.ExtractToDirectory throws an IOException if an entry's target
                        // file already exists, so leftover files in the folder end in the catch
                        // below.
                        ZipFile.ExtractToDirectory(zipArchiveFile, unzipFolder);

                       

                        iolinkDevice = CopyOnlineDataToLocalData(iOddInfo[0]);

                        iolinkDevice.IODDPath = unzipFolder;

                        return iolinkDevice;
                    }

                    catch (Exception exc)
                    {

                        // The message is logged in red and then the stack trace in dark red, both
                        // as system log entries, and null is returned so the scan can go on.
                        eventLogEntry.Text = exc.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = exc.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        return null;
                    }
                }


            }
            else if (iOddInfo.Count > 1)
            {
                // More than one match is treated as ambiguous, and no description is chosen.
                return null;
            }

            // Reached when the search returns an empty list.
            return null;
        }

        /// <summary>
        /// Colours each parameter row by the value state of its model. Only variable, record-item
        /// and array-item models report a state; any other row stays notApplicable and is drawn
        /// black. States map as follows: normal is green, warning is blue, critical is red.
        /// </summary>
        private void TreeListViewParameters_FormatRow(object sender, FormatRowEventArgs e)
        {

            ValueState valueState = ValueState.notApplicable;

            if (e.Model is VariableModel_t)
            {
                VariableModel_t variableModel = (VariableModel_t)e.Model;
                valueState = variableModel.GetValueState();
            }
            else if (e.Model is RecordItemModel_t)
            {
                RecordItemModel_t recordItemModel = (RecordItemModel_t)e.Model;
                valueState = recordItemModel.GetValueState();
            }
            else if (e.Model is ArrayItemModel_t)
            {
                ArrayItemModel_t arrayItemModel = (ArrayItemModel_t)e.Model;
                valueState = arrayItemModel.GetValueState();
            }

            switch (valueState)
            {
                case ValueState.notApplicable:
                    e.Item.ForeColor = Color.Black;
                    break;
                case ValueState.normal:
                    e.Item.ForeColor = Color.Green;
                    break;
                case ValueState.warning:
                    e.Item.ForeColor = Color.Blue;
                    break;
                case ValueState.critical:
                    e.Item.ForeColor = Color.Red;
                    break;
                default:
                    e.Item.ForeColor = Color.Black;
                    break;
            }

        }

        /// <summary>
        /// The chosen file's folder, with a trailing backslash, becomes directoryName, and the logo
        /// and variant images are later resolved against it. HandleIodd is called without a master
        /// or port, so the file is always parsed.
        /// </summary>
        private void buttonOpenIODD_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!String.IsNullOrEmpty(openFileDialog.FileName))
                {
                    directoryName = System.IO.Path.GetDirectoryName(openFileDialog.FileName) + "\\";
                    HandleIodd(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// When portConfig is given, master must also be given, because it is dereferenced to find
        /// the project copy of that port. Without a port, fileName is parsed.
        /// </summary>
        private void HandleIodd(String fileName, IolinkMaster master = null, FentavoMasterPortConfiguration portConfig = null)
        {
            // Image paths are built by plain concatenation, so the folder must end with a
            // separator.
            if (!directoryName.EndsWith("\\"))
                this.directoryName += "\\";
            string ioddXmlFileName = string.Empty;

            // The handlers are detached from the previous model before ioddModel is replaced, so
            // events from a description no longer shown do not rebuild these trees.
            if (ioddModel != null)
            {
                ioddModel.ConditionalVariableChanged -= this.IoddModel_ConditionalvariableChanged;
                ioddModel.ProcessDataConditionChanged -= this.IoddModel_ProcessDataConditionChanged;
            }

            // The three standard definition files in the startup folder are parsed once per
            // process; later calls skip this step.
            if (!IODDHandler_t.IsStandardDefinitionsLoaded())
            {
                IODDHandler_t.ParseStandardDefinition(
                Application.StartupPath + "\\IODD-StandardDefinitions1.1.xml",
                Application.StartupPath + "\\IODD-StandardDefinitions1.0.1.xml",
                Application.StartupPath + "\\IODD-StandardUnitDefinitions1.1.xml");

            }

            // A port that already holds a description, even the empty placeholder from the search,
            // reuses it. In that case ioddXmlFileName stays empty, so the view is filled below.
            if (portConfig != null && portConfig.IoLinkDevice.IOLinkDeviceDescription != null)
            {
                this.ioddModel = portConfig.IoLinkDevice.IOLinkDeviceDescription;
            }
            else
            {
                this.ioddModel = IODDHandler_t.Parse(fileName, out ioddXmlFileName);

                if (portConfig != null)
                {
                    portConfig.IoLinkDevice.IOLinkDeviceDescription = ioddModel;

                    // The parsed model is also written into the project's matching port, found by
                    // master UniqueId and then by PortConfig.UniqueId. Both loops stop at the
                    // first match.
                    for (int i = 0; i < ioLinkProject.ProjectMasterList.Count; i++)
                    {

                        if (ioLinkProject.ProjectMasterList[i].UniqueId == master.UniqueId)
                        {
                            for (int j = 0; j < ioLinkProject.ProjectMasterList[i].MasterDevicePorts.Count; j++)
                            {
                                if (ioLinkProject.ProjectMasterList[i].MasterDevicePorts[j].PortConfig.UniqueId == portConfig.UniqueId)
                                {
                                    ioLinkProject.ProjectMasterList[i].MasterDevicePorts[j].PortConfig.IoLinkDevice.IOLinkDeviceDescription = ioddModel;

                                    break;
                                }
                            }

                            break;
                        }
                    }
                }

            }
            




            // An empty ioddXmlFileName fills the view. A non-empty one is only shown in a message
            // box, and the trees keep their old content.
            if (String.IsNullOrEmpty(ioddXmlFileName))
            {
                this.treeListViewParameters.ClearObjects();
                this.treeListViewProcessData.ClearObjects();
                this.treeListViewProcessDataOut.ClearObjects();

                // A port's stored tree replaces the form's tree field only if it already has
                // items; otherwise the cleared form tree is refilled.
                if (portConfig != null && portConfig.IoLinkDevice.treeListViewParameters != null && portConfig.IoLinkDevice.treeListViewParameters.Items.Count > 0)
                {
                    treeListViewParameters = portConfig.IoLinkDevice.treeListViewParameters;
                }

                if (portConfig != null && portConfig.IoLinkDevice.treeListViewProcessData != null && portConfig.IoLinkDevice.treeListViewProcessData.Items.Count > 0)
                {
                    treeListViewProcessData = portConfig.IoLinkDevice.treeListViewProcessData;
                }

                if (portConfig != null && portConfig.IoLinkDevice.treeListViewProcessDataOut != null && portConfig.IoLinkDevice.treeListViewProcessDataOut.Items.Count > 0)
                {
                    treeListViewProcessDataOut = portConfig.IoLinkDevice.treeListViewProcessDataOut;
                }


                // The combo index picks the role menu. Any index outside 0 to 2, such as -1 when
                // nothing is selected, is forced to 2 and builds the operator menu.
                if (comboBoxRoleSelector.SelectedIndex == 0)//Supplier
                {
                    this.treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.supplier);
                }

                else if (comboBoxRoleSelector.SelectedIndex == 1)//Planner
                {
                    this.treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.planner);
                }

                else if (comboBoxRoleSelector.SelectedIndex == 2)//Operator
                {
                    this.treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.operat);
                }
                else
                {
                    comboBoxRoleSelector.SelectedIndex = 2;
                    this.treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.operat);
                }

                // The language list comes from the description library's static text collection.
                // The combo shows the primary language in lower case.
                comboBoxLanguageSelector.Items.Clear();

                foreach (Language_t language in IOLinkDeviceDescriptionBase_t.ExternalTextCollection.Languages)
                {
                    comboBoxLanguageSelector.Items.Add(language.Language);
                }

                comboBoxLanguageSelector.Text = IOLinkDeviceDescriptionBase_t.ExternalTextCollection.PrimaryLanguage.Language.ToString().ToLower();


                this.treeListViewProcessData.Roots = ioddModel.UserInterface.BuildProcessDataInModels(ioddModel.ProcessDataCollection);

                this.treeListViewProcessDataOut.Roots = ioddModel.UserInterface.BuildProcessDataOutModels(ioddModel.ProcessDataCollection);

                // The handlers are attached only after the roots are built, and they are the ones
                // detached at the top of this method on the next call.
                ioddModel.ConditionalVariableChanged += this.IoddModel_ConditionalvariableChanged;
                ioddModel.ProcessDataConditionChanged += this.IoddModel_ProcessDataConditionChanged;

                //add support for device variants


                objectListViewDeviceVariants.ClearObjects();
                objectListViewEvents.ClearObjects();

                // Each variant is copied into a new object for the list, and an empty name or
                // description is shown as "-".
                foreach (TEConcept.IOLink.IODD.Types.DeviceVariant_t deviceVariant in ioddModel.DeviceBasicInfo.DeviceVariantCollection.DeviceVariants)
                {
                    TEConcept.IOLink.IODD.Types.DeviceVariant_t deviceVariantInfo = new TEConcept.IOLink.IODD.Types.DeviceVariant_t();

                    deviceVariantInfo.ProductId = deviceVariant.ProductId;
                    deviceVariantInfo.DeviceSymbol = deviceVariant.DeviceSymbol;
                    deviceVariantInfo.DeviceIcon = deviceVariant.DeviceIcon;

                    if (String.IsNullOrEmpty(deviceVariant.Name.Value))
                    {
                        deviceVariantInfo.Name.Value = "-";
                    }
                    else
                    {
                        deviceVariantInfo.Name = deviceVariant.Name;
                    }

                    if (String.IsNullOrEmpty(deviceVariant.Description.Value))
                    {
                        deviceVariantInfo.Description.Value = "-";
                    }
                    else
                    {
                        deviceVariantInfo.Description = deviceVariant.Description;
                    }

                    objectListViewDeviceVariants.AddObject(deviceVariantInfo);

                }

                labelVendorIdStr.Text = ioddModel.DeviceBasicInfo.VendorId.ToString();
                labelVendorNameStr.Text = ioddModel.DeviceBasicInfo.VendorName.ToString();

                labelDeviceIdStr.Text = ioddModel.DeviceBasicInfo.DeviceId.ToString();
                labelVendorTextStr.Text = ioddModel.DeviceBasicInfo.VendorText.ToString();
                labelVendorUrlStr.Text = ioddModel.DeviceBasicInfo.VendorUrl.ToString();
                labelDeviceNameStr.Text = ioddModel.DeviceBasicInfo.DeviceName.ToString();
                labelDeviceFamilyStr.Text = ioddModel.DeviceBasicInfo.DeviceFamily.ToString();

                labelIsduSupportedStr.Text = ioddModel.DeviceBasicInfo.IsduSupported.ToString();
                labelPdInLengthStr.Text = ioddModel.DeviceBasicInfo.ProcessDataInLength.ToString();
                labelPdOutLengthStr.Text = ioddModel.DeviceBasicInfo.ProcessDataOutLength.ToString();

                try
                {
                    // The logo path is read relative to the description folder; a missing or
                    // unreadable logo simply clears the picture instead of failing.
                    // The image is copied, so it does not need the stream, which is closed on every path.
                    using (FileStream pictureStream = new FileStream(this.directoryName + ioddModel.DeviceBasicInfo.VendorLogo, FileMode.Open, FileAccess.Read))
                    using (Image logo = Image.FromStream(pictureStream))
                        pictureBoxVendorLogo.Image = new Bitmap(logo);
                }
                catch
                {
                    pictureBoxVendorLogo.Image = null;
                }
            }
            else
            {
                MessageBox.Show(ioddXmlFileName);
            }

            // These UI resets run on both branches: the first variant is selected, the output text
            // is cleared, and the first tab is shown.
            objectListViewDeviceVariants.SelectedIndex = 0;
            textBoxGetPdOut.Text = "";
            tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears any parameter filter and rebuilds every row, so the tree follows a changed
        /// conditional variable.
        /// </summary>
        private void IoddModel_ConditionalvariableChanged(object sender, EventArgs e)
        {
            this.treeListViewParameters.ModelFilter = null;
            this.treeListViewParameters.RebuildAll(false);
        }

        /// <summary>
        /// Rebuilds both process-data trees when a process-data condition changes.
        /// </summary>
        private void IoddModel_ProcessDataConditionChanged(object sender, EventArgs e)
        {
            this.treeListViewProcessData.RebuildAll(false);
            this.treeListViewProcessDataOut.RebuildAll(false);
        }

        /// <summary>
        /// Adds a simulated event to the events list. It needs loaded standard definitions and at
        /// least one event in the current description; the &amp;&amp; stops before the event list
        /// is read otherwise.
        /// </summary>
        private void generateEventButton_Click(object sender, EventArgs e)
        {
            Random rnd = new Random();

            if (IODDHandler_t.IsStandardDefinitionsLoaded() && ioddModel.EventCollection.Events.Count > 0)
            {
                string modeStr = string.Empty;
                // The time uses a 12-hour format, for example "3:07:09 PM". Source and device are
                // fixed text.
                string timeStr = DateTime.Now.ToString("h:mm:ss tt");
                string sourceStr = "Master";
                string deviceStr = "-";
                int eventCount = ioddModel.EventCollection.Events.Count;
                // The upper bound of Random.Next is exclusive. Here the index runs from 0 to
                // eventCount - 1, and the mode draw rnd.Next(1, 4) gives 1, 2 or 3, so every draw
                // maps to one of the three cases.
                int random = rnd.Next(0, eventCount);
                ushort eventCode = ioddModel.EventCollection.Events[random].Code;
                Event_t eventModel = ioddModel.GetEvent(eventCode);

                random = rnd.Next(1, 4);

                switch (random)
                {
                    case 1:
                        modeStr = "SingleShot";
                        break;
                    case 2:
                        modeStr = "Disappears";
                        break;
                    case 3:
                        modeStr = "Appears";
                        break;
                }

                this.objectListViewEvents.AddObject(new EventModel_t(timeStr, eventCode.ToString(), modeStr, eventModel.EventType.ToString(), sourceStr, deviceStr, eventModel.Name.Value.ToString()));
            }
        }

        private void clearEventsButton_Click(object sender, EventArgs e)
        {
            this.objectListViewEvents.ClearObjects();
        }

        /// <summary>
        /// Loads the selected variant's icon and symbol from directoryName plus the stored file
        /// name. Backslashes are turned into the platform separator, so "C:\d\" plus "img\icon.png"
        /// stays unchanged on Windows. Any load error is written to the system log in red, with its
        /// stack trace in dark red, and leaves the pictures as they were.
        /// </summary>
        private void objectListViewDeviceVariants_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (objectListViewDeviceVariants.SelectedObject != null)
                {
                    pictureBoxDeviceVariantIcon.Image = System.Drawing.Image.FromFile((this.directoryName + ((TEConcept.IOLink.IODD.Types.DeviceVariant_t)(objectListViewDeviceVariants.SelectedObject)).DeviceIcon.ToString()).Replace('\\', Path.DirectorySeparatorChar));
                    pictureBoxDeviceVariantSymbol.Image = System.Drawing.Image.FromFile((this.directoryName + ((TEConcept.IOLink.IODD.Types.DeviceVariant_t)(objectListViewDeviceVariants.SelectedObject)).DeviceSymbol.ToString()).Replace('\\', Path.DirectorySeparatorChar));
                }
            }
            catch (Exception exc)
            {

                eventLogEntry.Text = exc.Message;
                eventLogEntry.Color = Color.Red;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                eventLogEntry.Text = exc.StackTrace;
                eventLogEntry.Color = Color.DarkRed;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
            }
        }

        private void buttonFilterCondition_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removing the model filter shows all parameter rows again.
        /// </summary>
        private void buttonRemoveFilter_Click(object sender, EventArgs e)
        {
            this.treeListViewParameters.ModelFilter = null;
        }
    }


}
