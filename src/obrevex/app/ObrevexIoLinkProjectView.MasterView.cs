/*
 * Fills and drives the master detail panel of the IO-Link project view. For the selected entry in
 * ioLinkProject.ProjectMasterList, it copies the master's identity fields into text boxes, loads a
 * product picture, and turns each port's stored Mode and IqConfiguration strings into selections
 * on the per-port X1 to X8 combo boxes. The status and configuration buttons map their Tag to a
 * zero-based port index and pass the one-based port number to the port's PortStatus or PortConfig
 * object. After a successful configuration read, the project tree and this view are rebuilt while
 * UpdateProjectTree is true; comboBoxConfig_SelectedIndexChanged returns early while that flag or
 * ShowProgressRunning is set, so only user changes reach buttonSetConfig_Click. The catalogue
 * trees start copy drag operations carrying masters or devices, and progress messages are sent by
 * setting the shared logEntry and raising FentavoEventHandler.NewApplicationEntryEvent.
 */
using System.IO;
using System.Windows.Forms;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.protocol;
using obrevex.shared;
using obrevex.shared.auxilliary;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using Timer = System.Threading.Timer;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        /// <summary>
        /// Copies the selected master's data into the detail controls and ends by highlighting it
        /// in the project tree. Nothing is filled when SelectedMasterIndex is negative. An
        /// unrecognised port Mode or IqConfiguration string returns from the whole method, so later
        /// ports keep their old selections and the tree highlight is skipped.
        /// </summary>
        private void InitGraphicalMasterViewWithData()
        {
            // The detail panel is revealed once the project holds at least one master; this method
            // never hides it again, even if the list later becomes empty.
            if (!splitContainerDetail.Visible && ioLinkProject.ProjectMasterList.Count > 0)
            {
                splitContainerDetail.Visible = true;
            }

            // A negative index means no master is selected, so the boxes, picture and selectors
            // keep whatever they showed before.
            if (SelectedMasterIndex >= 0)
            {
                // Fill in the boxes
                txtProductId.Text =
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex].productId;
                txtProductName.Text =
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex].productName;
                txtItemDescription.Text =
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex].key;
                // Fieldbus, MAC and IP come straight from the master object; no formatting or
                // validation is applied here.
                txtFieldbus.Text = ioLinkProject.ProjectMasterList[SelectedMasterIndex].fieldbus;
                txtMac.Text = ioLinkProject.ProjectMasterList[SelectedMasterIndex].MAC;
                txtIp.Text = ioLinkProject.ProjectMasterList[SelectedMasterIndex].ip;

                // Load image
                string imageApp = Application.StartupPath + "\\MasterImages\\" +
                                  txtProductId.Text + ".jpg";
                // The picture path is built from the startup folder, MasterImages and the product
                // id just written to txtProductId. A product id of AB12 looks for
                // MasterImages\AB12.jpg. When no such file exists, the previous master's picture
                // stays on screen.
                if
                    (File.Exists(imageApp))
                {
                    // Image.FromFile keeps the file open for as long as the image lives, so the
                    // previous image is released once it is replaced.
                    Image previousImage = picMaster.Image;
                    picMaster.Image = Image.FromFile(imageApp);
                    previousImage?.Dispose();
                    // Zoom scales the picture to fit the box while keeping its aspect ratio.
                    picMaster.SizeMode = PictureBoxSizeMode.Zoom;
                    picMaster.Refresh();
                }

                // Get port mode
                for (int pCnt = 0;
                    pCnt < ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts
                        .Count;
                    pCnt++)
                {
                    // Ports are matched by lower-cased name, so Port X1 and PORT X1 both reach the
                    // first case. Names outside port x1 to port x8 are passed over, and the order
                    // of MasterDevicePorts decides which port is handled last.
                    switch
                        (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].Name.ToLower())
                    {
                        // Each port drives two selectors: the A box shows the port Mode and the B
                        // box the IqConfiguration. A port without a PortConfig keeps its previous
                        // selections in both boxes.
                        case "port x1":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                // DIGITAL_OUTPUT and DIGITAL_INPUT must match exactly, while any
                                // Mode beginning with DEACTIVATED or IOLINK is accepted, so
                                // IOLINK_AUTOSTART also selects IO-Link.
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX1A.SelectedItem = "Digital Output";
                                    // tableLayoutIolink is one panel shared by all ports, and
                                    // every case sets it, so after the loop it reflects the last
                                    // configured port in list order. For example, X1 in IOLINK
                                    // followed by X2 in DIGITAL_INPUT leaves it hidden.
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX1A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX1A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX1A.SelectedItem = "IO-Link";
                                    // Only an IO-Link mode shows the IO-Link table.
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    // For example, an unknown Mode on X1 leaves the selectors of
                                    // X2 to X8 showing whatever they held before.
                                    return;
                                }

                                // The B selector accepts only the exact strings DIGITAL_OUTPUT and
                                // DIGITAL_INPUT; no Deactivated or IO-Link value is mapped for it.
                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX1B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX1B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    // This return happens after the A selector of this port has
                                    // already been set, so the port can end up half updated.
                                    return;
                                }
                            }

                            break;
                        // Port X2 uses the same mapping, writing to comboBoxConfigX2A and
                        // comboBoxConfigX2B.
                        case "port x2":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX2A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX2A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX2A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX2A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                // For example, an IqConfiguration of DIGITAL_INPUT on X2 selects
                                // Digital Input in comboBoxConfigX2B.
                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX2B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX2B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X3 uses the same mapping into comboBoxConfigX3A and
                        // comboBoxConfigX3B.
                        case "port x3":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX3A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX3A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX3A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX3A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX3B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX3B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X4 uses the same mapping into comboBoxConfigX4A and
                        // comboBoxConfigX4B.
                        case "port x4":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX4A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX4A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX4A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX4A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX4B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX4B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X5 uses the same mapping into comboBoxConfigX5A and
                        // comboBoxConfigX5B.
                        case "port x5":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX5A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX5A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX5A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX5A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX5B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX5B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X6 uses the same mapping into comboBoxConfigX6A and
                        // comboBoxConfigX6B.
                        case "port x6":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX6A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX6A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX6A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX6A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX6B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX6B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X7 uses the same mapping into comboBoxConfigX7A and
                        // comboBoxConfigX7B.
                        case "port x7":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX7A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX7A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX7A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX7A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX7B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX7B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                        // Port X8 uses the same mapping into comboBoxConfigX8A and
                        // comboBoxConfigX8B; any X8 port that appears later in the list has the
                        // final say over tableLayoutIolink.
                        case "port x8":
                            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig != null)
                            {
                                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                    "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX8A.SelectedItem = "Digital Output";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX8A.SelectedItem = "Digital Input";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("DEACTIVATED"))
                                {
                                    comboBoxConfigX8A.SelectedItem = "Deactivated";
                                    tableLayoutIolink.Visible = false;
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig.Mode
                                        .StartsWith("IOLINK"))
                                {
                                    comboBoxConfigX8A.SelectedItem = "IO-Link";
                                    tableLayoutIolink.Visible = true;
                                }
                                else
                                {
                                    return;
                                }

                                if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_OUTPUT")
                                {
                                    comboBoxConfigX8B.SelectedItem = "Digital Output";
                                }
                                else if
                                    (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[pCnt].PortConfig
                                        .IqConfiguration ==
                                     "DIGITAL_INPUT")
                                {
                                    comboBoxConfigX8B.SelectedItem = "Digital Input";
                                }
                                else
                                {
                                    return;
                                }
                            }

                            break;
                    }
                }
            }

            // Highlight master in project tree
            if (tvProject.Nodes.Count > 0)
            {
                // The search starts at the first root node of tvProject; with an empty tree,
                // nothing is highlighted.
                HighLightMasterNode(tvProject.Nodes[0]);
            }
        }

        #region Public Members

        private void InitializeGraphicalMasterView()
        {
        }

        /// <summary>
        /// Starts a copy drag from the master catalogue when the left mouse button drags a node,
        /// carrying the node's Tag cast to IolinkMaster as the payload.
        /// </summary>
        private void tvMasterCatalogue_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IolinkMaster master = (e.Item as TreeNode).Tag as IolinkMaster;
                DoDragDrop(master, DragDropEffects.Copy);
            }
        }

        private void AddMasterToProject(IolinkMaster master, int insertState)
        {
            switch (insertState)
            {
                case 0:
                    break;
                case 1:
                    break;
            }
        }

        private void UpdateMasterInProject()
        {
        }

        private void AddPortToMaster()
        {
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Rebuilds the interface choices through SetInterfaceList when the reload button is
        /// pressed.
        /// </summary>
        private void buttonReloadInterfaces_Click(object sender, EventArgs e)
        {
            SetInterfaceList();
        }

        /// <summary>
        /// Stores the text of the chosen interface in the user settings and saves them at once, so
        /// the choice persists across restarts of the application.
        /// </summary>
        private void cmbInterFaceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.LastSelectedInterface = cmbInterFaceList.SelectedItem.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Starts a copy drag only when the dragged node's Tag is an IolinkDevice. Nodes carrying
        /// anything else, including a null Tag, start no drag.
        /// </summary>
        private void tvDeviceCatalogue_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                object formObject = (e.Item as TreeNode).Tag as IolinkDevice;
                if (formObject != null)
                {
                    DoDragDrop(formObject, DragDropEffects.Copy);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// mousePos must already be in tvProject client coordinates; GetNodeAt returns null when no
        /// node lies at that point.
        /// </summary>
        private TreeNode GetProjectNodeAtPoint(Point mousePos)
        {
            return tvProject.GetNodeAt(mousePos);
        }

        #endregion

        /// <summary>
        /// While something is dragged over the project tree, paints the port node under the pointer
        /// dark blue and resets its two visible neighbours to white. Moving one row up or down
        /// therefore clears the previous mark.
        /// </summary>
        private void tvProject_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // DragEventArgs reports screen coordinates, so they are converted to the tree's
                // client space before the hit test.
                Point point = tvProject.PointToClient(new Point(e.X, e.Y));
                TreeNode node = tvProject.GetNodeAt(point.X, point.Y);

                // Only nodes whose Name starts with portnode, in any letter case, are marked. Over
                // empty space, node is null and the exception raised by node.Name is swallowed by
                // the catch below, so the drag carries on unchanged.
                if (node.Name.ToLower().StartsWith("portnode"))
                {
                    if (node.PrevVisibleNode != null)
                    {
                        node.PrevVisibleNode.BackColor = Color.White;
                    }

                    if (node.NextVisibleNode != null)
                    {
                        node.NextVisibleNode.BackColor = Color.White;
                    }

                    node.BackColor = Color.DarkBlue;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads one port's state from the selected master. The button's Tag picks the port:
        /// GET_STATE_X4 gives index 3, and port number 4 is passed to GetPortState.
        /// </summary>
        private void buttonGetStatus_Click(object sender, EventArgs e)
        {
            int portIndex = -1;
            Button clickedButton = sender as Button;

            if (clickedButton.Tag.ToString() == "GET_STATE_X1")
            {
                portIndex = 0;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X2")
            {
                portIndex = 1;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X3")
            {
                portIndex = 2;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X4")
            {
                portIndex = 3;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X5")
            {
                portIndex = 4;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X6")
            {
                portIndex = 5;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X7")
            {
                portIndex = 6;
            }
            else if (clickedButton.Tag.ToString() == "GET_STATE_X8")
            {
                portIndex = 7;
            }
            else
            {
                // A Tag outside GET_STATE_X1 to GET_STATE_X8 does nothing.
                return;
            }

            // GetPortState receives the master and the one-based port number and reports success
            // as a bool; on false, no text box changes.
            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortStatus.GetPortState(
                ioLinkProject.ProjectMasterList[SelectedMasterIndex], portIndex + 1))
            {
                // Only the X1 result is copied, into txtStateX1A, from StatusInfo; for X2 to X8
                // the state is read but not shown by this handler.
                if (clickedButton.Tag.ToString() == "GET_STATE_X1")
                {
                    txtStateX1A.Text = ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortStatus
                        .StatusInfo;
                }
            }
        }

        /// <summary>
        /// Reads one port's configuration from the selected master. For a port in IOLINK_AUTOSTART
        /// it also fetches the device identification and its IODD, then rebuilds the project tree
        /// and refills this view from the new data.
        /// </summary>
        private void buttonGetConfig_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored at the end of the method and on the failed port-state
            // path.
            this.Cursor = Cursors.WaitCursor;

            int portIndex = -1;
            int portNumber = -1;
            Button clickedButton = sender as Button;

            if (clickedButton.Tag.ToString() == "GET_CONFIG_X1")
            {
                portIndex = 0;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X2")
            {
                portIndex = 1;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X3")
            {
                portIndex = 2;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X4")
            {
                portIndex = 3;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X5")
            {
                portIndex = 4;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X6")
            {
                portIndex = 5;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X7")
            {
                portIndex = 6;
            }
            else if (clickedButton.Tag.ToString() == "GET_CONFIG_X8")
            {
                portIndex = 7;
            }
            else
            {
                return;
            }

            // Port numbers are one-based: GET_CONFIG_X3 gives index 2 and port number 3, which
            // appears in the log text and is passed to the master.
            portNumber = portIndex + 1;


            // get configuration
            logEntry.Text = $"Start reading port configuration port: X{portNumber}...";
            // logEntry is a single shared object whose Text and Color are overwritten before each
            // NewApplicationEntryEvent, so each message replaces the previous values.
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            // When the read fails, nothing below runs except restoring the cursor, so the tree and
            // view keep their old contents.
            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.GetPortConfiguration(
                ioLinkProject.ProjectMasterList[SelectedMasterIndex],portNumber))
            {
                // After a successful read, an empty black entry is raised following the green
                // start message.
                logEntry.Text = "";
                logEntry.Color = Color.Black;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                // Only the exact Mode IOLINK_AUTOSTART triggers the device lookup; every other
                // mode goes straight to the tree refresh.
                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.Mode == "IOLINK_AUTOSTART")
                {
                    // GetPortIdentification is called on the existing IoLinkDevice instance, so
                    // one is created first when the port has none.
                    if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice == null)
                    {
                        ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice = new IolinkDevice();
                    }
                    // get port identification
                    logEntry.Text = "Get the port identification from master...";
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                    // The returned object replaces the port's device. The master's ip and the
                    // port's DeviceAlias are passed to the identification call.
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex]
                        .MasterDevicePorts[portIndex].PortConfig.IoLinkDevice =
                        ioLinkProject.ProjectMasterList[SelectedMasterIndex]
                            .MasterDevicePorts[portIndex].PortConfig.IoLinkDevice.GetPortIdentification(
                                IOLinkProject.ProjectMasterList[SelectedMasterIndex].ip, ioLinkProject.ProjectMasterList[SelectedMasterIndex]
                                .MasterDevicePorts[portIndex].PortConfig.DeviceAlias);

                    // get IODD online
                    logEntry.Text = "Get the IODD information from the IODD-Finder website...";
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                    // A failed port-state read abandons the rest of the handler, including the
                    // IODD step, the tree refresh and the view update.
                    if (!ioLinkProject.ProjectMasterList[SelectedMasterIndex]
                        .MasterDevicePorts[portIndex].PortStatus.GetPortState(
                            ioLinkProject.ProjectMasterList[SelectedMasterIndex], portNumber))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // A port with nothing plugged in has no identification, so there is no
                    // device to look up.
                    if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice != null)
                        ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice =
                            GetIoddOnline(ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice);

                    // Process IODD data
                    if
                        (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig.IoLinkDevice != null)
                    {
                        // The device's IODDPath folder is searched for XML files at its top level.
                        string[] iddFilePath =
                            Directory.GetFiles(
                                ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig
                                    .IoLinkDevice.IODDPath, "*.xml");
                        // HandleIodd runs only when exactly one XML file is found; zero or several
                        // files skip processing without a log message.
                        if (iddFilePath.Length == 1)
                        {
                            logEntry.Text = "Process IODD data...";
                            logEntry.Color = Color.Black;
                            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                            // HandleIodd receives the file, the master and the port configuration,
                            // so the parsed IODD can be tied to this port.
                            HandleIodd(iddFilePath[0],ioLinkProject.ProjectMasterList[SelectedMasterIndex],
                                ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[portIndex].PortConfig);
                        }
                    }
                }


                logEntry.Text = "Refresh the project tree...";
                logEntry.Color = Color.Black;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                // The tree is rebuilt from the project data before the detail view is refilled, so
                // the highlight in InitGraphicalMasterViewWithData applies to the new nodes.
                CreateProjectTree();
                // The selectors are set from the configuration just read, so comboBoxConfig's
                // change handler must not send them back to the master as a new configuration.
                UpdateProjectTree = true;
                InitGraphicalMasterViewWithData();
                UpdateProjectTree = false;
                // The tab-change handler is called directly, as if the selection had changed, so
                // the currently shown port tab is refilled without the user switching tabs.
                tabControlPort_SelectedIndexChanged(tabControlPort, EventArgs.Empty);


                logEntry.Text = "Get configuration finished...";
                logEntry.Color = Color.Black;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
            }

            // This line is reached both after a successful update and after a failed configuration
            // read.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Performs the same persistence as cmbInterFaceList_SelectedIndexChanged, storing and
        /// saving the selected interface text.
        /// </summary>
        private void cmbInterFaceList_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Properties.Settings.Default.LastSelectedInterface = cmbInterFaceList.SelectedItem.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Sets the form's cursor, not the button's. The hand cursor stays until MouseLeave
        /// restores the default.
        /// </summary>
        private void buttonSearchMasterOnNetwork_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void buttonSearchMasterOnNetwork_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Forwards a change on a port selector to buttonSetConfig_Click as if that port's
        /// set-config button had been pressed, but only while that port's tab is the one shown.
        /// </summary>
        private void comboBoxConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While a progress display runs, selector changes are ignored.
            if (ShowProgressRunning)
            {
                return;
            }

            // Changes made while UpdateProjectTree is set come from refilling the view, not from
            // the user.
            if (UpdateProjectTree)
            {
                return;
            }

            // The combo box Tag picks the set-config button and the one-based port; for example,
            // CONFIG_X5 selects buttonSetConfigX5 and port 5.
            string tag = (sender as ComboBox).Tag.ToString();

            int currentTab = tabControlPort.SelectedIndex;

            int currentPort = -1;

            // The new Button is only a placeholder; a matching tag replaces it with the port's
            // real set-config button.
            Button button = new Button();

            if (tag == "CONFIG_X1")
            {
                button = buttonSetConfigX1;
                currentPort = 1;
            }
            else if (tag == "CONFIG_X2")
            {
                button = buttonSetConfigX2;
                currentPort = 2;
            }
            else if (tag == "CONFIG_X3")
            {
                button = buttonSetConfigX3;
                currentPort = 3;
            }
            else if (tag == "CONFIG_X4")
            {
                button = buttonSetConfigX4;
                currentPort = 4;
            }
            else if (tag == "CONFIG_X5")
            {
                button = buttonSetConfigX5;
                currentPort = 5;
            }
            else if (tag == "CONFIG_X6")
            {
                button = buttonSetConfigX6;
                currentPort = 6;
            }
            else if (tag == "CONFIG_X7")
            {
                button = buttonSetConfigX7;
                currentPort = 7;
            }
            else if (tag == "CONFIG_X8")
            {
                button = buttonSetConfigX8;
                currentPort = 8;
            }

            // The tab index is compared directly with the port number. A change on CONFIG_X3 while
            // tab 3 is selected sends the configuration, while the same change with tab 2 selected
            // does nothing.
            if (currentTab == currentPort)
            {
                buttonSetConfig_Click(button, EventArgs.Empty);
            }
        }

        private void buttonOpenIODD_Click_1(object sender, EventArgs e)
        {
        }
    }
}
