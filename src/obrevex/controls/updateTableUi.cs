/*
 * Hosts a device grid bound to a DataTable, and runs firmware updates, device restarts and
 * interface localization for it. SetLanguage loads numbered strings from file-based resources
 * beside the assembly. SetTheme applies colors and then loads the protocol view. Each update runs
 * on a BackgroundWorker. DoWork finds the package for the device's wanted version, checks that it
 * fits the device, uploads its parts and reports progress. ProgressChanged writes the status cell
 * and the overall bar, and RunWorkerCompleted marks restarts and, once no tracked worker is busy,
 * restores the controls. The grid row, the table row and the MyDevices entry share one index, and
 * two running byte totals shared by the workers are guarded by _updateLock.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CsvHelper;
using obrevex.shared.common;
using obrevex.shared.types.devices;
using obrevex.shared.udt.tools;
using Newtonsoft.Json;
using obrevex.shared;
using System.Resources;
using System.Net.NetworkInformation;
using obrevex.shared.http;
using obrevex.protocol;
using obrevex.protocol.netident;
using obrevex.shared.Protocol;
using obrevex.controls.Properties;
using obrevex.shared.Extensions;
using obrevex.devices.fentavo.HtmlParser;

namespace obrevex.controls
{
    public partial class updateTableUi : UserControl
    {
        #region Methods

        public updateTableUi()
        {
            InitializeComponent();
            // Double buffering lets the control repaint without visible flicker while the workers
            // refresh the grid often.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Switches the calling thread's culture and relabels the control from numbered resource
        /// strings. Call it before any update runs, since worker logs and status texts read rm.
        /// </summary>
        public void SetLanguage(string culture)
        {
            ci = new CultureInfo(culture);
            // ResourceManager.GetString without a culture argument uses CurrentUICulture, so both
            // cultures are set before rm is built and read.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            //Needed for .dll multi-language handling
            var dllLocation = this.GetType().Assembly.Location;
            // The folder comes from the assembly's own location rather than the working directory,
            // so the language folder is found next to the DLL wherever the host starts from.
            var dllRoot = Path.GetDirectoryName(dllLocation);
            string resourcePath = Path.Combine(dllRoot, Properties.Resources.LanguageResourcesFolder);

            // A file-based manager reads resource.<culture>.resources files from this folder and
            // falls back to the neutral resource.resources file. A key that is not found gives
            // null.
            rm = ResourceManager.CreateFileBasedResourceManager("resource", resourcePath, null);

            lblPnSelected.Text = lblEipSelected.Text = lblEcSelected.Text = rm.GetString("0");
            labelInterface.Text = rm.GetString("1");
            labelStartIp.Text = rm.GetString("2");
            labelEndIp.Text = rm.GetString("3");
            labelSubnet.Text = rm.GetString("4");
            labelIP.Text = rm.GetString("5");
            labelProgress.Text = rm.GetString("6");
            btnSearch.Text = rm.GetString("7");
            btnUpdate.Text = rm.GetString("8");
            btnExport.Text = rm.GetString("9");
            btnDownload.Text = rm.GetString("10");
            dgDeviceData.Columns["No."].HeaderText = rm.GetString("11");
            dgDeviceData.Columns["Name"].HeaderText = rm.GetString("12");
            // This header keeps a fixed English text instead of a resource lookup.
            dgDeviceData.Columns["Pn station name"].HeaderText = "Pn station name";
            dgDeviceData.Columns["Serial No."].HeaderText = rm.GetString("13");
            dgDeviceData.Columns["Production Date"].HeaderText = rm.GetString("14");
            // Both firmware columns reuse key 15 behind a fixed prefix.
            dgDeviceData.Columns["Fw No."].HeaderText = "FW " + rm.GetString("15");
            dgDeviceData.Columns["IOC FW"].HeaderText = "IOC FW " + rm.GetString("15");
            dgDeviceData.Columns["Credentials"].HeaderText = rm.GetString("113");
            // NullValue is what the grid shows in a cell with no value, so Credentials and Details
            // cells show resource text until a value is set.
            dgDeviceData.Columns["Credentials"].DefaultCellStyle.NullValue = rm.GetString("114");
            dgDeviceData.Columns["Update Status"].HeaderText = rm.GetString("16");
            dgDeviceData.Columns["Update action"].HeaderText = rm.GetString("18");
            dgDeviceData.Columns["Select version"].HeaderText = rm.GetString("20");
            dgDeviceData.Columns["Details"].HeaderText = rm.GetString("21");
            dgDeviceData.Columns["Details"].DefaultCellStyle.NullValue = rm.GetString("22");
            rtfDescription.Text = rm.GetString("23");
        }

        /// <summary>
        /// Colors the control from SelectedTheme, recolors a log box outside the control, then
        /// loads the protocol view.
        /// </summary>
        public void SetTheme()
        {
            toolStrip1.BackColor = SelectedTheme.ToolStripColor;
            tableLayoutPanel3.BackColor = tableLayoutPanel2.BackColor = SelectedTheme.HeaderColor1;
            tableLayoutPanel3.ForeColor = tableLayoutPanel2.ForeColor = SelectedTheme.HeaderColor2;
            dgDeviceData.BackgroundColor = SelectedTheme.BodyColor1;
            dgDeviceData.ForeColor = SelectedTheme.BodyColor2;
            rtfDescription.BackColor = SelectedTheme.InstructionsColor1;
            rtfDescription.ForeColor = SelectedTheme.InstructionsColor2;

            // The search starts at the grandparent so that a RichTextBox named richTextBox1 owned
            // by the hosting form is reached. This needs the control to have a parent that itself
            // has a parent.
            foreach (var control in GetAll(this.Parent.Parent, typeof(RichTextBox)))
            {
                if (control.Name == "richTextBox1")
                {
                    control.BackColor = SelectedTheme.LogColor1;
                    control.ForeColor = SelectedTheme.LogColor2;
                }
            }

            LoadProtocol();

        }

        #endregion

        #region UI control

        /// <summary>
        /// True means user can select an update file on his own!
        /// </summary>
        [Category("Global Settings"), Description("True means user can select an update file on his own!"), ReadOnly(false)]
        public bool SelectFirmwareFile
        {
            get { return _SelectFirmwareFile; }
            set { _SelectFirmwareFile = value; }
        }
        /// <summary>
        /// The backing fields start false, so each option is off unless it is set in the designer
        /// or in code.
        /// </summary>
        bool _SelectFirmwareFile = false;

        /// <summary>
        /// True means user can select a search function!
        /// </summary>
        [Category("Global Settings"), Description("True means user can select a search function!"), ReadOnly(false)]
        public bool SelectSearchFunction
        {
            get { return _SelectSearchFunction; }
            set { _SelectSearchFunction = value; }
        }
        bool _SelectSearchFunction = false;

        /// <summary>
        /// True means user can select single functions from menu
        /// </summary>
        [Category("Global Settings"), Description("True means user can select single functions from menu"), ReadOnly(false)]
        public bool SingleFunctionMenu
        {
            get { return _SingleFunctionMenu; }
            set { _SingleFunctionMenu = value; }
        }
        bool _SingleFunctionMenu = false;

        #endregion

        #region Class variables

        NetIdentFunction netIdentFunc = new NetIdentFunction();
        NetworkInterface[] interfaces = null;
        OemUpdateTool oemUpdateData = null;
        /// <summary>
        /// Update workers that are still tracked. The completion handlers prune idle entries under
        /// _workersListLock and treat an empty list as the end of the update run.
        /// </summary>
        List<UpdateWorkerData> updateWorkerList = new List<UpdateWorkerData>();
        List<BackgroundWorker> bgrWorkerList = new List<BackgroundWorker>();

        int prevIdxIntCmb = -1;
        int prevIdxIpCmb = -1;

        /// <summary>
        /// Backing table for dgDeviceData. The handlers write status strings here and rebind it,
        /// and its row order must match the grid and MyDevices.
        /// </summary>
        DataTable deviceTable = new DataTable();

        List<UInt64> AvailableIpList = new List<UInt64>();
        public IndustrialProtocol protocol = IndustrialProtocol.Undefined;

        public bool checkUpdate = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Update
        /// <summary>
        /// Sum of the package sizes of all running main updates. Each DoWork adds its size and
        /// subtracts it again on failure, and the sum is the divisor for the overall progress bar.
        /// </summary>
        long UpdateTotalSize = 0;
        /// <summary>
        /// Bytes uploaded across all workers. It is written under _updateLock here and passed by
        /// ref into DirectoryUpload, so folder uploads can advance it.
        /// </summary>
        long OverallUpdateProgress = 0;

        /// <summary>
        /// Runs one device's main firmware update on a worker thread. The argument is the row
        /// index, and e.Result is set to that index on both early returns and after the try/catch,
        /// so the completion handler can find the row.
        /// </summary>
        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int idx = (int)e.Argument;
            string tempFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            long currentFileProgress = 0;
            // currentFileSize stays 0 until the package is measured, so a failure before that
            // subtracts nothing from the shared total in the catch below.
            long currentFileSize = 0;

            try
            {
                // Each device gets its own working folder, keyed by the row's No. value.
                tempFolder = tempFolder + "\\MINEMEX\\tmp\\" + dgDeviceData.Rows[idx].Cells["No."].Value.ToString();

                // Progress 0 tells the progress handler to show the starting text instead of a
                // percentage.
                worker.ReportProgress(0, idx);

                //Select correct update file
                string version = MyDevices[idx].FwVersionWanted.Main;
                string localFile = Application.StartupPath + "\\appdata\\udt\\udt" + version + ".zip";

                //Check for udt file
                if (!File.Exists(localFile))
                {
                    UpdateLog ULog = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("62"), localFile),
                        MsgColor = System.Drawing.Color.Red
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(ULog, new EventArgs());
                    DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                    myStyle.BackColor = System.Drawing.Color.Red;
                    // The grid and its bound table belong to the UI thread, so this worker changes
                    // them through Invoke, as UpdateProgress does.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                        deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    }));
                    e.Result = idx;
                    return;
                }

                UpdateXML updateInfo = null;

                // The returned package description drives the rest of the method: its Target
                // decides which device kinds may take it, and its Update list drives the uploads
                // below.
                updateInfo = ExtractUpdateZip(localFile, idx);

                // A target listed in IolIndicators marks an IO-Link package.
                bool isIolUpdate = JsonGlobalInfo.IolIndicators.Contains(updateInfo.Target);

                // The package is refused when its IO-Link kind differs from the device's, in
                // either direction: an IO-Link package on a non-IO-Link device, or the reverse.
                if (MyDevices[idx].IsIoLink != isIolUpdate)
                {
                    UpdateLog ULog = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("63")),
                        MsgColor = System.Drawing.Color.Red
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(ULog, new EventArgs());
                    DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                    myStyle.BackColor = System.Drawing.Color.Red;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                        deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    }));
                    e.Result = idx;
                    return;
                }

                bool cancelUpdate = false;

                string deviceTyp = MyDevices[idx].TypeIndicator;

                // Crossing pf_iol and pf_iol_s2 needs the user's consent. Any other pairing of
                // target and device type passes without a question.
                if (updateInfo.Target == "pf_iol_s2" && deviceTyp == "pf_iol" ||
                    updateInfo.Target == "pf_iol" && deviceTyp == "pf_iol_s2")
                {
                    string typStr;

                    if (deviceTyp == "pf_iol")
                        typStr = String.Format(rm.GetString("99"), MyDevices[idx].IP) + rm.GetString("98");
                    else
                        typStr = String.Format(rm.GetString("100"), MyDevices[idx].IP) + rm.GetString("98");

                    DialogResult typWarning = MessageBox.Show(typStr,
                                                              rm.GetString("96"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Any answer other than Yes cancels this device: the refusal is logged, status
                    // 124 is shown in pale red, and no upload happens.
                    if (typWarning != DialogResult.Yes)
                    {
                        cancelUpdate = true;

                        var ULog = new UpdateLog()
                        {
                            LogDate = System.DateTime.Now,
                            IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                            Message = rm.GetString("89"),
                            MsgColor = System.Drawing.Color.OrangeRed
                        };

                        FentavoEventHandler.UpdateToolLogEntryEvent(ULog, new EventArgs());
                        DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                        myStyle.BackColor = System.Drawing.Color.PaleVioletRed;
                        this.Invoke(new MethodInvoker(() =>
                        {
                            dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                            deviceTable.Rows[idx]["Update Status"] = rm.GetString("124");
                        }));
                    }
                }

                if (!cancelUpdate)
                {

                    // Measures the package from the working folder. This per-device size is the
                    // denominator of the row percentage and is added to the shared total before
                    // any upload starts.
                    currentFileSize = updateInfo.ComputeSize(tempFolder);

                    lock (_updateLock)
                    {
                        UpdateTotalSize += currentFileSize;
                    }

                    UpdateLog Log = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("64"), version, currentFileSize),
                        MsgColor = System.Drawing.Color.Black
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());


                    // Parts are handled in package order. The type is compared after lower-casing,
                    // and types other than folder or file are skipped.
                    foreach (Update update in updateInfo.Update)
                    {

                        //--> Named Folder
                        if (update.Type.ToLower() == "folder")
                        {
                            DirectoryInfo d = new DirectoryInfo(tempFolder + "\\" + update.Source);
                            // DirectoryUpload gets both progress counters by ref, along with the
                            // lock, so it can advance the row and overall progress itself.
                            // Per-device credentials that are null fall back to the SettingsData
                            // defaults.
                            DirectoryUpload(d, tempFolder, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(), update.Target, update.Source, worker, currentFileSize, _updateLock, ref OverallUpdateProgress, ref currentFileProgress, idx, MyDevices[idx].User ?? SettingsData.DefaultUser, MyDevices[idx].Password ?? SettingsData.DefaultPwd);
                        }

                        //--> Seperate File
                        else if (update.Type.ToLower() == "file")
                        {
                            FileUpload(update, tempFolder, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(), MyDevices[idx].User ?? SettingsData.DefaultUser, MyDevices[idx].Password ?? SettingsData.DefaultPwd);

                            long fileSize = update.GetSize(Path.Combine(tempFolder, update.Source));

                            // File parts share 80 points of the row percentage, matching the 80%
                            // the completion handler shows. For example, a 2,000,000-byte file in
                            // a 10,000,000-byte package adds 2,000,000 * 80 / 10,000,000 = 16.
                            // Multiplying before dividing keeps integer division from truncating
                            // the share to 0.
                            currentFileProgress += (fileSize * 80 / currentFileSize);
                            lock (_updateLock)
                            {
                                OverallUpdateProgress += fileSize;
                            }
                            worker.ReportProgress((int)currentFileProgress, idx);
                        }
                    }

                    Log = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("65")),
                        MsgColor = System.Drawing.Color.ForestGreen
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());

                    // The completion handler checks RestartRequired to show the restart step, so
                    // the flag is set only after the upload loop finishes without throwing.
                    MyDevices[idx].RestartRequired = true;
                }
            }

            catch (Exception ex)
            {
                // An error whose message mentions Unauthorized marks the Credentials cell red with
                // Change!, pointing the user at the login data. The generic failure handling below
                // still runs.
                if (ex.Message.Contains("Unauthorized"))
                {
                    DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                    myStyle.BackColor = System.Drawing.Color.Red;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dgDeviceData.Rows[idx].Cells["Credentials"].Style = myStyle;
                        deviceTable.Rows[idx]["Credentials"] = "Change!";
                    }));
                }

                UpdateLog Log = new UpdateLog()
                {
                    LogDate = DateTime.Now,
                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                    Message = string.Format(rm.GetString("66"), ex.Message, ex.StackTrace),
                    MsgColor = System.Drawing.Color.Red
                };

                FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());
                DataGridViewCellStyle statusStyle = new DataGridViewCellStyle();
                statusStyle.BackColor = System.Drawing.Color.Red;
                this.Invoke(new MethodInvoker(() =>
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = statusStyle;
                    deviceTable.Rows[idx]["Update Status"] = rm.GetString("90");
                }));
                // Takes this package back out of the shared total, so later overall percentages
                // are computed without it.
                lock (_updateLock)
                {
                    UpdateTotalSize -= currentFileSize;
                }
            }

            e.Result = idx;
        }

        /// <summary>
        /// This handler is raised through the worker's synchronization context, so when the worker
        /// was started on the UI thread it writes the grid directly without Invoke.
        /// </summary>
        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int idx = (int)e.UserState;

            try
            {
                DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                myStyle.BackColor = System.Drawing.Color.Yellow;

                // Zero is the start signal and shows text 91. Any other value is written as a
                // percent.
                if (e.ProgressPercentage == 0)
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    deviceTable.Rows[idx]["Update Status"] = rm.GetString("91");
                    lock (dataGridUiLock)
                    {
                        // Rebinding the same table and refreshing forces the grid to redraw the
                        // new status. dataGridUiLock keeps the handlers from rebinding at the same
                        // time.
                        dgDeviceData.DataSource = deviceTable;
                        dgDeviceData.Refresh();
                    }
                }
                else
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    deviceTable.Rows[idx]["Update Status"] = e.ProgressPercentage.ToString() + "%";
                    lock (dataGridUiLock)
                    {
                        dgDeviceData.DataSource = deviceTable;
                        dgDeviceData.Refresh();
                    }
                    lock (_updateLock)
                    {
                        // The overall bar is uploaded bytes divided by the total bytes of all
                        // running packages, for example 3,000,000 of 12,000,000 gives 25.
                        progressBar.Value = (int)((OverallUpdateProgress * 100) / UpdateTotalSize);
                    }
                }
            }
            catch (Exception ex)
            {
                // A display error is logged in pink with the row index and does not stop the
                // worker.
                UpdateLog Log = new UpdateLog()
                {
                    LogDate = DateTime.Now,
                    IP = string.Empty,
                    Message = string.Format(rm.GetString("67"), ex.Message, idx.ToString()),
                    MsgColor = System.Drawing.Color.Pink
                };

                FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());
            }
        }

        /// <summary>
        /// Finishes a main update on the UI side: marks devices that need a restart, prunes idle
        /// workers and, when none remain, returns the control to its idle state.
        /// </summary>
        private void UpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int idx = (int)e.Result;

            try
            {
                DataGridViewCellStyle myStyle = new DataGridViewCellStyle();

                // A row that uploaded everything gets the restart action text 92 in orange, and
                // its status is held at 80% because the restart is still outstanding.
                if (MyDevices[idx].RestartRequired)
                {
                    dgDeviceData.Rows[idx].Cells["Update action"].Value = rm.GetString("92");
                    deviceTable.Rows[idx]["Update Status"] = "80%";
                    MyDevices[idx].RestartRequired = true;

                    myStyle.BackColor = Color.Orange;
                    dgDeviceData.Rows[idx].Cells["Update action"].Style = myStyle;
                }

                lock (dataGridUiLock)
                {
                    dgDeviceData.DataSource = deviceTable;
                    dgDeviceData.Refresh();
                }

                // Workers whose IsBusy is false are dropped. The finishing worker is no longer
                // busy by the time this handler runs, so it is removed as well.
                lock (_workersListLock)
                {
                    for (int i = 0; i < updateWorkerList.Count; i++)
                    {
                        if (updateWorkerList[i].bgrWorker.IsBusy == false)
                            updateWorkerList.RemoveAt(i);
                    }
                }

                // An empty list means the whole run is over: the button and description return to
                // idle, one restart prompt appears if any device needs it, and the search, export,
                // protocol and network selectors are enabled again.
                if (updateWorkerList.Count == 0)
                {
                    btnUpdate.Text = rm.GetString("93");
                    btnUpdate.BackColor = Control.DefaultBackColor;

                    rtfDescription.Text = rm.GetString("23");

                    // The loop indexes MyDevices by grid row and stops at the first device that
                    // needs a restart, so the prompt shows at most once.
                    for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    {
                        if (MyDevices[i].RestartRequired)
                        {
                            MessageBox.Show(rm.GetString("24"), rm.GetString("25"), MessageBoxButtons.OK);
                            rtfDescription.Text = rm.GetString("26");
                            break;
                        }
                    }

                    btnSearch.Enabled = btnExport.Enabled = profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnChangeCredentials.Enabled = cmbIpSelection.Enabled = cmbInterface.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user in a message box with the stack trace,
                // followed by the inner message when there is one.
                MessageBox.Show(String.Format(rm.GetString("76"), ex.Message, ex.StackTrace));

                if (ex.InnerException != null)
                    MessageBox.Show(ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as the main update, but for IOC firmware. It refuses any IO-Link
        /// package instead of comparing kinds, uploads only iofw parts, and marks success through
        /// UpdateAction.
        /// </summary>
        private void UpdateWorkerIoc_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int idx = (int)e.Argument;

            try
            {
                string tempFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                tempFolder = tempFolder + "\\MINEMEX\\tmp\\" + dgDeviceData.Rows[idx].Cells["No."].Value.ToString();

                worker.ReportProgress(0, idx);

                //Select correct update file
                string version = MyDevices[idx].FwVersionWanted.Main;
                string localFile = Application.StartupPath + "\\appdata\\udt\\udt" + version + ".zip";

                //Check for udt file
                if (!File.Exists(localFile))
                {
                    UpdateLog ULog = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("62"), localFile),
                        MsgColor = System.Drawing.Color.Red
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(ULog, new System.EventArgs());
                    DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                    myStyle.BackColor = System.Drawing.Color.Red;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                        deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    }));
                    e.Result = idx;
                    return;
                }

                UpdateXML updateInfo = ExtractUpdateZip(localFile, idx);

                // Any IO-Link target is rejected for IOC updates, whatever the device's own kind.
                if (JsonGlobalInfo.IolIndicators.Contains(updateInfo.Target))
                {
                    UpdateLog ULog = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("63")),
                        MsgColor = System.Drawing.Color.Red
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(ULog, new System.EventArgs());
                    DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                    myStyle.BackColor = System.Drawing.Color.Red;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                        deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    }));
                    e.Result = idx;
                    return;
                }

                UpdateLog Log = new UpdateLog()
                {
                    LogDate = DateTime.Now,
                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                    Message = string.Format(rm.GetString("68"), version),
                    MsgColor = System.Drawing.Color.Black
                };

                FentavoEventHandler.UpdateToolLogEntryEvent(Log, new System.EventArgs());
                // Progress steps evenly per part rather than by size. For example, 3 parts give a
                // stepSize of 33 and reports of 0, 33 and 66.
                int updateCnt = updateInfo.Update.Count;
                int stepSize = 100 / updateCnt;
                int cur = 0;

                foreach (Update update in updateInfo.Update)
                {
                    if (update.Type.ToLower() == "iofw")
                    {
                        // Each iofw part sets RestartRequired. Parts of other types only advance
                        // the step.
                        IOUpdateUpload(update, tempFolder, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(), MyDevices[idx].User ?? SettingsData.DefaultUser, MyDevices[idx].Password ?? SettingsData.DefaultPwd, null);
                        MyDevices[idx].RestartRequired = true;
                    }
                    // The report comes before the step is added, so the first part reports 0,
                    // which shows the start text, and the last part stays one step below 100.
                    worker.ReportProgress(cur, idx);
                    cur += stepSize;
                }


                // UpdateDone is set only after the loop finishes without throwing. The completion
                // handler uses it to decide whether to show the restart state.
                MyDevices[idx].UpdateAction = UpdateActions.UpdateDone;

            }
            catch (Exception ex)
            {
                UpdateLog Log = new UpdateLog()
                {
                    LogDate = DateTime.Now,
                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                    Message = string.Format(rm.GetString("66"), ex.Message, ex.StackTrace),
                    MsgColor = System.Drawing.Color.Red
                };
                FentavoEventHandler.UpdateToolLogEntryEvent(Log, new System.EventArgs());
                DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                myStyle.BackColor = System.Drawing.Color.Red;
                this.Invoke(new MethodInvoker(() =>
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    deviceTable.Rows[idx]["Update Status"] = rm.GetString("90");
                }));
            }

            e.Result = idx;
        }

        /// <summary>
        /// Mirrors the main progress handler but does not move the overall bar, since IOC updates
        /// add nothing to the shared byte totals.
        /// </summary>
        private void UpdateWorkerIoc_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int idx = (int)e.UserState;

            try
            {
                DataGridViewCellStyle myStyle = new DataGridViewCellStyle();
                myStyle.BackColor = System.Drawing.Color.Yellow;

                if (e.ProgressPercentage == 0)
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    deviceTable.Rows[idx]["Update Status"] = rm.GetString("91");
                    lock (dataGridUiLock)
                    {
                        dgDeviceData.DataSource = deviceTable;
                        dgDeviceData.Refresh();
                    }
                }
                else
                {
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    deviceTable.Rows[idx]["Update Status"] = e.ProgressPercentage.ToString() + "%";
                    lock (dataGridUiLock)
                    {
                        dgDeviceData.DataSource = deviceTable;
                        dgDeviceData.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateLog Log = new UpdateLog()
                {
                    LogDate = DateTime.Now,
                    IP = string.Empty,
                    Message = string.Format(rm.GetString("67"), ex.Message, idx.ToString()),
                    MsgColor = System.Drawing.Color.Pink
                };

                FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());
            }
        }

        /// <summary>
        /// Completes an IOC update on the UI side. It also writes description 26 for each finished
        /// device and hides the progress bar when the run ends.
        /// </summary>
        private void UpdateWorkerIoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int idx = (int)e.Result;

            try
            {
                DataGridViewCellStyle myStyle = new DataGridViewCellStyle();

                // Only a finished IOC update is marked; a failed or refused one keeps the status
                // its worker set.
                if (MyDevices[idx].UpdateAction == UpdateActions.UpdateDone)
                {
                    rtfDescription.Text = rm.GetString("26");
                    dgDeviceData.Rows[idx].Cells["Update action"].Value = rm.GetString("92");
                    // A finished IOC row is held at 90% with an orange status until the device is
                    // restarted.
                    deviceTable.Rows[idx]["Update Status"] = "90%";
                    MyDevices[idx].RestartRequired = true;

                    myStyle.BackColor = Color.Orange;
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                    dgDeviceData.Rows[idx].Cells["Update Status"].Style = myStyle;
                }

                lock (dataGridUiLock)
                {
                    dgDeviceData.DataSource = deviceTable;
                    dgDeviceData.Refresh();
                }


                // Prunes idle workers in the same way as the main completion handler, including
                // the one that just finished.
                lock (_workersListLock)
                {
                    for (int i = 0; i < updateWorkerList.Count; i++)
                    {
                        if (updateWorkerList[i].bgrWorker.IsBusy == false)
                            updateWorkerList.RemoveAt(i);
                    }
                }

                if (updateWorkerList.Count == 0)
                {
                    btnUpdate.Text = rm.GetString("93");
                    btnUpdate.BackColor = Control.DefaultBackColor;

                    for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    {
                        if (MyDevices[i].RestartRequired)
                        {
                            MessageBox.Show(rm.GetString("24"), rm.GetString("25"), MessageBoxButtons.OK);
                            rtfDescription.Text = rm.GetString("26");
                            break;
                        }
                    }

                    btnSearch.Enabled = btnExport.Enabled = profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnChangeCredentials.Enabled = cmbIpSelection.Enabled = cmbInterface.Enabled = true;
                    // This handler also hides the progress bar and its label when the last worker
                    // ends.
                    progressBar.Visible = labelProgress.Visible = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(rm.GetString("76"), ex.Message, ex.StackTrace));

                if (ex.InnerException != null)
                    MessageBox.Show(ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Restarts each row whose Update box is checked, one after another on a worker thread.
        /// Rows with no value in that cell are skipped.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < dgDeviceData.Rows.Count; i++)
            {
                try
                {
                    if (dgDeviceData.Rows[i].Cells["Update"].Value == null)
                        continue;

                    if ((bool)dgDeviceData.Rows[i].Cells["Update"].Value)
                    {
                        // A one-second pause comes before each reset, spacing the restart requests
                        // apart.
                        Thread.Sleep(1000);
                        string str = "http://" + dgDeviceData.Rows[i].Cells["IP"].Value.ToString() + "/reset";
                        DeviceRestart(null, str, MyDevices[i].User ?? SettingsData.DefaultUser, MyDevices[i].Password ?? SettingsData.DefaultPwd, dgDeviceData.Rows[i].Cells["IP"].Value.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // A failing device is logged with its row index, and the loop goes on with the
                    // next row.
                    UpdateLog Log = new UpdateLog()
                    {
                        LogDate = DateTime.Now,
                        IP = string.Empty,
                        Message = string.Format(rm.GetString("67"), ex.Message, i.ToString()),
                        MsgColor = System.Drawing.Color.Pink
                    };

                    FentavoEventHandler.UpdateToolLogEntryEvent(Log, new EventArgs());
                }
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Once all restart requests are sent, the devices are searched again and the toolbar
            // is enabled.
            SearchDevices();
            toolStrip1.Enabled = true;
        }

        #endregion
    }
}
