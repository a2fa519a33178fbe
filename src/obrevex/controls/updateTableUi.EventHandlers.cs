/*
 * Event handlers for a device-update user control. They let the user switch the network interface
 * and IP selection, edit the IP range and subnet mask, export the log text to CSV, import an
 * update zip, and edit station names and credentials per device row. Changing the interface or IP
 * is guarded by CanChangeInterface or CanChangeIP. A change empties deviceTable and MyDevices
 * before CheckIpValues runs again. Grid rows, deviceTable rows and MyDevices entries are all
 * addressed by the same row index, so the three are expected to stay in the same order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using SharpPcap;
using udtShared.auxilliaryClasses;
using obrevex.interfaces;
using System.IO;
using System.IO.Compression;

namespace obrevex.controls
{
    public partial class updateTableUi : UserControl
    {
        #region form and network initialisation

        /// <summary>
        /// Puts back the default cursor and white background when the pointer leaves this option.
        /// </summary>
        private void profinet_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            profinet.BackColor = Color.White;
        }

        /// <summary>
        /// Same reset as for profinet, applied to the ethercat option.
        /// </summary>
        private void ethercat_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            ethercat.BackColor = Color.White;
        }

        private void cmbIpSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous index acts as a guard: reassigning the same index, as the restore
            // branch does, changes nothing here.
            if (cmbIpSelection.SelectedIndex != prevIdxIpCmb)
            {
                if (CanChangeIP())
                {
                    prevIdxIpCmb = cmbIpSelection.SelectedIndex;
                    // Detaching first means any selection change made while CheckIpValues runs
                    // cannot re-enter this handler and clear the freshly reset list again.
                    cmbIpSelection.SelectedIndexChanged -= new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged); // Disable event handler while updating
                    deviceTable.Clear();
                    MyDevices = new List<DeviceData>();
                    CheckIpValues();
                    cmbIpSelection.SelectedIndexChanged += new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged);
                }
                else
                {
                    cmbIpSelection.SelectedIndexChanged -= new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged); // Disable event handler while restoring the previous selection
                    // Assigning SelectedIndex would fire SelectedIndexChanged again, which is why
                    // the handler is detached around it.
                    cmbIpSelection.SelectedIndex = prevIdxIpCmb;
                    cmbIpSelection.SelectedIndexChanged += new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged);
                }
            }
        }

        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInterface.SelectedIndex != prevIdxIntCmb)
            {
                if (CanChangeInterface())
                {
                    // Storing the index before the reset lets a repeated event for the same index
                    // be ignored.
                    prevIdxIntCmb = cmbInterface.SelectedIndex;
                    deviceTable.Clear();
                    MyDevices = new List<DeviceData>();
                    cmbIpSelection.SelectedIndexChanged -= new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged); // Disable event handler to not trigger through SetIpList()
                    SetIpList();
                    CheckIpValues();
                    cmbIpSelection.SelectedIndexChanged += new System.EventHandler(this.cmbIpSelection_SelectedIndexChanged);
                }
                else
                {
                    cmbInterface.SelectedIndexChanged -= new System.EventHandler(this.cmbInterface_SelectedIndexChanged); // Disable event handler while restoring the previous selection
                    // Reverts a refused interface change so the combo keeps showing the interface
                    // still in use.
                    cmbInterface.SelectedIndex = prevIdxIntCmb;
                    cmbInterface.SelectedIndexChanged += new System.EventHandler(this.cmbInterface_SelectedIndexChanged);
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = rm.GetString("45");
            // Cancelling the folder dialog ends the export before any control is searched.
            if (fd.ShowDialog() != DialogResult.OK)
                return;
            string[] lines;

            // The search starts two ancestors up, so this control must sit at least two levels
            // deep in a parent hierarchy. Every RichTextBox named richTextBox1 found there is
            // exported to the same folder.
            foreach (Control item in this.GetAll(this.Parent.Parent, typeof(RichTextBox)))
            {
                if (item.Name == "richTextBox1")
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        lines = ((RichTextBox)item).Text.Split('\n');
                        LogExport exportForm = new LogExport();
                        foreach (var msg in lines)
                        {
                            // Blank or whitespace-only lines give no record, so text such as
                            // "a\n\nb" yields two records.
                            if (!string.IsNullOrEmpty(msg.Trim()))
                                exportForm.Records.Add(new LogRecord(msg));
                        }
                        // An empty log is reported by the catch below, with message 47 in front of
                        // message 46, and nothing is written.
                        if (exportForm.Records.Count == 0)
                            throw new Exception(rm.GetString("46"));

                        exportForm.DirPath = fd.SelectedPath;
                        exportForm.WriteCsv();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(rm.GetString("47") + exc.Message);
                    }
                }
            }

        }

        /// <summary>
        /// Recursive and lazily evaluated. Deeper descendants come first, followed by the direct
        /// children. The starting control is never included, and only exact type matches pass, so
        /// subclasses of the requested type are skipped.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            IEnumerable<Control> controls = control.Controls.Cast<Control>();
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
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Title = rm.GetString("10");
            // The pattern *zip matches any file name ending in zip, with or without a dot before
            // it.
            dlg.Filter = "Zip files|*zip";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var zipFilePath = dlg.FileName;
                    // path to unzip the downloaded file
                    var extractPath = Path.Combine(Application.StartupPath, "unzip");
                    var appDataPath = Application.StartupPath + "\\appdata";
                    string udtPath = Application.StartupPath + "\\appdata\\udt";
                    string jsonFilePath = Application.StartupPath + "\\controls\\jsonfile\\update.json";
                    // Both folders are created when absent, so the copy into udtPath cannot fail
                    // for lack of a directory.
                    if (!Directory.Exists(appDataPath))
                        Directory.CreateDirectory(appDataPath);
                    if (!Directory.Exists(udtPath))
                        Directory.CreateDirectory(udtPath);

                    // A folder left by an earlier import that failed midway would make the
                    // extraction throw, so it is removed first.
                    if (Directory.Exists(extractPath))
                        Directory.Delete(extractPath, true);

                    // Set file path and extract to directory
                    ZipFile.ExtractToDirectory(zipFilePath, extractPath);

                    string fileName;
                    // Only files at the top level of the archive are examined. Files in subfolders
                    // are discarded along with the extraction folder.
                    string[] filePaths = Directory.GetFiles(extractPath);
                    foreach (var filePath in filePaths)
                    {
                        fileName = Path.GetFileName(filePath);
                        // Check if modified file needs to move to udt folder
                        if (fileName.StartsWith("udt") && filePath.EndsWith("zip"))
                        {
                            // Passing true overwrites an existing file of the same name in the udt
                            // folder.
                            File.Copy(filePath, Path.Combine(udtPath, fileName), true);
                            File.Delete(filePath);
                        }
                        // Check if it's a JSON file
                        else if (filePath.EndsWith("json"))
                        {
                            // Every JSON file is copied to the same fixed update.json path with
                            // overwrite, so when the archive holds several, the last one
                            // enumerated is kept. The controls\jsonfile folder is not created here
                            // and must already exist.
                            File.Copy(filePath, jsonFilePath, true);
                            File.Delete(filePath);
                        }
                    }

                    // Remove the temporary extraction folder
                    Directory.Delete(extractPath, true);

                    MessageBox.Show(rm.GetString("49"));
                }
                catch (Exception ex)
                {
                    // Any failure, such as a corrupt archive or a locked file, is shown as a plain
                    // message. The extraction folder may then be left behind for the next import
                    // to delete.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void ipStartIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check whether enter is pressed 
            if (e.KeyChar == (char)Keys.Return)
            {
                // Enter applies the typed range at once, and moving focus to the tool strip takes
                // the caret out of the box.
                CheckIpValues();
                toolStrip1.Focus();
            }
        }

        private void ipEndIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check whether enter is pressed 
            if (e.KeyChar == (char)Keys.Return)
            {
                // Same Enter handling as for the start address.
                CheckIpValues();
                toolStrip1.Focus();
            }
        }

        private void ipSubnetMask_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check whether enter is pressed 
            if (e.KeyChar == (char)Keys.Return)
            {
                // Text that is not a valid address keeps the previous mask.
                if (IPAddress.TryParse(ipSubnetMask.Text, out IPAddress mask))
                    SettingsData.Subnetmask = mask;
                // CheckIpValues runs even when parsing failed, so the range is rechecked with
                // whatever mask is already stored.
                CheckIpValues();
                toolStrip1.Focus();
            }
        }

        /// <summary>
        /// Any click on one of the three IP boxes wires OnIpRangeEdit to all three, so text changed
        /// before the first click is not reported to it.
        /// </summary>
        private void ipEndIp_Click(object sender, EventArgs e)
        {
            // Delegates are not deduplicated by +=, so each click adds another subscription and
            // OnIpRangeEdit then runs once per subscription on each text change.
            ipEndIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipStartIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipSubnetMask.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
        }

        /// <summary>
        /// Same wiring as the end address click.
        /// </summary>
        private void ipStartIp_Click(object sender, EventArgs e)
        {
            ipEndIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipStartIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipSubnetMask.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
        }

        /// <summary>
        /// Same wiring as the end address click.
        /// </summary>
        private void ipSubnetMask_Click(object sender, EventArgs e)
        {
            ipEndIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipStartIp.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
            ipSubnetMask.TextChanged += new System.EventHandler(this.OnIpRangeEdit);
        }

        private void dgDeviceData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // The empty catch swallows every failure in this handler. A header click (RowIndex -1)
            // or a missing column name therefore does nothing.
            try
            {
                if (e.ColumnIndex == dataGridView.Columns["Pn station name"].Index)
                {
                    // The dialog receives the row's device together with the whole list. The name
                    // is read back from the device only after the modal dialog closes.
                    StationNameSearch snf = new StationNameSearch(MyDevices[e.RowIndex], MyDevices, SelectedTheme.StationNameSearch_BodyColor, SelectedTheme.StationNameSearch_TextColor);
                    snf.ShowDialog();
                    // A null or whitespace-only name marks the cell orange-red and leaves its old
                    // value unchanged.
                    if (!string.IsNullOrEmpty(MyDevices[e.RowIndex].StationName?.Trim()))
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
                else if (e.ColumnIndex == dataGridView.Columns["Credentials"].Index)
                {
                    // Credentials are saved for the whole list after the dialog closes, whatever
                    // the dialog returned.
                    FormCredentials fc = new FormCredentials(false, MyDevices[e.RowIndex]);
                    fc.ShowDialog();
                    cm.SaveCredentials(MyDevices);
                    int rowIdx = e.RowIndex;
                    // A non-null User is what counts as custom credentials. The grid cell is
                    // coloured while the label is written into deviceTable at the same row index.
                    if (MyDevices[rowIdx].User != null)
                    {
                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.PowderBlue;
                        dgDeviceData.Rows[rowIdx].Cells["Credentials"].Style = cellStyle;
                        deviceTable.Rows[rowIdx]["Credentials"] = "Custom";
                    }
                    else
                    {
                        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.White;
                        dgDeviceData.Rows[rowIdx].Cells["Credentials"].Style = cellStyle;
                        deviceTable.Rows[rowIdx]["Credentials"] = "Default";
                    }
                }
            }
            catch { }
        }

        private void btnChangeCredentials_Click(object sender, EventArgs e)
        {
            // Opens the credentials dialog with true and no device, unlike the per-row call, which
            // passes false and the row's device. Its result is not used.
            var form = new FormCredentials(true, null);
            form.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
