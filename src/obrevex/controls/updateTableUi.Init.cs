/*
 * Builds and drives the device-update grid in a WinForms user control. InitControl runs once: it
 * binds the grid to a device table, adds the action, checkbox, details and version columns, loads
 * the single JSON version file, registers the grid's change handlers and sets up the themes,
 * credentials and language. LoadGrid resets the device list, fills the version drop-down for the
 * current protocol and restores the saved interface, IP and range settings. Grid row indexes also
 * index the MyDevices list, so rows are never sorted. UpdateTableData and UpdateProgress go
 * through Invoke so worker threads can repaint the grid, and GenerateIpList builds the scan
 * addresses.
 */
using obrevex.CommonMethods;
using obrevex.shared;
using obrevex.shared.Global;
using obrevex.shared.Profinet;
using obrevex.shared.Protocol;
using obrevex.shared.ProtocolDetector;
using obrevex.udt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace obrevex.controls
{
    public partial class updateTableUi : UserControl
    {
        /// <summary>
        /// Order matters: the grid must be bound before its generated columns can be looked up by
        /// name, and rm must be created before any column header or message text is read from
        /// resources. The change handlers are attached only after all columns exist and the JSON
        /// file is loaded.
        /// </summary>
        public void InitControl()
        {
            InitVisabilityControl();

            // The generated columns named below, such as "No.", "IP" and "Update Status", come
            // from this table's fields through data binding.
            deviceTable = DeviceTable.CreateDeviceTable();
            dgDeviceData.DataSource = deviceTable;

            // Resource strings are read from files under languageResources next to the executable;
            // the numeric keys used throughout are looked up there.
            rm = ResourceManager.CreateFileBasedResourceManager("resource", Application.StartupPath + "\\languageResources", null);

            dgDeviceData.Columns["nidTelegram"].Visible = false;
            dgDeviceData.Columns["PowerCycle"].Visible = false;
            dgDeviceData.Columns["Update"].Visible = false;
            // The hidden bound column gives up the name, so "Update" finds the checkbox column
            // added below; it stays bound to the table's "Update" field.
            dgDeviceData.Columns["Update"].Name = "Update value";
            // The station-name column only applies to Profinet; LoadGrid sets this again whenever
            // the protocol changes.
            dgDeviceData.Columns["Pn station name"].Visible = (protocol == IndustrialProtocol.Profinet);

            // An unbound text column that showUpdateAction fills with the chosen action and an
            // upgrade, downgrade or overwrite label.
            DataGridViewTextBoxColumn colUpdateAction = new DataGridViewTextBoxColumn();

            colUpdateAction.Name = "Update action";
            dgDeviceData.Columns.Add(colUpdateAction);

            // An unbound checkbox column that now owns the name "Update", which the handlers and
            // the header toggle use. It starts read-only; showUpdateAction unlocks it per row once
            // a version comparison is possible.
            DataGridViewCheckBoxColumn colCheckbox = new DataGridViewCheckBoxColumn();
            colCheckbox.Name = "Update";
            // Resource 51 is the header suffix shown while checkUpdate is false; the header click
            // handler swaps it with resource 50.
            colCheckbox.HeaderText = "Update " + rm.GetString("51");
            colCheckbox.Width = 40;
            colCheckbox.ReadOnly = true;

            dgDeviceData.Columns.Add(colCheckbox);

            // The Details button column opens FormDeviceDetails for the clicked row, but it starts
            // hidden.
            DataGridViewButtonColumn colDetailsButton = new DataGridViewButtonColumn();
            colDetailsButton.Name = "Details";
            colDetailsButton.DefaultCellStyle.NullValue = rm.GetString("22");

            dgDeviceData.Columns.Add(colDetailsButton);
            dgDeviceData.Columns["Details"].Visible = false;

            var colNo = dgDeviceData.Columns["No."];
            var colIp = dgDeviceData.Columns["IP"];
            var colMac = dgDeviceData.Columns["Mac"];
            var colName = dgDeviceData.Columns["Name"];
            var colPnStationName = dgDeviceData.Columns["Pn station name"];
            var colCredential = dgDeviceData.Columns["Credentials"];
            var colSerialNo = dgDeviceData.Columns["Serial No."];
            var colProductionDate = dgDeviceData.Columns["Production Date"];
            var colFwNo = dgDeviceData.Columns["Fw No."];
            var colIolFwNo = dgDeviceData.Columns["IOC FW"];
            var colStatus = dgDeviceData.Columns["Update Status"];
            var colUpdateActionOr = dgDeviceData.Columns["Update action"];

            // Every data column is read-only for the user, so only the checkbox and version
            // columns can be edited.
            colStatus.ReadOnly = colUpdateActionOr.ReadOnly = true;

            colIolFwNo.ReadOnly = colFwNo.ReadOnly = colProductionDate.ReadOnly = colSerialNo.ReadOnly = colCredential.ReadOnly = colPnStationName.ReadOnly = colName.ReadOnly = colMac.ReadOnly = colIp.ReadOnly = colNo.ReadOnly = true;

            cmbInterface.DropDownStyle = cmbIpSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            // The version drop-down column takes its name from resource 116. LoadGrid and
            // showUpdateAction look the column up by the name "Select version", and LoadGrid gives
            // it its list of versions.
            DataGridViewComboBoxColumn colVersions = new DataGridViewComboBoxColumn();
            colVersions.Name = rm.GetString("116");
            colVersions.DropDownWidth = 160;
            colVersions.Width = 90;
            colVersions.FlatStyle = FlatStyle.Flat;
            dgDeviceData.Columns.Add(colVersions);

            // The JSON folder is resolved relative to the running assembly's directory, not the
            // current working directory.
            var jsonPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            jsonPath = System.IO.Path.Combine(jsonPath, Properties.Resources.JsonPath);

            // Exactly one JSON version file is expected in the JSON folder. With none, update
            // files are imported and the folder is read again.
            var Jsonfiles = Directory.GetFiles(jsonPath, "*.json");
            // With more than one file it is unclear which version list to use, so the control
            // disposes itself and the application exits.
            if (Jsonfiles.Count() > 1)
            {
                MessageBox.Show(rm.GetString("115")+jsonPath,
                                rm.GetString("95"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Dispose();
                Application.Exit();
                return;
            }
            else if (Jsonfiles.Count() == 0)
            {
                // ImportUpdateFiles is expected to place a JSON file in the folder; the folder is
                // then listed again before the first entry is used.
                ImportUpdateFiles();
                Jsonfiles = Directory.GetFiles(jsonPath, "*.json");
            }
            // Directory.GetFiles returns full paths, so Path.Combine with an absolute second part
            // simply yields that path.
            string JsonFile = System.IO.Path.Combine(jsonPath, Jsonfiles[0]);
            // JsonGlobalInfo holds the Versions list, which LoadGrid and showUpdateAction search
            // by Profinet, EthernetIp or Ethercat version string.
            JsonGlobalInfo = new JsonGlobalInfo(JsonFile);
            this.dgDeviceData.CellValueChanged += this.dgDeviceData_CellValueChanged;
            this.dgDeviceData.CurrentCellDirtyStateChanged += dgDeviceData_CurrentCellDirtyStateChanged;

            // The update button stays off until at least one row's Update checkbox is ticked.
            btnUpdate.Enabled = false;

            // The handlers use the grid row index directly as an index into MyDevices, so the row
            // order must never change through sorting.
            foreach (DataGridViewColumn column in dgDeviceData.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Four themes are registered; the saved Theme setting picks one by its Name, so the
            // setting must match one of these names exactly.
            Themes.Add(new Theme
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
                StationNameSearch_TextColor = Color.White
            });

            Themes.Add(new Theme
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

            Themes.Add(new Theme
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

            Themes.Add(new Theme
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
                StationNameSearch_TextColor = Color.White
            });

            //We can't be sure an index will be available here, so this is safer
            SelectedTheme = Themes.Where(t => t.Name == Properties.Settings.Default.Theme).First();

            // The culture is passed to SetLanguage only after SetTheme has run.
            string culture = Properties.Settings.Default.Culture;

            // The credentials manager is created and its stored credentials are read before the
            // theme and language are applied.
            cm = new CredentialsManager();
            cm.ReadOldCredentials();

            SetTheme();
            SetLanguage(culture);
        }

        /// <summary>
        /// Maps the saved protocol number onto the matching select method; any other value leaves
        /// the protocol as it is.
        /// </summary>
        public void LoadProtocol()
        {
            switch (Properties.Settings.Default.SelectedProtocol)
            {
                case (int)IndustrialProtocol.Ethercat:
                    SelectEthercat();
                    break;

                case (int)IndustrialProtocol.EthernetIp:
                    SelectEthernetIp();
                    break;

                case (int)IndustrialProtocol.Profinet:
                    SelectProfinet();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the search-function combo box and the single-function drop-down only when their
        /// flags are set.
        /// </summary>
        private void InitVisabilityControl()
        {
            if (_SelectSearchFunction)
                toolStripComboBox1.Visible = true;
            else
                toolStripComboBox1.Visible = false;

            if(_SingleFunctionMenu)
                toolStripDropDownButton1.Visible = true;
            else
                toolStripDropDownButton1.Visible = false;
        }

        /// <summary>
        /// Clears the grid and device list, then rebuilds the per-protocol controls. LoadSettings
        /// must run before SetInterfaceList, SetIpList and SetIpRange, because they read the
        /// SettingsData it fills.
        /// </summary>
        private void LoadGrid()
        {
            deviceTable.Clear();

            MyDevices = new List<DeviceData>();

            rtfDescription.Text = rm.GetString("23");

            DataGridViewComboBoxColumn deviceDataVersion = (dgDeviceData.Columns["Select version"] as DataGridViewComboBoxColumn);

            dgDeviceData.Columns["Pn station name"].Visible = (protocol == IndustrialProtocol.Profinet);

            // The version list holds the current protocol's version strings and drops blank ones,
            // so versions that do not exist for this protocol never appear. For any other protocol
            // value the existing list is kept.
            if (protocol == IndustrialProtocol.Profinet)
                deviceDataVersion.DataSource = JsonGlobalInfo.Versions.Select(x => x.Profinet).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();
            else if (protocol == IndustrialProtocol.EthernetIp)
                deviceDataVersion.DataSource = JsonGlobalInfo.Versions.Select(x => x.EthernetIp).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();
            else if (protocol == IndustrialProtocol.Ethercat)
                deviceDataVersion.DataSource = JsonGlobalInfo.Versions.Select(x => x.Ethercat).Where(x => !string.IsNullOrEmpty(x.Trim())).ToList();

            LoadSettings();
            LoadOemData();

            // The selections and the stored previous indexes are reset to -1 so that the lists
            // built below start with no stale selection.
            cmbIpSelection.SelectedIndex = -1;
            cmbInterface.SelectedIndex = -1;
            prevIdxIntCmb = prevIdxIpCmb = -1;

            // SetInterfaceList may preselect the saved interface, and SetIpList then reads that
            // selection to list its IPv4 addresses.
            SetInterfaceList();
            SetIpList();
            SetIpRange();
            dgDeviceData.DoubleBuffered(true);

            toolStripComboBox1.SelectedIndex = 0;

            btnUpdate.Enabled = false;
        }

        /// <summary>
        /// Recomputes one row after a version is chosen. It stores the version on the device, finds
        /// the matching JSON version entry, compares it with the device's current version and
        /// writes the action text and color. For example, if CurrentSwVersion.CompareTo(wanted)
        /// returns 1, the device is newer, so "(DOWNgrade)" is appended on orange and the checkbox
        /// is unlocked and ticked.
        /// </summary>
        private void showUpdateAction(int row)
        {
            var cell = (DataGridViewComboBoxCell)dgDeviceData.Rows[row].Cells["Select version"];

            if (cell.Value != null)
            {
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                string version = cell.Value.ToString();
                // The chosen version is stored even when the firmware cell is blank and the method
                // returns early below.
                MyDevices[row].versionForUpdate = version;

                string FwNo = dgDeviceData.Rows[row].Cells["Fw No."].Value.ToString();

                // A row with no firmware number gets no action text or checkbox change.
                if (string.IsNullOrEmpty(FwNo.Trim()))
                    return;

                DataGridViewCheckBoxCell chkCell = (dgDeviceData.Rows[row].Cells["Update"] as DataGridViewCheckBoxCell);

                // The entry is found by matching the selected string against the current
                // protocol's field; other protocol values fall through to Ethercat.
                if (protocol == IndustrialProtocol.Profinet)
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.Profinet == version).First();
                else if (protocol == IndustrialProtocol.EthernetIp)
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.EthernetIp == version).First();
                else
                    MyDevices[row].FwVersionWanted = JsonGlobalInfo.Versions.Where(x => x.Ethercat == version).First();

                int compareResult = MyDevices[row].CurrentSwVersion != null
                    ? MyDevices[row].CurrentSwVersion.CompareTo(MyDevices[row].FwVersionWanted)
                    : 0;

                // Labels are added only for the NetXUpdate and NetXUpdateRetry actions; any other
                // action is shown unchanged with a plain style.
                string sUpdate = MyDevices[row].UpdateAction;

                if (MyDevices[row].CurrentSwVersion != null)
                {
                    if (sUpdate == UpdateActions.NetXUpdate || sUpdate == UpdateActions.NetXUpdateRetry)
                    {
                        if (compareResult == 1)
                        {
                            style.BackColor = Color.Orange;
                            sUpdate += "(DOWNgrade)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                        else if (compareResult == 0)
                        {
                            style.BackColor = Color.White;
                            sUpdate += "(Overwrite)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                        else if (compareResult == -1)
                        {
                            style.BackColor = Color.LightGreen;
                            sUpdate += "(UPgrade)";
                            chkCell.ReadOnly = false;
                            chkCell.Value = true;
                        }
                    }
                }
                else
                {
                    // Without a known current version nothing can be compared, so the row is
                    // marked NoUpdate and its checkbox is locked unticked.
                    sUpdate = UpdateActions.NoUpdate;
                    chkCell.ReadOnly = true;
                    chkCell.Value = false;
                }

                // This only ever enables the button; disabling is left to the dirty-state handler
                // and the header toggle.
                if (chkCell != null && chkCell.Value != null && (bool)chkCell.Value)
                {
                    try
                    {
                        btnUpdate.Enabled = true;
                    }
                    catch { }
                }

                dgDeviceData.Rows[row].Cells["Update action"].Style = style;
                dgDeviceData.Rows[row].Cells["Update action"].Value = sUpdate;

                dgDeviceData.Invalidate();
            }
        }

        /// <summary>
        /// A change in the version combo recomputes the row. Ticking the checkbox of a device whose
        /// update is already done resets its action to NetXUpdate and recomputes the row, so that
        /// device can be updated again.
        /// </summary>
        private void dgDeviceData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgDeviceData.Rows.Count > 0 && e.RowIndex > -1)
                if (dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell)
                {
                    showUpdateAction(e.RowIndex);
                }
                else if (dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)
                {
                    if (MyDevices[e.RowIndex].UpdateAction == UpdateActions.UpdateDone)
                    {
                        DataGridViewCheckBoxCell chkCell = (dgDeviceData.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell);
                        if (chkCell.Value != null && (bool)chkCell.Value)
                        {
                            MyDevices[e.RowIndex].UpdateAction = UpdateActions.NetXUpdate;
                            showUpdateAction(e.RowIndex);
                        }
                    }
                }
        }

        /// <summary>
        /// Only clicks on the button column with a real row (not the header, index -1) open the
        /// details dialog. This control is disabled while the modal dialog is open.
        /// </summary>
        private void DgDeviceData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;

            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                FormDeviceDetails details = new FormDeviceDetails(MyDevices[e.RowIndex].IsIoLink);
                this.Enabled = false;
                details.ShowDialog();
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Clicking the Update header sets every row's checkbox to checkUpdate, skipping NoUpdate
        /// rows, and then flips checkUpdate. The header then shows resource 50 or 51 to match the
        /// next click. Any header click ends by recoloring the status cells.
        /// </summary>
        private void dgDeviceData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int columnIndex = e.ColumnIndex;

            if (dgDeviceData.Columns[columnIndex].Name == "Update")
            {
                dgDeviceData.ClearSelection();

                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                {
                    if (MyDevices[i].UpdateAction != UpdateActions.NoUpdate)
                    {
                        DataGridViewCheckBoxCell chkCell = (dgDeviceData.Rows[i].Cells["Update"] as DataGridViewCheckBoxCell);
                        chkCell.Value = checkUpdate;
                    }
                    // This runs once per row, so with an empty grid the button state is left as it
                    // was.
                    btnUpdate.Enabled = checkUpdate;
                }

                dgDeviceData.RefreshEdit();
                checkUpdate = !checkUpdate;

                if (checkUpdate)
                    dgDeviceData.Columns[columnIndex].HeaderText = "Update " + rm.GetString("50");
                else
                    dgDeviceData.Columns[columnIndex].HeaderText = "Update " + rm.GetString("51");
            }

            ReflectStateInGrid();
        }

        /// <summary>
        /// Colors each status cell by its text: "scan success" in any letter case turns light
        /// green, and exactly "Update in progress..." turns yellow. Rows with other text keep their
        /// current style.
        /// </summary>
        private void ReflectStateInGrid()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();

            for (int i = 0; i < dgDeviceData.Rows.Count; i++)
            {
                if (dgDeviceData.Rows[i].Cells["Update Status"].Value.ToString().ToLower() == "scan success")
                {
                    style = new DataGridViewCellStyle();
                    style.BackColor = Color.LightGreen;
                    dgDeviceData.Rows[i].Cells["Update Status"].Style = style;
                }

                if (dgDeviceData.Rows[i].Cells["Update Status"].Value.ToString() == "Update in progress...")
                {
                    style = new DataGridViewCellStyle();
                    style.BackColor = Color.Yellow;
                    dgDeviceData.Rows[i].Cells["Update Status"].Style = style;
                }
            }

            // The repaint happens under dataGridUiLock, which keeps it from overlapping other code
            // that takes the same lock.
            lock (dataGridUiLock)
            {
                dgDeviceData.Update();
                dgDeviceData.SuspendLayout();
                dgDeviceData.Refresh();
                dgDeviceData.ResumeLayout();
            }
        }

        /// <summary>
        /// Invoke runs the repaint on the control's UI thread and blocks the caller until it
        /// finishes, so worker threads may call this.
        /// </summary>
        private void UpdateTableData() => this.Invoke(new MethodInvoker(() =>
        {
            dgDeviceData.SuspendLayout();
            dgDeviceData.Update();
            dgDeviceData.Refresh();
            dgDeviceData.ResumeLayout();
        }));

        /// <summary>
        /// Maps a percentage to a status-cell color on the UI thread: up to 30 red, 31 to 60
        /// orange-red, 61 to 90 orange, and exactly 100 light green. A value from 91 to 99 leaves
        /// the color as it was. For example, progress 45 gives OrangeRed for row index.
        /// </summary>
        private void UpdateProgress(int index, int progress)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                if (progress <= 30)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.BackColor = Color.Red;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = style;
                    dgDeviceData.EndEdit();
                }
                else if (progress > 30 && progress <= 60)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.BackColor = Color.OrangeRed;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = style;
                    dgDeviceData.EndEdit();
                }
                else if (progress > 60 && progress <= 90)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.BackColor = Color.Orange;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = style;
                    dgDeviceData.EndEdit();
                }
                else if (progress == 100)
                {
                    dgDeviceData.BeginEdit(true);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.BackColor = Color.LightGreen;
                    dgDeviceData.Rows[index].Cells["Update Status"].Style = style;
                    dgDeviceData.EndEdit();
                }
            }));
        }

        /// <summary>
        /// Committing at once makes a checkbox or combo change raise CellValueChanged right away,
        /// rather than only when the user leaves the cell.
        /// </summary>
        private void dgDeviceData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgDeviceData.IsCurrentCellDirty)
            {
                dgDeviceData.CommitEdit(DataGridViewDataErrorContexts.Commit);

                bool isChecked = false;

                // isChecked ends true only when the loop stops at a row whose Update value parses
                // as true. A null value or a failed parse leaves it false, so the button is
                // enabled exactly when some row is ticked.
                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                {
                    if (dgDeviceData.Rows[i].Cells["Update"].Value != null &&
                        bool.TryParse(dgDeviceData.Rows[i].Cells["Update"].Value.ToString(), out isChecked) &&
                        isChecked)
                        break;
                }

                if (isChecked)
                    btnUpdate.Enabled = true;
                else
                    btnUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// Starting with an empty delegate means the event can be raised without a null check.
        /// </summary>
        public event IpEdit IpRangeEdit = delegate { };
        /// <summary>
        /// On the first edit of the start, end or mask box, search is disabled and the instruction
        /// text (resource 29) is shown. The handler then unsubscribes itself from all three boxes,
        /// so it runs only once until it is attached again.
        /// </summary>
        private void OnIpRangeEdit(object sender, EventArgs a)
        {
            this.btnSearch.Enabled = false;
            labelIpRangeInstructions.Visible = true;
            labelIpRangeInstructions.ForeColor = Color.DarkGray;
            labelIpRangeInstructions.Text = rm.GetString("29");

            ipEndIp.TextChanged -= OnIpRangeEdit;
            ipStartIp.TextChanged -= OnIpRangeEdit;
            ipSubnetMask.TextChanged -= OnIpRangeEdit;
        }


        /// <summary>
        /// Copies the saved range and mask into the three address boxes, then has CheckIpValues
        /// evaluate them.
        /// </summary>
        private void SetIpRange()
        {
            ipSubnetMask.Text = SettingsData.Subnetmask.ToString();
            ipEndIp.Text = SettingsData.IpRangeEnd.ToString();
            ipStartIp.Text = SettingsData.IpRangeStart.ToString();
            CheckIpValues();
        }

        #region Find available Ips

        /// <summary>
        /// Lists the IPv4 unicast addresses of the interface picked in cmbInterface and records
        /// that interface in SettingsData. The saved UnicastIP is preselected if it is among them,
        /// otherwise the first address. With no interface selected, the list stays empty and search
        /// is disabled.
        /// </summary>
        private void SetIpList()
        {
            cmbIpSelection.Items.Clear();

            if (cmbInterface.SelectedItem == null)
            {
                btnSearch.Enabled = false;
                return;
            }

            else
                btnSearch.Enabled = true;

            bool selectedItemFound = false;
            string id = cmbInterface.SelectedItem.ToString();

            // Interfaces are matched by the name shown in the combo box; the interfaces array
            // comes from the last SetInterfaceList call.
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i].Name == id)
                {
                    IPInterfaceProperties properties = interfaces[i].GetIPProperties();

                    SettingsData.Interface = interfaces[i];

                    foreach (UnicastIPAddressInformation info in properties.UnicastAddresses)
                    {
                        if (info.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            cmbIpSelection.Items.Add(info.Address);
                            if (SettingsData.UnicastIP != null)
                            {
                                if (SettingsData.UnicastIP.Address.ToString() == info.Address.ToString())
                                {
                                    cmbIpSelection.SelectedIndex = cmbIpSelection.FindStringExact(info.Address.ToString());
                                    selectedItemFound = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!selectedItemFound && cmbIpSelection.Items.Count > 0)
                cmbIpSelection.SelectedIndex = 0;
        }

        /// <summary>
        /// Refreshes the adapter list and offers only adapters of type Ethernet, by name, so
        /// wireless and other types never appear. The saved interface is preselected when its name
        /// is present.
        /// </summary>
        private void SetInterfaceList()
        {
            cmbInterface.Items.Clear();

            interfaces = NetworkInterface.GetAllNetworkInterfaces();

            bool selectedItemFound = false;

            if (interfaces != null && interfaces.Length != 0)
            {
                foreach (var item in interfaces)
                {
                    if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        cmbInterface.Items.Add(item.Name.ToString());
                        if (SettingsData.Interface != null)
                        {
                            if (item.Name == SettingsData.Interface.Name)
                            {
                                cmbInterface.SelectedIndex = cmbInterface.FindStringExact(item.Name);
                                selectedItemFound = true;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Load Settings

        /// <summary>
        /// Loads the persisted settings into SettingsData. The interface is read first because the
        /// unicast address is looked up on it. IPAddress.Parse throws a FormatException if a saved
        /// range or mask string is not an address.
        /// </summary>
        private void LoadSettings()
        {
            SettingsData.Interface = GetInterface(Properties.Settings.Default.InterFaceName);
            SettingsData.UnicastIP = GetUnicastIP(Properties.Settings.Default.UnicastIp, SettingsData.Interface);
            SettingsData.IpRangeStart = IPAddress.Parse(Properties.Settings.Default.IpRangeStart);
            SettingsData.IpRangeEnd = IPAddress.Parse(Properties.Settings.Default.IpRangeEnd);
            SettingsData.Subnetmask = IPAddress.Parse(Properties.Settings.Default.Subnetmask);
            SettingsData.SelectedProtocol = Properties.Settings.Default.SelectedProtocol;
        }

        #endregion

        #region Ip range search

        /// <summary>
        /// Returns every scan address from startIp to endIp as a uint made of the four address
        /// bytes in machine byte order. Addresses are skipped if they appear in forbiddenIpList,
        /// either dotted or as that number's decimal string. This static method reads the static rm
        /// for its error texts, so InitControl must have run first.
        /// </summary>
        public static List<ulong> GenerateIpList(string startIp, string endIp, string[] forbiddenIpList)
        {
            // Both ends must be non-empty dotted quads with exactly three dots that IPAddress
            // accepts; otherwise resource 30 is thrown.
            if (string.IsNullOrEmpty(startIp) ||
                string.IsNullOrEmpty(endIp) ||
                startIp.Count(i => i == '.') != 3 ||
                endIp.Count(i => i == '.') != 3 ||
                !IPAddress.TryParse(startIp, out _) ||
                !IPAddress.TryParse(endIp, out _))
                throw new ArgumentException(rm.GetString("30"));

            // The start must compare strictly below the end, so an equal start and end is also
            // rejected (resource 31).
            if (IpCompare(startIp, endIp) >= 0)
                throw new ArgumentException(rm.GetString("31"));

            List<ulong> ipList = new List<ulong>();

            uint trySelectedIp;

            string currentIp = startIp;

            int[] intStartIp = startIp.Split('.').Select(x => Convert.ToInt32(x)).ToArray();
            int[] intEndIp = endIp.Split('.').Select(x => Convert.ToInt32(x)).ToArray();
            int iter0 = intStartIp[0];
            int iter1 = intStartIp[1];
            int iter2 = intStartIp[2];
            int iter3 = intStartIp[3];

            while (IpCompare(currentIp, startIp) != -1 && IpCompare(currentIp, endIp) != 1)
            {
                trySelectedIp = BitConverter.ToUInt32(IPAddress.Parse(currentIp).GetAddressBytes(), 0);
                if (!forbiddenIpList.Contains(currentIp) && !forbiddenIpList.Contains(trySelectedIp.ToString()))
                    ipList.Add(trySelectedIp);

                iter3++;
                if (iter3 >= 255)
                {
                    iter3 = 1;
                    iter2++;
                    if (iter2 >= 255)
                    {
                        iter2 = 1;
                        iter1++;
                        if (iter1 >= 255)
                        {
                            iter1 = 1;
                            iter0++;
                            // When the first octet would reach 255, the walk stops even if endIp
                            // lies beyond it.
                            if (iter0 >= 255)
                            {
                                break;
                            }
                        }
                    }
                }

                currentIp = string.Format("{0}.{1}.{2}.{3}", iter0, iter1, iter2, iter3);
            }
            return ipList;
        }

        /// <summary>
        /// Rebuilds AvailableIpList for the saved range, leaving out every IP already shown in the
        /// grid. Any failure, such as an invalid range, is shown in a message box formatted with
        /// resource 70, after the list has already been cleared.
        /// </summary>
        private void GenerateAvailableIpNew()
        {
            try
            {
                AvailableIpList.Clear();

                string StartIp = SettingsData.IpRangeStart.ToString();
                string EndIp = SettingsData.IpRangeEnd.ToString();

                var forbiddenIpArray = new string[dgDeviceData.Rows.Count];

                // Grid IPs are passed in the same uint-as-string form that GenerateIpList
                // produces, so its second forbidden-list check matches them.
                for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    forbiddenIpArray[i] = BitConverter.ToUInt32(IPAddress.Parse(dgDeviceData.Rows[i].Cells["IP"].Value.ToString()).GetAddressBytes(), 0).ToString();
                AvailableIpList = GenerateIpList(StartIp, EndIp, forbiddenIpArray);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(rm.GetString("70"), ex.Message));
            }
        }
        #endregion
    }
}
