/*
 * Handles the user events of the update table control. Single-device updates and a device restart
 * run on background workers, and the toolbar stays disabled while they are tracked. The protocol,
 * network interface and IP range can be switched, each with a Yes/No confirmation shown only when
 * devices are already listed; an accepted change clears deviceTable and MyDevices and rebuilds
 * them through LoadGrid or CheckIpValues. The control also exports the shared log box to CSV,
 * unpacks an update zip into the application folders, and edits PROFINET station names in the
 * device grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using obrevex.shared.controls.udt;
using obrevex.shared.controls.udt.Properties;
using UpdateToolJsonFileUtils;
using UpdateToolJsonFileUtils.Protocol;

namespace fentavo.shared.controls
{
    public partial class updateTableUi : UserControl
    {
        /// <summary>
        /// Runs on a worker thread. e.Argument must be a SingleUpdateWorkerData. The IP is read as
        /// text from the row's "IP" cell and passed with the control file to IOUpdateUpload, with
        /// null for its first two arguments.
        /// </summary>
        private void SingleIocUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            SingleUpdateWorkerData args = (SingleUpdateWorkerData)e.Argument;

            IOUpdateUpload(null, null, args.viewRow.Cells["IP"].Value.ToString(), args.CtrlFile);
        }

        /// <summary>
        /// Drops workers that are no longer busy from bgrWorkerList. The toolbar is re-enabled only
        /// when the list is empty, so busy workers keep it disabled.
        /// </summary>
        private void SingleIocUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            for (int i = 0; i < bgrWorkerList.Count; i++)
            {
                if (!bgrWorkerList[i].IsBusy)
                    bgrWorkerList.RemoveAt(i);
            }

            if (bgrWorkerList.Count == 0)
                toolStrip1.Enabled = true;
        }

        private void restartDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toolbar is disabled before the worker starts; Worker_RunWorkerCompleted is the
            // handler attached for when the restart work ends.
            toolStrip1.Enabled = false;
            BackgroundWorker restartWorker = new BackgroundWorker() { WorkerReportsProgress = true };
            restartWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            restartWorker.DoWork += Worker_DoWork;
            restartWorker.RunWorkerAsync();
        }

        #region Protocol selection
        /// <summary>
        /// Returns true without asking when no devices are listed. Otherwise it shows a Yes/No
        /// question from the resource strings and returns true only for Yes. CanChangeInterface and
        /// CanChangeIP follow the same pattern with their own strings.
        /// </summary>
        private bool CanChangeProtocol()
        {
            if (MyDevices == null || MyDevices.Count == 0)
                return true;

            DialogResult answer = MessageBox.Show(rm.GetString("39"), rm.GetString("40"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
                return true;

            return false;
        }

        private bool CanChangeInterface()
        {
            if (MyDevices == null || MyDevices.Count == 0)
                return true;

            DialogResult answer = MessageBox.Show(rm.GetString("41"), rm.GetString("42"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
                return true;

            return false;
        }

        private bool CanChangeIP()
        {
            if (MyDevices == null || MyDevices.Count == 0)
                return true;

            DialogResult answer = MessageBox.Show(rm.GetString("43"), rm.GetString("44"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
                return true;

            return false;
        }

        private void profinet_Click(object sender, EventArgs e)
        {
            // Comparing with the stored setting makes a click on the protocol already selected do
            // nothing. Because && short-circuits, the confirmation is asked only when the protocol
            // would really change.
            if (Settings.Default.SelectedProtocol != (int)IndustrialProtocol.Profinet && CanChangeProtocol())
                SelectProfinet();
        }

        /// <summary>
        /// Marks the Profinet label with the theme header colours and clears the other two labels.
        /// It then sets the protocol, stores it in the settings and reloads the grid.
        /// SelectEthernetIp and SelectEthercat follow the same steps for their own label.
        /// </summary>
        private void SelectProfinet()
        {
            lblPnSelected.Text = rm.GetString("0");
            lblPnSelected.BackColor = SelectedTheme.HeaderColor2;
            lblPnSelected.ForeColor = SelectedTheme.HeaderColor1;

            lblEipSelected.ResetText();
            lblEipSelected.BackColor = Color.Transparent;

            lblEcSelected.ResetText();
            lblEcSelected.BackColor = Color.Transparent;


            // Chained assignment: SwVersion.protocol is set first and the same value is then
            // stored in protocol, so the two always match after a selection.
            protocol = (SwVersion.protocol = IndustrialProtocol.Profinet);

            Settings.Default.SelectedProtocol = (int)IndustrialProtocol.Profinet;
            // Saving keeps the choice in the application settings, so the same protocol is
            // selected the next time the settings are loaded.
            Settings.Default.Save();
            // LoadGrid runs after protocol and the setting are updated, so the rebuilt grid uses
            // the new protocol.
            LoadGrid();

        }
        private void ethernetip_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SelectedProtocol != (int)IndustrialProtocol.EthernetIp && CanChangeProtocol())
                SelectEthernetIp();
        }


        private void SelectEthernetIp()
        {

            lblPnSelected.ResetText();
            lblPnSelected.BackColor = Color.Transparent;


            lblEipSelected.Text = rm.GetString("0");
            lblEipSelected.BackColor = SelectedTheme.HeaderColor2;
            lblEipSelected.ForeColor = SelectedTheme.HeaderColor1;

            lblEcSelected.ResetText();
            lblEcSelected.BackColor = Color.Transparent;



            protocol = (SwVersion.protocol = IndustrialProtocol.EthernetIP);

            Settings.Default.SelectedProtocol = (int)IndustrialProtocol.EthernetIp;
            Settings.Default.Save();
            LoadGrid();
        }

        private void ethercat_Click(object sender, EventArgs e)
        {
            if (Settings.Default.SelectedProtocol != (int)IndustrialProtocol.Ethercat && CanChangeProtocol())
                SelectEthercat();
        }

        private void SelectEthercat()
        {
            lblPnSelected.ResetText();
            lblPnSelected.BackColor = Color.Transparent;

            lblEipSelected.ResetText();
            lblEipSelected.BackColor = Color.Transparent;


            lblEcSelected.Text = rm.GetString("0");
            lblEcSelected.BackColor = SelectedTheme.HeaderColor2;
            lblEcSelected.ForeColor = SelectedTheme.HeaderColor1;



            protocol = (SwVersion.protocol = IndustrialProtocol.Ethercat);
            Settings.Default.SelectedProtocol = (int)IndustrialProtocol.Ethercat;
            Settings.Default.Save();
            LoadGrid();
        }

        /// <summary>
        /// The enter handlers show a hand cursor and the theme colour on the hovered option. The
        /// leave handlers below restore the default cursor and white.
        /// </summary>
        private void profinet_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            profinet.BackColor = SelectedTheme.HeaderColor2;
        }

        private void ethernetip_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            ethernetip.BackColor = SelectedTheme.HeaderColor2;
        }

        private void ethercat_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            ethercat.BackColor = SelectedTheme.HeaderColor2;
        }

        private void ethernetip_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            ethernetip.BackColor = Color.White;
        }

        private void profinet_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            profinet.BackColor = Color.White;
        }

        private void ethercat_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            ethercat.BackColor = Color.White;
        }
        #endregion

        /// <summary>
        /// prevIdxIpCmb holds the last accepted index, so selecting it again does nothing. If the
        /// user confirms, the device list is cleared and the IP values are checked again; if the
        /// user refuses, the previous index is put back.
        /// </summary>
        private void cmbIpSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbIpSelection.SelectedIndex != prevIdxIpCmb)
            {
                if (CanChangeIP())
                {
                    prevIdxIpCmb = cmbIpSelection.SelectedIndex;
                    // Detaching the handler while the devices are rebuilt stops any selection
                    // change made during CheckIpValues from calling this method again and asking a
                    // second time.
                    cmbIpSelection.SelectedIndexChanged -= cmbIpSelection_SelectedIndexChanged;
                    deviceTable.Clear();
                    MyDevices = new List<DeviceData>();
                    CheckIpValues();
                    cmbIpSelection.SelectedIndexChanged += cmbIpSelection_SelectedIndexChanged;
                }
                else
                {
                    // Detached while the old index is restored, so that setting SelectedIndex here
                    // raises no nested call to this handler.
                    cmbIpSelection.SelectedIndexChanged -= cmbIpSelection_SelectedIndexChanged;
                    cmbIpSelection.SelectedIndex = prevIdxIpCmb;
                    cmbIpSelection.SelectedIndexChanged += cmbIpSelection_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Uses the same accept-or-revert pattern as the IP selection, with prevIdxIntCmb as the
        /// last accepted interface index.
        /// </summary>
        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInterface.SelectedIndex != prevIdxIntCmb)
            {
                if (CanChangeInterface())
                {
                    prevIdxIntCmb = cmbInterface.SelectedIndex;

                    deviceTable.Clear();
                    MyDevices = new List<DeviceData>();

                    // SetIpList fills the IP combo again, which may change its selected index.
                    // Detaching the IP handler keeps that change from triggering the IP
                    // confirmation and clearing the devices a second time.
                    cmbIpSelection.SelectedIndexChanged -= cmbIpSelection_SelectedIndexChanged;
                    SetIpList();     
                    CheckIpValues();
                    cmbIpSelection.SelectedIndexChanged += cmbIpSelection_SelectedIndexChanged;
                  
                   
                }
                else
                {
                    cmbInterface.SelectedIndexChanged -= cmbInterface_SelectedIndexChanged;
                    cmbInterface.SelectedIndex = prevIdxIntCmb;
                    cmbInterface.SelectedIndexChanged += cmbInterface_SelectedIndexChanged;
                }
            }
        }


        /// <summary>
        /// After a folder is chosen, searches the controls below the grandparent for RichTextBox
        /// controls named "richTextBox1". Each non-blank line of their text becomes a LogRecord,
        /// and WriteCsv writes the records into the folder. A log with no records throws with a
        /// resource message, and the catch shows it after a resource prefix.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = rm.GetString("45");
            if (fbd.ShowDialog() != DialogResult.OK)
                return;

            // Requires this control to have both a parent and a grandparent, because the search
            // starts two levels up.
            foreach (var item in GetAll(this.Parent.Parent, typeof(RichTextBox)))
            {
                if (item.Name == "richTextBox1")
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        string[] lines = (item as RichTextBox).Text.Split('\n');

                        LogExport export = new LogExport();

                        // Lines that are empty or hold only whitespace are skipped. For example,
                        // the text "a\n\nb\n" splits into "a", "", "b" and "", which gives two
                        // records.
                        foreach (var msg in lines)
                        {
                            if (!string.IsNullOrEmpty(msg.Trim()))
                                export.Records.Add(new LogRecord(msg));
                        }

                        if (!(export.Records.Count > 0))
                        {
                            throw new Exception(rm.GetString("46"));
                        }

                        export.DirPath = fbd.SelectedPath;
                        export.WriteCsv();

                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(rm.GetString("47") + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses into every child: the matches from deeper levels come first, then the direct
        /// children. The filter compares exact runtime types, so subclasses of type are not
        /// returned, and the start control itself is never included. The result is evaluated lazily
        /// each time it is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, System.Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {


            ImportUpdateFiles();

        }

        private void ImportUpdateFiles()
        {
            OpenFileDialog dlg = new OpenFileDialog() { Title = rm.GetString("38"), Filter = "Zip files|*zip" };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string zip = dlg.FileName;
                    string unzip = Path.Combine(Application.StartupPath, "unzip");
                    string path = Application.StartupPath + "\\appdata";
                    string pathZip = Application.StartupPath + "\\appdata\\udt";
                    string pathJson = Application.StartupPath + "\\controls\\jsonfile\\Fentavo.json";

                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    if (!Directory.Exists(pathZip))
                        Directory.CreateDirectory(pathZip);

                    // ExtractToDirectory throws if a file it extracts already exists in the target
                    // folder. The folder is deleted at the end, and one left by an import that
                    // failed part way is deleted here, so every import starts with it empty.
                    if (Directory.Exists(unzip))
                        Directory.Delete(unzip, true);
                    ZipFile.ExtractToDirectory(zip, unzip);
                    string file;
                    var files = Directory.GetFiles(unzip);
                    foreach (var item in files)
                    {
                        file = Path.GetFileName(item);
                        // The prefix is tested on the file name and the suffix on the full path.
                        // For example, "udt_a.zip" goes to pathZip, while "x.zip" is only removed
                        // with the folder.
                        if (file.StartsWith("udt") && item.EndsWith("zip"))
                        {
                            // Overwriting is enabled, so a package with the same name as an
                            // earlier one replaces it.
                            File.Copy(item, Path.Combine(pathZip, file), true);
                            File.Delete(item);
                        }
                        else if (item.EndsWith("json"))
                        {
                            // Each json file overwrites the same target, so when there are
                            // several, the one processed last is kept.
                            File.Copy(item, pathJson, true);
                            File.Delete(item);
                        }
                    }

                    Directory.Delete(unzip, true);

                    MessageBox.Show(rm.GetString("49"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void ipStartIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in either IP box applies the range through CheckIpValues and moves the focus
            // to the toolbar.
            if (e.KeyChar == (char)Keys.Return)
            {
                CheckIpValues();
                toolStrip1.Focus();
            }
        }

        private void ipEndIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                CheckIpValues();
                toolStrip1.Focus();
            }
        }

        /// <summary>
        /// A click on either IP box attaches OnIpRangeEdit to the TextChanged event of both boxes.
        /// </summary>
        private void ipEndIp_Click(object sender, EventArgs e)
        {
            ipEndIp.TextChanged += OnIpRangeEdit;
            ipStartIp.TextChanged += OnIpRangeEdit;
        }

        private void ipStartIp_Click(object sender, EventArgs e)
        {
            ipEndIp.TextChanged += OnIpRangeEdit;
            ipStartIp.TextChanged += OnIpRangeEdit;
        }

        /// <summary>
        /// Only clicks in the "Pn station name" column do anything. The row index is used directly
        /// with MyDevices, so grid rows must stay in the same order as MyDevices. A header click
        /// has RowIndex -1, so the index throws and ends in the empty catch.
        /// </summary>
        private void dgDeviceData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = (DataGridView)sender;

            try
            {
                if (e.ColumnIndex == dataGridView.Columns["Pn station name"].Index)
                {
                    StationNameSearch stationNameSearch = new StationNameSearch(MyDevices[e.RowIndex], MyDevices, SelectedTheme.StationNameSearch_BodyColor, SelectedTheme.StationNameSearch_TextColor);
                    // The dialog is modal and receives the row's device. After it closes, that
                    // device's StationName decides the cell: a non-blank name is copied in on
                    // white, while a blank or null name leaves the value and marks the cell
                    // orange-red.
                    stationNameSearch.ShowDialog();
                    if (!String.IsNullOrEmpty(MyDevices[e.RowIndex].StationName?.Trim()))
                    {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = MyDevices[e.RowIndex].StationName;

                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.White;
                        dgDeviceData.Rows[e.RowIndex].Cells["Pn station name"].Style = cellStyle;
                    }
                    else
                    {
                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.OrangeRed;
                        dgDeviceData.Rows[e.RowIndex].Cells["Pn station name"].Style = cellStyle;
                    }

                    dgDeviceData.RefreshEdit();
                }

            }
            catch (Exception)
            {

            }






        }

        /// <summary>
        /// Disposes the components container only when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
