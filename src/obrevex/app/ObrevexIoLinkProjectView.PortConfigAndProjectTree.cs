/*
 * Handles the port-configuration and project-tree side of an IO-Link project view. The user picks
 * channel A and B modes for ports X1 to X8 in combo boxes. The click handler maps those texts to
 * protocol strings, writes them into the selected master's port config in ioLinkProject, sends
 * them to the device, reads them back and rebuilds the tree. The tree is built from ioLinkProject
 * by reflection, with node names and Guid tags that the select, drag-drop and highlight handlers
 * parse to find the master and port again. Selection sets SelectedMasterIndex, actualMasterNode
 * and actualPort; drag-drop adds masters or assigns devices to ports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.shared;
using obrevex.protocol;
using obrevex.shared.exception;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Reflection;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        /// <summary>
        /// Applies the channel A and B modes chosen for one port to the selected master and to the
        /// device. The Tag prefix of the sender picks the port: SET_CONFIG_X1 to SET_CONFIG_X8 give
        /// index 0 to 7. The form stays disabled with a wait cursor until the end, so each early
        /// return below first re-enables it and resets the cursor.
        /// </summary>
        private void buttonSetConfig_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Disabling the whole form blocks further clicks while the port is being written.
            this.Enabled = false;
            Button button = sender as Button;

            logEntry.Text = "Start setting new portconfiguration...";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            string side = string.Empty;
            string mode = string.Empty;
            int port = -1;
            int iQport = -1;

            // Each branch maps the combo texts to protocol strings, e.g. "IO-Link" becomes
            // "IOLINK_AUTOSTART". Channel A accepts four choices and channel B only the two
            // digital ones. Any other text returns without touching the model and without a
            // further log entry.
            if (button.Tag.ToString().StartsWith("SET_CONFIG_X1"))
            {
                mode = comboBoxConfigX1A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX1B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                // port is the zero-based index into MasterDevicePorts, so X1 is 0.
                port = 0;

            }
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X2"))
            {
                mode = comboBoxConfigX2A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX2B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }
                port = 1;
            }
            else if (((Button)sender).Tag.ToString().StartsWith("SET_CONFIG_X3"))
            {
                mode = comboBoxConfigX3A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX3B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                port = 2;
            }
            else if (((Button)sender).Tag.ToString().StartsWith("SET_CONFIG_X4"))
            {
                mode = comboBoxConfigX4A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX4B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                port = 3;
            }
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X5"))
            {
                mode = comboBoxConfigX5A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX5B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }
                port = 4;
            }
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X6"))
            {
                mode = comboBoxConfigX6A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX6B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }
                port = 5;
            }
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X7"))
            {
                mode = comboBoxConfigX7A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX7B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }
                port = 6;
            }
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X8"))
            {
                mode = comboBoxConfigX8A.SelectedItem.ToString();
                if (mode == "Digital Input")
                    mode = "DIGITAL_INPUT";
                else if (mode == "Digital Output")
                    mode = "DIGITAL_OUTPUT";
                else if (mode == "IO-Link")
                    mode = "IOLINK_AUTOSTART";
                else if (mode == "Deactivated")
                    mode = "DEACTIVATED";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }

                side = comboBoxConfigX8B.SelectedItem.ToString();
                if (side == "Digital Input")
                    side = "DIGITAL_INPUT";
                else if (side == "Digital Output")
                    side = "DIGITAL_OUTPUT";
                else
                    { this.Enabled = true; Cursor = Cursors.Default; return; }
                port = 7;
            }

            // The log shows the one-based name: port index 2 prints as "X3".
            logEntry.Text = string.Format("Set port X{0} channel A(PIN4) to {1} and channel B(PIN2) to {2}", port + 1, mode, side);
            logEntry.Color = Color.Black;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex].SetMasterCredentials();

            // The new values go into the project model first; SetPortConfiguration then sends this
            // port's config together with its master and the one-based port number.
            this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex].MasterDevicePorts[port].PortConfig.Mode = mode;
            this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex].MasterDevicePorts[port].PortConfig.IqConfiguration = side;

            // iQport is one-based while port is a list index: for X3, port is 2 and iQport is 3.
            iQport = port + 1;
 
            // On failure the form is restored and nothing is read back or rebuilt. The model keeps
            // the Mode and IqConfiguration just written.
            if (!this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex].MasterDevicePorts[port].PortConfig.SetPortConfiguration(this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex], iQport))
            {
                this.Enabled = true;
                Cursor = Cursors.Default;
                return;
            }

            // Blocks the calling thread for two seconds before the read-back below.
            System.Threading.Thread.Sleep(2000);

            // Reads the port back through the handler of the matching Get button. The display
            // therefore comes from that read rather than from the values just sent.
            if (button.Tag.ToString().StartsWith("SET_CONFIG_X1"))
                buttonGetConfig_Click(buttonGetConfigX1, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X2"))
                buttonGetConfig_Click(buttonGetConfigX2, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X3"))
                buttonGetConfig_Click(buttonGetConfigX3, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X4"))
                buttonGetConfig_Click(buttonGetConfigX4, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X5"))
                buttonGetConfig_Click(buttonGetConfigX5, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X6"))
                buttonGetConfig_Click(buttonGetConfigX6, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X7"))
                buttonGetConfig_Click(buttonGetConfigX7, EventArgs.Empty);
            else if (button.Tag.ToString().StartsWith("SET_CONFIG_X8"))
                buttonGetConfig_Click(buttonGetConfigX8, EventArgs.Empty);

            logEntry.Text = "Refresh the project tree...";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            // The tree is rebuilt after the read-back, so each port icon follows the Mode held at
            // that point; an IO-Link mode gets image 1. Refreshing the graphical view and calling
            // the tab handler then redraws the current tab.
            this.CreateProjectTree();
            this.InitGraphicalMasterViewWithData();
            tabControlPort_SelectedIndexChanged(this.tabControlPort, EventArgs.Empty);

            logEntry.Text = "Port setting finished...";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            this.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the whole project tree on the UI thread through Invoke, so it can also be
        /// called from worker threads. UpdateProjectTree is true only while the rebuild runs. The
        /// tree keeps actualPort selected only while it belongs to this tree; a node taken from the
        /// old tree is not selected again (Mono would raise AfterSelect for it).
        /// </summary>
        void CreateProjectTree()
        {
            this.Invoke(new MethodInvoker(delegate ()
            {
                this.UpdateProjectTree = true;
                this.tvProject.BeginUpdate();
                this.tvProject.Nodes.Clear();

                TreeNode parent = new TreeNode();
                parent.Name = "project";
                parent.Text = "Project";
                // The root is named "project" and masters become its children, so after a rebuild
                // tvProject.Nodes[0] is this root.
                parent = AddMasterToNode(parent);

                this.tvProject.Nodes.Add(parent);
                if (this.actualPort.TreeView == this.tvProject)
                    this.tvProject.SelectedNode = this.actualPort;
                // ExpandAll runs between BeginUpdate and EndUpdate, so the tree redraws once for
                // the whole rebuild.
                this.tvProject.ExpandAll();
                this.tvProject.EndUpdate();
                this.UpdateProjectTree = false;
            }));
        }

        /// <summary>
        /// Sets actualMasterNode to the first child of the root whose name contains "master_" in
        /// any case. A root with no such child leaves actualMasterNode unchanged. The tree must
        /// already be built, since Nodes[0] is read.
        /// </summary>
        void SelectFirstMaster()
        {
            TreeNode node = tvProject.Nodes[0];
            if (node.Nodes.Count == 0)
                return;

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Name.ToLower().Contains("master_"))
                {
                    actualMasterNode = node.Nodes[i];
                    return;
                }
            }
        }

        /// <summary>
        /// Adds one node per master in ProjectMasterList order. Name is "master_" plus the index,
        /// Text is key, and Tag is UniqueId, which AfterSelect and HighLightMasterNode parse back
        /// to a Guid. Detail nodes are added before the port nodes.
        /// </summary>
        TreeNode AddMasterToNode(TreeNode parent)
        {
            for (int i = 0; i < this.ioLinkProject.ProjectMasterList.Count; i++)
            {
                TreeNode child = new TreeNode();
                child.Name = "master_" + i.ToString();
                child.Text = this.ioLinkProject.ProjectMasterList[i].key;
                child.Tag = this.ioLinkProject.ProjectMasterList[i].UniqueId;

                child = AddMasterDetailsToNode(child, this.ioLinkProject.ProjectMasterList[i]);
                child = AddPortsToMaster(child, this.ioLinkProject.ProjectMasterList[i]);
                parent.Nodes.Add(child);
            }

            return parent;
        }

        /// <summary>
        /// Adds one "masterchild" leaf per property of the master marked Browsable(true), with the
        /// text "display name: value". These leaves get no Tag, which keeps AfterSelect from
        /// treating them as master nodes even though their names also start with "master".
        /// </summary>
        TreeNode AddMasterDetailsToNode(TreeNode parent, IolinkMaster master)
        {

            foreach (var prop in master.GetType().GetProperties())
            {
                if (CheckPropertyBrowsable(prop))
                {
                    try
                    {
                        TreeNode child = new TreeNode();

                        child.Name = "masterchild";
                        // A null value makes ToString throw, as does a throwing getter; the empty
                        // catch then skips just that property.
                        child.Text = GetDisplayName(prop) + ": " + prop.GetValue(master,null).ToString();

                        parent.Nodes.Add(child);
                    }
                    catch (Exception) { }
                }
            }
            return parent;
        }

        /// <summary>
        /// Port nodes are named one-based, "portnode_1", "portnode_2" and so on. AfterSelect and
        /// the device drop parse that number, and the drop subtracts one to get the list index. Tag
        /// holds the port UniqueId, which HighLightMasterNode compares with actualPortId.
        /// </summary>
        TreeNode AddPortsToMaster(TreeNode parent, IolinkMaster master)
        {
            for (int i = 0; i < master.MasterDevicePorts.Count; i++)
            {
                TreeNode child = new TreeNode();
                child.Name = "portnode_" + (i + 1).ToString();
                child.Text = "Port X" + (i + 1).ToString();
                child.Tag = master.MasterDevicePorts[i].UniqueId;

                if (master.MasterDevicePorts[i].PortConfig != null)
                {
                    // The test ignores case: "IOLINK_AUTOSTART" gives image 1 and "DIGITAL_INPUT"
                    // gives image 0. A port without PortConfig keeps the node's default image
                    // indexes.
                    if (master.MasterDevicePorts[i].PortConfig.Mode.ToLower().Contains("iolink"))
                    {
                        child.SelectedImageIndex = 1; child.ImageIndex = 1;
                    }
                    else
                    {
                        child.SelectedImageIndex = 0; child.ImageIndex = 0;
                    }
                }

                parent.Nodes.Add(child);
            }

                return parent;
        }

        /// <summary>
        /// Builds a "configuration" node holding the browsable PortConfig properties, tagged with
        /// the port UniqueId as text. The name "portconfig" sends a selection of it to the third
        /// branch of AfterSelect. A missing PortConfig is created first, so this call can change
        /// the model.
        /// </summary>
        TreeNode AddPortConfigurationToNode(TreeNode parent, MasterDevicePorts masterPort)
        {
            TreeNode child = new TreeNode();
            child.Name = "portconfig";
            child.Tag = masterPort.UniqueId.ToString();
            child.Text = "configuration";

            if (masterPort.PortConfig == null)
                masterPort.PortConfig = new FentavoMasterPortConfiguration();

            foreach (var prop in masterPort.PortConfig.GetType().GetProperties())
            {
                if (CheckPropertyBrowsable(prop))
                {
                    try
                    {
                        TreeNode propertyNode = new TreeNode();

                        propertyNode.Name = prop.Name;
                        // Each property node is named after the property itself; a null value or a
                        // throwing getter skips that property through the catch.
                        propertyNode.Text = GetDisplayName(prop) + ": " + prop.GetValue(masterPort.PortConfig, null).ToString();

                        child.Nodes.Add(propertyNode);
                    }
                    catch (Exception) { }
                }
            }

            parent.Nodes.Add(child);
            return parent;
        }

        /// <summary>
        /// Builds a "status" node the same way from PortStatus. A missing PortStatus is replaced by
        /// a new empty one, so this call can also change the model.
        /// </summary>
        TreeNode AddPortStatusToNode(TreeNode parent, MasterDevicePorts masterPort)
        {
            TreeNode child = new TreeNode();
            child.Name = "portstatus";
            child.Tag = masterPort.UniqueId.ToString();
                child.Text = "status";

            if (masterPort.PortStatus == null)
                masterPort.PortStatus = new obrevex.devices.iolink.PortStatus();

            foreach (var prop in masterPort.PortStatus.GetType().GetProperties())
            {
                if (CheckPropertyBrowsable(prop))
                {
                    try
                    {
                        TreeNode propertyNode = new TreeNode();

                        propertyNode.Name = prop.Name;
                        propertyNode.Text = GetDisplayName(prop) + ": " + prop.GetValue(masterPort.PortStatus, null).ToString();

                        child.Nodes.Add(propertyNode);
                    }
                    catch (Exception) { }
                }
            }

            parent.Nodes.Add(child);
            return parent;
        }

        private void tvProject_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the drag source allows; DragDrop then checks whether the
            // data is a master or a device.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Maps the selected node back to a master by its Guid and stores its position in
        /// SelectedMasterIndex. A Guid that matches no master gives -1 and stops each branch before
        /// the view is refreshed.
        /// </summary>
        private void tvProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Among node names starting with "master", only master nodes carry a Tag; the untagged
            // detail nodes fall through to the next branch.
            if (e.Node.Tag != null && e.Node.Name.ToLower().StartsWith("master"))
            {
                actualMasterNode = e.Node;
                actualIolinkDevice = null;

                Guid uniqueId = Guid.Parse(e.Node.Tag.ToString());

                SelectedMasterIndex = CheckForMaster(uniqueId);
                if (-1 == this.SelectedMasterIndex)
                    return;

                this.InitGraphicalMasterViewWithData();
                tabControlPort.SelectedTab = tabPageOverview;
                // Resets both all-channel combos to their first entry whenever a master is chosen.
                cmbChannelAall.SelectedIndex = 0;
                cmbChannelBall.SelectedIndex = 0;
            }
            else if (e.Node.Name.StartsWith("masterchild") || e.Node.Name.StartsWith("portnode_"))
            {
                actualIolinkDevice = null;
                // Detail nodes and port nodes are direct children of a master node, so Parent is
                // the master.
                actualMasterNode = e.Node.Parent;

                Guid uniqueId = Guid.Parse(this.actualMasterNode.Tag.ToString());

                this.SelectedMasterIndex = CheckForMaster(uniqueId);
                if (-1 == this.SelectedMasterIndex)
                    return;

                this.InitGraphicalMasterViewWithData();

                if (e.Node.Name.StartsWith("portnode_"))
                {
                    int portNumber = Convert.ToInt32(e.Node.Name.Replace("portnode_", ""));

                    // Setting index 0 first makes the move to the port's tab a real index change
                    // even when that tab was already selected. The tab index equals the one-based
                    // port number, so "portnode_3" selects index 3.
                    this.tabControlPort.SelectedIndex = 0;
                    this.tabControlPort.SelectedIndex = portNumber + 0;

                    this.actualPort = e.Node;
                    actualPortId = Guid.Parse(this.actualPort.Tag.ToString());

                    // Recolors the whole tree from the root so the selected master and this port
                    // stand out.
                    this.HighLightMasterNode(this.tvProject.Nodes[0]);
                }
            }
            else if (e.Node.Name.ToLower() == "portconfig" || e.Node.Name.ToLower() == "portstatus")
            {
                // Goes three Parent levels up and expects a master node with a Guid Tag there.
                actualMasterNode = e.Node.Parent.Parent.Parent;

                Guid uniqueId = Guid.Parse(this.actualMasterNode.Tag.ToString());

                this.SelectedMasterIndex = CheckForMaster(uniqueId);
                if (-1 == this.SelectedMasterIndex)
                    return;

                this.InitGraphicalMasterViewWithData();

                tabControlPort.SelectedTab = tabPagePortX1;
            }
        }

        void tvProject_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(IolinkMaster)))
            {
                try
                {
                    IolinkMaster droppedMaster = (IolinkMaster)e.Data.GetData(typeof(IolinkMaster));

                    //create a new device with new unique id
                    droppedMaster.IsOfflineMaster = true;
                    // A fresh Guid makes each dropped master a separate project entry, even if the
                    // same one is dropped twice. Each port then gets a new config with its own
                    // Guid, a MasterUniqueId pointing back to this master, and DIGITAL_INPUT on
                    // both channels.
                    droppedMaster.UniqueId = Guid.NewGuid();

                    for (int i = 0; i < droppedMaster.MasterDevicePorts.Count; i++)
                    {
                        droppedMaster.MasterDevicePorts[i].PortConfig = new FentavoMasterPortConfiguration();
                        droppedMaster.MasterDevicePorts[i].PortConfig.UniqueId = Guid.NewGuid();
                        droppedMaster.MasterDevicePorts[i].PortConfig.MasterUniqueId = droppedMaster.UniqueId;
                        droppedMaster.MasterDevicePorts[i].PortConfig.Mode = "DIGITAL_INPUT";
                        droppedMaster.MasterDevicePorts[i].PortConfig.IqConfiguration = "DIGITAL_INPUT";

                    }


                    // The master list is created on the first drop if the project has none yet.
                    if (ioLinkProject.ProjectMasterList == null)
                        ioLinkProject.ProjectMasterList = new List<IolinkMaster>();

                    ioLinkProject.ProjectMasterList.Add(droppedMaster);
                    CreateProjectTree();
                    InitGraphicalMasterViewWithData();
                }
                catch (Exception ex)
                {
                    // Errors go to the shared exception event instead of leaving the drop handler.
                    ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                }
            }
            else if (e.Data.GetDataPresent(typeof(IolinkDevice)))
            {
                // A device has to be dropped onto a port node whose parent is a master node.
                // Dropped anywhere else, it is ignored. The device replaces any existing
                // configuration of that port and sets it to IO-Link autostart.
                IolinkDevice droppedDevice = (IolinkDevice)e.Data.GetData(typeof(IolinkDevice));

                //create a new device with new unique id
                droppedDevice.UniqueId = Guid.NewGuid();

                // Drop coordinates are in screen space; they must be converted to client
                // coordinates to find the node under the cursor.
                Point point = tvProject.PointToClient(new Point(e.X, e.Y));
                TreeNode portnode = GetProjectNodeAtPoint(point);
                if (portnode == null || !portnode.Name.StartsWith("portnode_")) return;
                actualMasterNode = portnode.Parent;

                Guid uniqueId = Guid.Parse(this.actualMasterNode.Tag.ToString());

                // Finds the owning master by the Guid in the master node's Tag. For "portnode_2",
                // portNumber becomes 1, the second entry of MasterDevicePorts.
                for (int i = 0; i < this.ioLinkProject.ProjectMasterList.Count; i++)
                {
                    if (this.ioLinkProject.ProjectMasterList[i].UniqueId == uniqueId)
                    {
                        //find the right port of the master
                        int portNumber = Convert.ToInt32(portnode.Name.Replace("portnode_", ""));
                        portNumber--;

                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig = new FentavoMasterPortConfiguration();
                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.IoLinkDevice = new IolinkDevice();

                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.IoLinkDevice = droppedDevice;
                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.UniqueId = Guid.NewGuid();
                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.MasterUniqueId = uniqueId;
                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.Mode = "IOLINK_AUTOSTART";
                        this.ioLinkProject.ProjectMasterList[i].MasterDevicePorts[portNumber].PortConfig.IqConfiguration = "DIGITAL_INPUT";


                        // The icon is set on the existing node instead of rebuilding the tree, so
                        // expansion and selection stay as they are.
                        portnode.ImageIndex = 1;
                        portnode.SelectedImageIndex = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the chosen interface name on the UI thread and looks for the NetworkInterface in
        /// interfaces with that Name; the first match wins. It returns what IdentifyRequest gives
        /// for that interface, or for null if no name matched, with 5000 as its second argument.
        /// </summary>
        List<obrevex.protocol.NetIdentDefines.NID_TELEGRAM_Ttag> RunNetIdentSearch()
        {
            string selectedIFace = string.Empty;

            // Invoke waits for the delegate to finish, so selectedIFace is set before the lookup
            // reads it. The return inside ends only the delegate, not the method.
            this.Invoke(new MethodInvoker(delegate ()
            {
                if (cmbInterFaceList.SelectedIndex == -1)
                {
                    logEntry.Text = "Please select an interface in the dropdown list, where the devices are attached!";
                    logEntry.Color = Color.Red;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                    return;
                }

                selectedIFace = cmbInterFaceList.SelectedItem.ToString();
            }));

            NetIdentFunction netident = new NetIdentFunction();
            NetworkInterface networkInterface = null;
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i].Name == selectedIFace)
                {
                    networkInterface = interfaces[i];
                    break;
                }
            }

            return netident.IdentifyRequest(networkInterface, 5000);
        }

        /// <summary>
        /// Reports whether a MAC address starts with the start value of any entry in addressRange,
        /// ignoring case. The first match returns true; an empty range list gives false.
        /// </summary>
        bool CheckForDeviceOfInterest(string macAddress)
        {
            for (int i = 0; i < this.addressRange.address_range.Count; i++)
            {
                if (macAddress.ToLower().StartsWith(this.addressRange.address_range[i].start.ToLower()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the text of a DisplayName attribute declared on the property itself, or the
        /// property name when there is none.
        /// </summary>
        private static string GetDisplayName(PropertyInfo info)
        {
            var attributes = info.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), false);
            if ((attributes == null) || (attributes.Length == 0))
                return info.Name;
            return ((System.ComponentModel.DisplayNameAttribute)attributes[0]).DisplayName;
        }

        /// <summary>
        /// Only properties explicitly marked Browsable(true) pass; a property without the attribute
        /// is hidden, unlike the default of a PropertyGrid.
        /// </summary>
        private static bool CheckPropertyBrowsable(PropertyInfo info)
        {
            var attributes = info.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false);
            return (attributes != null) && (attributes.Length != 0) && (((System.ComponentModel.BrowsableAttribute)attributes[0]).Browsable);
        }

        /// <summary>
        /// Linear search for the master's position in ProjectMasterList: the first match wins, and
        /// -1 means not found.
        /// </summary>
        int CheckForMaster(Guid uniqueId)
        {
            for (int i = 0; i < this.ioLinkProject.ProjectMasterList.Count; i++)
            {
                if (this.ioLinkProject.ProjectMasterList[i].UniqueId == uniqueId)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns the port of this master with the given UniqueId, or null when none matches.
        /// </summary>
        private MasterDevicePorts GetPortDetails(IolinkMaster master, Guid portId)
        {
            for (int i = 0; i < master.MasterDevicePorts.Count; i++)
            {
                if (master.MasterDevicePorts[i].UniqueId== portId)
                    return master.MasterDevicePorts[i];
            }

            return null;
        }

        /// <summary>
        /// Walks the tree depth-first, coloring each child's subtree before the child itself. A
        /// tagged node whose Guid equals the selected master's UniqueId or actualPortId gets white
        /// text on dark blue. Every other tagged node is reset to black on white, so only the
        /// current master and port stay highlighted. Untagged nodes keep their colors, and every
        /// Tag must be Guid text for Guid.Parse.
        /// </summary>
        void HighLightMasterNode(TreeNode parent)
        {
            for (int i = 0; i < parent.Nodes.Count; i++)
            {
                if (parent.Nodes.Count > 0)
                    HighLightMasterNode(parent.Nodes[i]);

                // SelectedMasterIndex must be at least 0 before it is used to index
                // ProjectMasterList.
                if (parent.Nodes[i].Tag != null & this.SelectedMasterIndex >= 0)
                {
                    if (this.ioLinkProject.ProjectMasterList[this.SelectedMasterIndex].UniqueId == Guid.Parse(parent.Nodes[i].Tag.ToString()))
                    {
                        parent.Nodes[i].BackColor = Color.DarkBlue;
                        parent.Nodes[i].ForeColor = Color.White;
                    }
                    else if (Guid.Parse(parent.Nodes[i].Tag.ToString()) == actualPortId)
                    {
                        parent.Nodes[i].BackColor = Color.DarkBlue;
                        parent.Nodes[i].ForeColor = Color.White;
                    }
                    else
                    {
                        parent.Nodes[i].BackColor = Color.White;
                        parent.Nodes[i].ForeColor = Color.Black;
                    }
                }
            }
        }
    }
}
