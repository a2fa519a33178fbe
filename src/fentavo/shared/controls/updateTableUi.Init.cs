/*
 * Sets up the firmware-update device grid and its network search settings. InitControl builds the
 * grid over a DataTable, adds unbound action, checkbox, details and version columns, loads the
 * single JSON version catalogue, and applies the saved theme and culture. LoadGrid runs per
 * protocol: it clears the rows and the device list, fills the version drop-down from the catalogue
 * and rebuilds the interface, address and range fields from saved settings. Picking a version
 * triggers showUpdateAction, which compares it with the device's current version and ticks the
 * row, while the dirty-state handler keeps the Update button in step with the ticks. Handlers
 * index MyDevices by grid row number, so the device list and the rows must stay in the same order.
 */
#region Includes

using IPAddressRangeSpace;
using obrevex.shared.controls.udt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using UpdateToolJsonFileUtils;
using Properties = obrevex.shared.controls.udt.Properties;

#endregion

namespace fentavo.shared.controls
{
    public partial class updateTableUi : UserControl
    {
        /// <summary>
        /// Must run once before LoadGrid and before any grid handler fires, because it creates
        /// deviceTable, rm, the added columns and JsonGlobalInfo, all of which those methods read.
        /// </summary>
        public void InitControl()
        {
            this.InitVisabilityControl();
            netIdentFunc.FentavoEventHandler = FentavoEventHandler;
            deviceTable = DeviceTable.CreateDeviceTable();
            dgDeviceData.DataSource = deviceTable;
            // rm reads the "resource" base name from the controls\languageResources folder under
            // the startup path. Every numbered text key used below, such as "51" or "22", is
            // looked up through it.
            rm = ResourceManager.CreateFileBasedResourceManager("resource", System.Windows.Forms.Application.StartupPath + @"\controls\languageResources", null);


            // These columns come from the bound table and are hidden; their values stay in the
            // table for other code.
            dgDeviceData.Columns["nidTelegram"].Visible = false;
            dgDeviceData.Columns["PowerCycle"].Visible = false;
            dgDeviceData.Columns["Update"].Visible = false;
            // The hidden bound column gives up the name, so "Update" finds the checkbox column
            // added below; it stays bound to the table's "Update" field.
            dgDeviceData.Columns["Update"].Name = "Update value";
            // The station name column applies only to Profinet. LoadGrid sets this again because
            // the protocol can change after init.
            dgDeviceData.Columns["Pn station name"].Visible = protocol == Protocol.IndustrialProtocol.Profinet;

            var updateActionColumn = new DataGridViewTextBoxColumn()
            {
                Name = "Update action",
            };

            // Unbound column whose text and colour are written by showUpdateAction.
            dgDeviceData.Columns.Add(updateActionColumn);

            // Every checkbox starts read-only; showUpdateAction unlocks and ticks a single cell
            // once a version comparison for that row succeeds. Header clicks switch the header
            // text between keys "50" and "51".
            var cBoxColumn = new DataGridViewCheckBoxColumn()
            {
                Name = "Update",
                HeaderText = "Update " + rm.GetString("51"),
                Width = 40,
                ReadOnly = true

            };

            dgDeviceData.Columns.Add(cBoxColumn);

            // NullValue gives every button the text of key "22" without storing a value per row; a
            // click is handled by DgDeviceData_CellContentClick.
            var details = new DataGridViewButtonColumn()
            {
                Name = "Details",
                DefaultCellStyle = { NullValue = rm.GetString("22"), }
            };

            dgDeviceData.Columns.Add(details);
            dgDeviceData.Columns["Details"].Visible = false;

            // Make all columns readonly:
            var colNo = dgDeviceData.Columns["No."];
            var colIP = dgDeviceData.Columns["IP"];
            var colMac = dgDeviceData.Columns["Mac"];
            var colName = dgDeviceData.Columns["Name"];
            var colPnStationName = dgDeviceData.Columns["Pn station name"];
            var colSerialNo = dgDeviceData.Columns["Serial No."];
            var colProdDate = dgDeviceData.Columns["Production Date"];
            var colFwVer = dgDeviceData.Columns["Fw No."];
            var colIoc = dgDeviceData.Columns["IOC FW"];
            var colStatus = dgDeviceData.Columns["Update Status"];
            var colUpdateAction = dgDeviceData.Columns["Update action"];
            colStatus.ReadOnly = colUpdateAction.ReadOnly = true;
            colIoc.ReadOnly = colFwVer.ReadOnly = colProdDate.ReadOnly = colSerialNo.ReadOnly = colPnStationName.ReadOnly = colName.ReadOnly = colMac.ReadOnly = colIP.ReadOnly = colNo.ReadOnly = true;

            // DropDownList stops free typing, so each selection must be an item that
            // SetInterfaceList or SetIpList added.
            cmbInterface.DropDownStyle = cmbIpSelection.DropDownStyle = ComboBoxStyle.DropDownList;

            // Unbound version column; LoadGrid sets its DataSource for the current protocol, and a
            // change of value runs showUpdateAction through CellValueChanged.
            var combocolumn = new DataGridViewComboBoxColumn
            {
                Name = "Select version",
                DropDownWidth = 160,
                Width = 90,
                FlatStyle = FlatStyle.Flat
            };

            dgDeviceData.Columns.Add(combocolumn);

            // The catalogue folder is the resource JsonPath under the folder of the running
            // assembly.
            var jsonPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            jsonPath = Path.Combine(jsonPath, Properties.Resources.JsonPath);
            var jsonFiles = Directory.GetFiles(jsonPath, "*.json");
            // Exactly one .json file is accepted; with none or several the control shows an error,
            // disposes itself, asks the application to exit and returns before any handler is
            // attached.
            if (jsonFiles.Count() != 1)
            {
                MessageBox.Show("There should be only one json file at path " + jsonPath, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Dispose();
                System.Windows.Forms.Application.Exit();
                return;
            }

            // GetFiles returns rooted paths here and Path.Combine returns a rooted second argument
            // unchanged, so jsonFile is that file's full path.
            var jsonFile = Path.Combine(jsonPath, jsonFiles[0]);
            if (!File.Exists(jsonFile))
                this.ImportUpdateFiles();

            JsonGlobalInfo = new JsonGlobalInfo(jsonFile);


            dgDeviceData.CellValueChanged += this.dgDeviceData_CellValueChanged;
            dgDeviceData.CurrentCellDirtyStateChanged += this.dgDeviceData_CurrentCellDirtyStateChanged;
            // The Update button stays off until some row is ticked; showUpdateAction and the
            // dirty-state handler turn it on.
            btnUpdate.Enabled = false;

            // Rows must keep their order, because handlers pair grid row i with MyDevices[i]; a
            // sort would pair rows with the wrong devices.
            foreach (DataGridViewColumn col in dgDeviceData.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            #region themes

            Themes.Add(new Theme()
            {
                Name = "Plum",
                ToolStripColor = Color.White,
                HeaderColor1 = Color.Thistle,
                HeaderColor2 = Color.Indigo,
                BodyColor1 = Color.White,
                BodyColor2 = Color.Black,
                InstructionsColor1 = Color.Indigo,
                InstructionsColor2 = Color.Thistle,
                LogColor1 = Color.Thistle,
                LogColor2 = Color.Black,
                StationNameSearch_BodyColor = Color.Indigo,
                StationNameSearch_TextColor = Color.White,
            });

            Themes.Add(new Theme()
            {
                Name = "Classic",
                ToolStripColor = Color.White,
                HeaderColor1 = Color.White,
                HeaderColor2 = Color.DimGray,
                BodyColor1 = Color.White,
                BodyColor2 = Color.Black,
                InstructionsColor1 = Color.AliceBlue,
                InstructionsColor2 = Color.Navy,
                LogColor1 = Color.White,
                LogColor2 = Color.Black,
                StationNameSearch_BodyColor = Color.LightSeaGreen,
                StationNameSearch_TextColor = Color.White
            });

            Themes.Add(new Theme()
            {
                Name = "Spring",
                ToolStripColor = Color.FromArgb(211, 255, 224),
                HeaderColor1 = Color.FromArgb(211, 255, 224),
                HeaderColor2 = Color.Black,
                BodyColor1 = Color.FromArgb(211, 255, 224),
                BodyColor2 = Color.Black,
                InstructionsColor1 = Color.FromArgb(0, 61, 18),
                InstructionsColor2 = Color.FromArgb(211, 255, 224),
                LogColor1 = Color.FromArgb(211, 255, 224),
                LogColor2 = Color.Black,
                StationNameSearch_BodyColor = Color.FromArgb(211, 255, 224),
                StationNameSearch_TextColor = Color.Black
            });

            Themes.Add(new Theme()
            {
                Name = "Dark",
                ToolStripColor = Color.FromArgb(0, 37, 96),
                HeaderColor1 = Color.FromArgb(0, 37, 96),
                HeaderColor2 = Color.White,
                BodyColor1 = Color.FromArgb(0, 37, 96),
                BodyColor2 = Color.White,
                InstructionsColor1 = Color.FromArgb(0, 37, 96),
                InstructionsColor2 = Color.White,
                LogColor1 = Color.White,
                LogColor2 = Color.Black,
                StationNameSearch_BodyColor = Color.FromArgb(0, 37, 96),
                StationNameSearch_TextColor = Color.White,
            });

            // First throws InvalidOperationException when the saved theme name matches none of the
            // four names above.
            SelectedTheme = Themes.Where(t => t.Name == Properties.Settings.Default.Theme).First();
            var selectedCulture = Properties.Settings.Default.Culture;
            // The theme is applied before the saved culture is set.
            this.SetTheme();
            this.SetLanguage(selectedCulture);
            #endregion
        }

        /// <summary>
        /// Maps the saved protocol number to its Select method. NotSet, or any number not listed,
        /// leaves the current protocol as it is.
        /// </summary>
        public void LoadProtocol()
        {
            switch (Properties.Settings.Default.SelectedProtocol)
            {
                case (int)Protocol.IndustrialProtocol.Profinet:
                    this.SelectProfinet();
                    break;

                case (int)Protocol.IndustrialProtocol.EthernetIp:
                    this.SelectEthernetIp();
                    break;

                case (int)Protocol.IndustrialProtocol.Ethercat:
                    this.SelectEthercat();
                    break;

                case (int)Protocol.IndustrialProtocol.NotSet:
                    break;
            }
        }

        #region INIT

        /// <summary>
        /// The search selector and the single-function menu are shown only when their matching
        /// flags are set.
        /// </summary>
        private void InitVisabilityControl()
        {
            if (_SelectSearchFunction)
                toolStripComboBox1.Visible = true;
            else
                toolStripComboBox1.Visible = false;

            if (_SingleFunctionMenu)
                toolStripDropDownButton1.Visible = true;
            else
                toolStripDropDownButton1.Visible = false;
        }


        /// <summary>
        /// The table rows and MyDevices are both emptied here, so they start aligned for the
        /// devices a search adds.
        /// </summary>
        private void LoadGrid()
        {
            this.deviceTable.Clear();
            MyDevices = new List<DeviceData>();

            rtfDescription.Text = rm.GetString("23");

            var combocolumn = (DataGridViewComboBoxColumn)(dgDeviceData.Columns["Select version"]);
            dgDeviceData.Columns["Pn station name"].Visible = protocol == Protocol.IndustrialProtocol.Profinet;
            // Each catalogue entry contributes its string for the current protocol, and blank or
            // whitespace-only strings are skipped. An entry with Profinet "2.1" and an empty
            // EthernetIp string appears only in the Profinet list. With NotSet the previous
            // DataSource stays.
            if (protocol == Protocol.IndustrialProtocol.Profinet)
                combocolumn.DataSource = JsonGlobalInfo.Versions.Select(x => x.Profinet).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();
            else if (protocol == Protocol.IndustrialProtocol.EthernetIp)
                combocolumn.DataSource = JsonGlobalInfo.Versions.Select(x => x.EthernetIp).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();
            else if (protocol == Protocol.IndustrialProtocol.Ethercat)
                combocolumn.DataSource = JsonGlobalInfo.Versions.Select(x => x.Ethercat).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();

            // Settings are loaded first, because SetInterfaceList and SetIpList look for the saved
            // interface and address, and SetIpRange reads the saved range.
            this.LoadSettings();
            this.LoadOemData();
            // Clearing both selections and the stored previous indexes to -1 lets the rebuilt
            // lists choose from settings, not from the last run.
            cmbIpSelection.SelectedIndex = -1;
            cmbInterface.SelectedIndex = -1;
            prevIdxIntCmb = prevIdxIpCmb = -1;
            this.SetInterfaceList();
            this.SetIpList();
            this.SetIpRange();
            dgDeviceData.DoubleBuffered(true);
            // Index 0 requires toolStripComboBox1 to hold at least one item.
            toolStripComboBox1.SelectedIndex = 0;
            btnUpdate.Enabled = false;
        }

        /// <summary>
        /// Stores the chosen version on the row's device and looks up the first catalogue entry
        /// whose string for the current protocol equals it; EtherCAT is used for any protocol other
        /// than Profinet or EthernetIp. A blank "Fw No." cell returns after storing the version but
        /// before the checkbox or the action text are touched.
        /// </summary>
        private void showUpdateAction(int row)
        {
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgDeviceData.Rows[row].Cells["Select version"];

            if (cell.Value != null)
            {
                var myStyle = new DataGridViewCellStyle();
                var version = cell.Value.ToString();
                MyDevices[row].versionForUpdate = version;
                var devVersion = dgDeviceData.Rows[row].Cells["Fw No."].Value.ToString();
                if (string.IsNullOrEmpty(devVersion.Trim()))
                    return;



                var chkCell = dgDeviceData.Rows[row].Cells["Update"] as DataGridViewCheckBoxCell;

                if (protocol == Protocol.IndustrialProtocol.Profinet)
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.Profinet == version).First();
                else if(protocol == Protocol.IndustrialProtocol.EthernetIp)
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.EthernetIp == version).First();
                else
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.Ethercat == version).First();
                // A device with no current version gets no comparison result; the null check below
                // then gives it NoUpdate.
                var compareResult = MyDevices[row].CurrentSwVersion?.CompareTo(MyDevices[row].FwVersionWanted);

                // The text starts as the device's UpdateAction, and a suffix is added only for
                // NetXUpdate or NetXUpdateRetry. Only a result of exactly 1, 0 or -1 marks the
                // row. By the CompareTo contract, a current version of 2.0 and a wanted 1.5 give a
                // positive result, which gives an orange DOWNgrade. Any other result leaves the
                // text unchanged and the checkbox as it was.
                var updateAction = MyDevices[row].UpdateAction;
                if (MyDevices[row].CurrentSwVersion != null)
                {
                    if (updateAction == UpdateActions.NetXUpdate || updateAction == UpdateActions.NetXUpdateRetry)
                    {
                        if (compareResult == 1)
                        {
                            myStyle.BackColor = Color.Orange;
                            updateAction += "(DOWNgrade)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                        else if (compareResult == 0)
                        {
                            myStyle.BackColor = Color.White;
                            updateAction += "(Overwrite)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                        else if (compareResult == -1)
                        {
                            myStyle.BackColor = Color.LightGreen;
                            updateAction += "(UPgrade)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                    }
                }
                else
                {
                    updateAction = UpdateActions.NoUpdate;
                    chkCell.ReadOnly = true;
                    chkCell.Value = false;
                }

                // This only turns the button on; turning it off is left to the dirty-state handler
                // and to header clicks.
                if (chkCell != null && chkCell.Value != null && (bool)chkCell.Value == true)
                {
                    try
                    {
                        btnUpdate.Enabled = true;
                    }
                    catch { }
                }

                // The whole style is replaced, so rows without a marked comparison lose any
                // earlier colour.
                dgDeviceData.Rows[row].Cells["Update action"].Style = myStyle;
                dgDeviceData.Rows[row].Cells["Update action"].Value = updateAction;
                dgDeviceData.Invalidate();
            }
        }

        /// <summary>
        /// Header rows (index -1) are ignored. A version change reruns showUpdateAction. Ticking a
        /// row whose update is done resets it to NetXUpdate and reruns the check, so that device
        /// can be updated again. showUpdateAction then sets the checkbox, which enters this handler
        /// again, but the action is no longer UpdateDone, so it stops there.
        /// </summary>
        private void dgDeviceData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgDeviceData.Rows.Count > 0 && e.RowIndex > -1)
                if (dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell)
                {
                    this.showUpdateAction(e.RowIndex);
                }
                else if (dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)
                {
                    if (MyDevices[e.RowIndex].UpdateAction == UpdateActions.UpdateDone)
                    {
                        var cell = dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                        if (cell.Value != null)
                            if ((bool)cell.Value == true)
                            {
                                MyDevices[e.RowIndex].UpdateAction = UpdateActions.NetXUpdate;
                                this.showUpdateAction(e.RowIndex);
                            }
                    }
                }
        }

        /// <summary>
        /// Opens the details dialog for the clicked row's device, keeping this control disabled
        /// while the dialog is open; header clicks (row -1) do nothing.
        /// </summary>
        private void DgDeviceData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var column = dgv.Columns[e.ColumnIndex];
            if (column is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    var form = new FormDeviceDetails(MyDevices[e.RowIndex].IsIoLink);
                    this.Enabled = false;
                    form.ShowDialog();
                    this.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A click on the Update header writes checkUpdate to every row whose action is not
        /// NoUpdate, then flips checkUpdate, so repeated clicks alternate between ticking and
        /// unticking all rows. With no rows, only the flag and the header text change. A click on
        /// any header recolours the status column.
        /// </summary>
        private void dgDeviceData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var ColumnIndexClicked = e.ColumnIndex;
            if (dgDeviceData.Columns[ColumnIndexClicked].Name == "Update")
            {
                dgDeviceData.ClearSelection();
                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                {
                    if (MyDevices[i].UpdateAction != UpdateActions.NoUpdate)
                    {
                        var cell = dgDeviceData.Rows[i].Cells["Update"] as DataGridViewCheckBoxCell;
                        cell.Value = checkUpdate;
                    }

                    btnUpdate.Enabled = checkUpdate;
                }

                dgDeviceData.RefreshEdit();
                checkUpdate = !checkUpdate;
                if (checkUpdate)
                    dgDeviceData.Columns[ColumnIndexClicked].HeaderText = "Update " + rm.GetString("50");
                else
                    dgDeviceData.Columns[ColumnIndexClicked].HeaderText = "Update " + rm.GetString("51");
            }

            this.ReflectStateInGrid();
        }

        /// <summary>
        /// A status of "scan success" in any letter case turns light green and an exact "Update in
        /// progress..." turns yellow; other cells keep their style. The repaint runs under
        /// dataGridUiLock.
        /// </summary>
        private void ReflectStateInGrid()
        {
            var newStyle = new DataGridViewCellStyle();
            for (int i = 0; i < dgDeviceData.Rows.Count; i++)
            {
                if (dgDeviceData.Rows[i].Cells["Update Status"].Value
                    .ToString().ToLower() == "scan success")
                {
                    newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.LightGreen;
                    dgDeviceData.Rows[i].Cells["Update Status"].Style = newStyle;
                }

                if (dgDeviceData.Rows[i].Cells["Update Status"].Value
                    .ToString() == "Update in progress...")
                {
                    newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.Yellow;
                    dgDeviceData.Rows[i].Cells["Update Status"].Style = newStyle;
                }
            }

            lock (dataGridUiLock)
            {
                dgDeviceData.Update();
                dgDeviceData.SuspendLayout();
                dgDeviceData.Refresh();
                dgDeviceData.ResumeLayout();
            }
        }

        /// <summary>
        /// Marshals a repaint onto the UI thread so it can be called from worker threads; Invoke
        /// waits until the repaint is done.
        /// </summary>
        private void UpdateTableData() => this.Invoke((MethodInvoker)delegate
                                                             {
                                                                 dgDeviceData.SuspendLayout();
                                                                 dgDeviceData.Update();
                                                                 dgDeviceData.Refresh();
                                                                 dgDeviceData.ResumeLayout();
                                                             });

        /// <summary>
        /// Colours the row's status cell by progress bucket on the UI thread: up to 30 red, 31 to
        /// 60 orange-red, 61 to 90 orange, exactly 100 light green. A value of 45 gives orange-red,
        /// while 91 to 99 or above 100 leave the colour unchanged.
        /// </summary>
        private void UpdateProgress(int index, int progress)
        {
            this.Invoke((MethodInvoker)delegate
            {
                if (progress <= 30)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.Red;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = newStyle;
                    dgDeviceData.EndEdit();
                }
                else if (progress <= 60)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.OrangeRed;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = newStyle;
                    dgDeviceData.EndEdit();
                }
                else if (progress <= 90)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.Orange;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = newStyle;
                    dgDeviceData.EndEdit();
                }

                else if (progress == 100)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Color.LightGreen;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = newStyle;
                    dgDeviceData.EndEdit();
                }
            });
        }

        /// <summary>
        /// Toggles the button status
        /// </summary>
        private void dgDeviceData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgDeviceData.IsCurrentCellDirty)
            {
                // Committing at once makes a checkbox click change the cell value now instead of
                // when the cell loses focus, which also raises CellValueChanged.
                dgDeviceData.CommitEdit(DataGridViewDataErrorContexts.Commit);

                bool status = false;
                // The scan stops at the first row holding true, so status ends true only when some
                // row is ticked. A value that does not parse as a bool resets status to false. For
                // rows false and true, the loop breaks at the second row with status true.
                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                {
                    if (dgDeviceData.Rows[i].Cells["Update"].Value != null)
                        if (bool.TryParse(dgDeviceData.Rows[i].Cells["Update"].Value.ToString(), out status) && status != false)
                        {
                            break;
                        }
                }

                if (status)
                    btnUpdate.Enabled = true;
                else
                    btnUpdate.Enabled = false;
            }
        }

        #endregion INIT

        //IP
        #region IpEdit

        public delegate void IpEdit(object sender, EventArgs a);

        public event IpEdit IpRangeEdit;

        /// <summary>
        /// On the first edit of either range address it disables search and shows the key "29" hint
        /// in grey, then detaches itself from both TextChanged events so later edits skip it.
        /// </summary>
        private void OnIpRangeEdit(object sender, EventArgs a)
        {
            btnSearch.Enabled = false;
            labelIpRangeInstructions.Visible = true;
            labelIpRangeInstructions.ForeColor = Color.DarkGray;
            labelIpRangeInstructions.Text = rm.GetString("29");
            ipEndIp.TextChanged -= this.OnIpRangeEdit;
            ipStartIp.TextChanged -= this.OnIpRangeEdit;
            return;
        }
        #endregion
        /// <summary>
        /// Copies the saved mask and range into the address fields, then lets CheckIpValues judge
        /// them.
        /// </summary>
        private void SetIpRange()
        {
            ipSubnetMask.Text = SettingsData.Subnetmask.ToString();
            ipEndIp.Text = SettingsData.IpRangeEnd.ToString();
            ipStartIp.Text = SettingsData.IpRangeStart.ToString();
            CheckIpValues();
        }

        /// <summary>
        /// Lists the IPv4 unicast addresses of the interface whose name matches the selection and
        /// stores that interface in SettingsData. The saved unicast address is chosen when its text
        /// matches, otherwise the first address. With no interface selected, search is disabled and
        /// the list stays empty.
        /// </summary>
        private void SetIpList()
        {
            cmbIpSelection.Items.Clear();
            if (cmbInterface.SelectedItem == null)
            {
                btnSearch.Enabled = false;
                return;
            }

            btnSearch.Enabled = true;
            bool itemFound = false;
            string interfaceName = cmbInterface.SelectedItem.ToString();
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i].Name == interfaceName)
                {
                    IPInterfaceProperties properties = interfaces[i].GetIPProperties();
                    SettingsData.Interface = interfaces[i];
                    foreach (var info in properties.UnicastAddresses)
                    {
                        if (info.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            cmbIpSelection.Items.Add(info.Address);
                            if (SettingsData.UnicastIP != null)
                                if (SettingsData.UnicastIP.Address.ToString() == info.Address.ToString())
                                {
                                    cmbIpSelection.SelectedIndex = cmbIpSelection.FindStringExact(info.Address.ToString());
                                    itemFound = true;
                                }
                        }
                    }
                }
            }

            if (!itemFound && cmbIpSelection.Items.Count > 0)
                cmbIpSelection.SelectedIndex = 0;
        }

        /// <summary>
        /// Populates the interface container with all Ethernet interfaces.
        /// </summary>
        private void SetInterfaceList()
        {
            // Only Ethernet-type adapters are listed. When the saved interface is not among them
            // nothing is selected, and SetIpList then disables search.
            cmbInterface.Items.Clear();

            interfaces = NetworkInterface.GetAllNetworkInterfaces();
            bool itemFound = false;
            if (interfaces != null && interfaces.Length != 0)
                foreach (var iface in interfaces)
                {
                    if (iface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        cmbInterface.Items.Add(iface.Name.ToString());
                        // choose the last used interface
                        if (SettingsData.Interface != null)
                            if (iface.Name == SettingsData.Interface.Name)
                            {
                                cmbInterface.SelectedIndex = cmbInterface.FindStringExact(iface.Name);
                                itemFound = true;
                            }
                    }
                }
        }

        #region SETTINGS

        /// <summary>
        /// The unicast address is resolved against the interface found just before it.
        /// IPAddress.Parse throws FormatException when a saved range or mask string is not a valid
        /// address.
        /// </summary>
        private void LoadSettings()
        {
            SettingsData.Interface = this.GetInterface(Properties.Settings.Default.InterFaceName);
            SettingsData.UnicastIP = this.GetUnicastIP(Properties.Settings.Default.UnicastIp, SettingsData.Interface);
            SettingsData.IpRangeStart = IPAddress.Parse(Properties.Settings.Default.IpRangeStart);
            SettingsData.IpRangeEnd = IPAddress.Parse(Properties.Settings.Default.IpRangeEnd);
            SettingsData.Subnetmask = IPAddress.Parse(Properties.Settings.Default.Subnetmask);
            SettingsData.SelectedProtocol = Properties.Settings.Default.SelectedProtocol;
        }

        #endregion SETTINGS

        /// <summary>
        /// Input needs exactly three dots as well as a successful TryParse, because TryParse also
        /// accepts short forms such as "10.1". The start must sort strictly below the end, so a
        /// range of one address is rejected. Error texts come from rm, so InitControl must have run
        /// first.
        /// </summary>
        public static List<ulong> GenerateIpList(string startIp, string endIp, string[] forbiddenIpList)
        {
            if (string.IsNullOrEmpty(startIp) || string.IsNullOrEmpty(endIp) || startIp.Count(c => c == '.') != 3 || endIp.Count(c => c == '.') != 3 ||
                !IPAddress.TryParse(startIp, out _) || !IPAddress.TryParse(endIp, out _))
                throw new ArgumentException(rm.GetString("30"));

            if (IpCompare(startIp, endIp) >= 0)
                throw new ArgumentException(rm.GetString("31"));

            var list = new List<ulong>();

            var startTokens = startIp.Split('.').Select(x => int.Parse(x)).ToArray();
            var endTokens = endIp.Split('.').Select(x => int.Parse(x)).ToArray();
            long startValue = ((long)startTokens[0] << 24) + (startTokens[1] << 16) + (startTokens[2] << 8) + startTokens[3];
            long endValue = ((long)endTokens[0] << 24) + (endTokens[1] << 16) + (endTokens[2] << 8) + endTokens[3];

            // The address is counted as one number, so a later octet carries into the one before
            // it and a range across a subnet boundary (10.0.0.250 to 10.0.1.5) lists every address.
            for (long value = startValue; value <= endValue; value++)
            {
                var ip = string.Format("{0}.{1}.{2}.{3}", value >> 24, (value >> 16) & 255, (value >> 8) & 255, value & 255);
                uint val = BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes(), 0);
                if (!forbiddenIpList.Contains(ip) && !forbiddenIpList.Contains(val.ToString()))
                    list.Add(val);
            }

            return list;
        }

        /// <summary>
        /// Builds the forbidden list from every grid row's IP with the same byte-order conversion
        /// that GenerateIpList uses, so devices already found are excluded. Any exception, such as
        /// a bad range or an unparseable row IP, is shown using the key "70" format; one thrown
        /// after the clear leaves AvailableIpList empty.
        /// </summary>
        private void GenerateAvailableIpNew()
        {
            try
            {
                AvailableIpList.Clear();
                string startIp = SettingsData.IpRangeStart.ToString();
                string endIp = SettingsData.IpRangeEnd.ToString();

                var forbiddenArray = new string[dgDeviceData.Rows.Count];
                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    forbiddenArray[i] = BitConverter.ToUInt32(IPAddress.Parse(dgDeviceData.Rows[i].Cells["IP"].Value.ToString()).GetAddressBytes(), 0).ToString();
                AvailableIpList = GenerateIpList(startIp, endIp, forbiddenArray);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(rm.GetString("70"), ex.Message));
            }
        }
    }
}
