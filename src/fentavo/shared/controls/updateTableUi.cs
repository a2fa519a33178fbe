/*
 * A WinForms user control that lists discovered devices in a grid and pushes firmware packages to
 * them on background workers. A main update job and an IOC update job each locate a zip named
 * after the device's wanted firmware version, check that its target fits the device, upload its
 * entries and report per-row progress. Their progress and completion handlers run on the UI
 * thread, rebind the device table and mark rows that need a restart. Once the worker list is empty
 * the controls are re-enabled. A separate restart job resets every checked device and then starts
 * a new device search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using fentavo.shared;
using obrevex.shared.controls.udt;

namespace fentavo.shared.controls
{
    public partial class updateTableUi : UserControl
    {
        /// <summary>
        /// Builds the designer-created controls and turns on double buffering, which cuts flicker
        /// while the grid is redrawn on every progress report.
        /// </summary>
        public updateTableUi()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        [Description("True means user can select an update file on his own!")]
        [Category("Global Settings"), ReadOnly(false)]
        public bool SelectFirmwareFile
        {
            set { _SelectFirmwareFile = value; }
            get { return _SelectFirmwareFile; }
        }

        [Description("True means user can select a search function!")]
        [Category("Global Settings"), ReadOnly(false)]
        public bool SelectSearchFunction
        {
            set { _SelectSearchFunction = value; }
            get { return _SelectSearchFunction; }
        }

        [Description("True means user can select single functions from menu")]
        [Category("Global Settings"), ReadOnly(false)]
        public bool SingleFunctionMenu
        {
            set { _SingleFunctionMenu = value; }
            get { return _SingleFunctionMenu; }
        }

        #region private variable

        /// <summary>
        /// Kept for device identification over the network; its methods are not used in this part
        /// of the class.
        /// </summary>
        private NetIdentFunction netIdentFunc = new NetIdentFunction();        
        private NetworkInterface[] interfaces = null;

        private OemUpdateTool oemUpdateData = null;

        /// <summary>
        /// Holds the update workers that are still registered. Both completion handlers prune idle
        /// entries under _workersListLock, and an empty list is what signals that the whole update
        /// run has finished.
        /// </summary>
        private List<UpdateWorkerData> updateWorkerList = new List<UpdateWorkerData>();
        private List<BackgroundWorker> bgrWorkerList = new List<BackgroundWorker>();

        //options
        private bool _SelectFirmwareFile = false;
        private bool _SelectSearchFunction = false;
        private bool _SingleFunctionMenu = false;

        private int prevIdxIntCmb = -1;
        private int prevIdxIpCmb = -1;
        /// <summary>
        /// Backing table that the grid is bound to. Its row indexes line up with dgDeviceData rows
        /// and MyDevices entries, so each worker can use one idx for all three.
        /// </summary>
        private DataTable deviceTable = new DataTable();
        private List<ulong> AvailableIpList = new List<ulong>();
        /// <summary>
        /// Sum of the byte sizes of every package started in this run. Workers add to it under
        /// _updateLock, and it is the denominator for the overall progress bar.
        /// </summary>
        private long UpdateTotalSize = 0;
        /// <summary>
        /// Bytes uploaded so far across all workers. It is updated under _updateLock and passed by
        /// ref to DirectoryUpload, so folder uploads add to the same counter.
        /// </summary>
        private long OverallUpdateProgress = 0;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region public event handler for logging with fentavo.shared namespace

        public FentavoEventHandler FentavoEventHandler { get; set; }

        #endregion

        #region public variable

        /// <summary>
        /// Starts as OT until the caller assigns another industrial protocol.
        /// </summary>
        public UpdateToolJsonFileUtils.Protocol.IndustrialProtocol protocol = UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.OT;

        public bool checkUpdate = false;

        #endregion

        #region functions

        /// <summary>
        /// Switches the current thread's culture and UI culture to the given name. It then loads
        /// localized strings and relabels every label, button and grid header from them. The grid
        /// must already contain all of the named columns, otherwise the indexer lookups fail.
        /// </summary>
        public void SetLanguage(string culture)
        {
            ci = new System.Globalization.CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // The resource folder is resolved relative to this assembly's own location rather than
            // the working directory, so the strings are found wherever the host process was
            // started from.
            string dllLocation = GetType().Assembly.Location;
            string dllRoot = Path.GetDirectoryName(dllLocation);
            var resourceFolder = Path.Combine(dllRoot, obrevex.shared.controls.udt.Properties.Resources.LanguageResourcesFolder);
            // File-based lookup: strings come from .resources files with the base name "resource"
            // in that folder. Missing keys come back as null and leave the control text empty.
            rm = ResourceManager.CreateFileBasedResourceManager("resource", resourceFolder, null);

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
            // This header is set to a fixed English text and is not looked up in the resources.
            dgDeviceData.Columns["Pn station name"].HeaderText = "Pn station name";
            dgDeviceData.Columns["Serial No."].HeaderText = rm.GetString("13");
            dgDeviceData.Columns["Production Date"].HeaderText = rm.GetString("14");
            // Both firmware columns share resource key "15" and are told apart only by the "FW "
            // and "IOC FW " prefixes.
            dgDeviceData.Columns["Fw No."].HeaderText ="FW "+ rm.GetString("15");
            dgDeviceData.Columns["IOC FW"].HeaderText = "IOC FW "+rm.GetString("15");
            dgDeviceData.Columns["Update Status"].HeaderText = rm.GetString("16");
            dgDeviceData.Columns["Update action"].HeaderText = rm.GetString("18");
            dgDeviceData.Columns["Select version"].HeaderText = rm.GetString("20");
            dgDeviceData.Columns["Details"].HeaderText = rm.GetString("21");
            // Text shown in Details cells whose value is null, so rows without a value still show
            // a clickable caption.
            dgDeviceData.Columns["Details"].DefaultCellStyle.NullValue = rm.GetString("22");
            rtfDescription.Text = rm.GetString("23");
        }

        /// <summary>
        /// Applies SelectedTheme colors to the header panels, toolbar, grid and description box. It
        /// then recolors the log box, which sits outside this control, and reloads the protocol. It
        /// needs both Parent and Parent.Parent to be set, so it can only be called after the
        /// control is placed in its host.
        /// </summary>
        public void SetTheme()
        {
            toolStrip1.BackColor = SelectedTheme.ToolStripColor;
            tableLayoutPanel2.BackColor = tableLayoutPanel3.BackColor = SelectedTheme.HeaderColor1;
            tableLayoutPanel2.ForeColor = tableLayoutPanel3.ForeColor = SelectedTheme.HeaderColor2;
            dgDeviceData.BackgroundColor = SelectedTheme.BodyColor1;
            dgDeviceData.ForeColor = SelectedTheme.BodyColor2;
            rtfDescription.BackColor = SelectedTheme.InstructionsColor1;
            rtfDescription.ForeColor = SelectedTheme.InstructionsColor2;

            // change the log colors also here
            foreach (var control in GetAll(this.Parent.Parent, typeof(RichTextBox)))
            {
                // Only the RichTextBox named richTextBox1 under the grandparent is treated as the
                // log. Other rich text boxes keep their colors.
                if (control.Name == "richTextBox1")
                {
                    control.BackColor = SelectedTheme.LogColor1;
                    control.ForeColor = SelectedTheme.LogColor2;
                }
            }
            LoadProtocol();
        }

        #endregion

        #region update worker

        /// <summary>
        /// Runs on a background thread for one grid row passed in as the int argument. It reports 0
        /// to mark the row as started, checks the package, then uploads folders and files while
        /// reporting up to 80 percent. On success it sets RestartRequired, which
        /// UpdateWorker_RunWorkerCompleted uses to mark the row. Every failure path logs the
        /// problem and colors the Update Status cell through Invoke instead of throwing.
        /// </summary>
        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // with this sender all functions which are executed by this background worker are enabled to report progress.
            BackgroundWorker worker = sender as BackgroundWorker;
            int idx = (int)e.Argument;

            try
            {
                string tmp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Working folder per device, named after the row's "No." cell, so parallel workers
                // do not share extracted files.
                tmp += @"\Contoso\tmp\" + dgDeviceData.Rows[idx].Cells["No."].Value.ToString();
                worker.ReportProgress(0, idx);
                string fw = MyDevices[idx].FwVersionWanted.Main;
                string filesPath = Application.StartupPath + "\\appdata\\udt" + @"\udt" + fw + ".zip";

                if (!File.Exists(filesPath))
                {
                    UpdateLog logData = new UpdateLog
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("62"),filesPath),
                        MsgColor = Color.Red
                    };
                    FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                    // Grid styles and table rows belong to the UI thread, so changes made from
                    // this worker are marshalled with Invoke.
                    this.Invoke((MethodInvoker)delegate
                    {
                        DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                        this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                        this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    });
                }
                else
                {
                    // The returned description supplies the target type and the list of update
                    // entries that drive the checks and uploads below.
                    UpdateXML upXml = ExtractUpdateZip(filesPath, idx);

                    //check if the IO-Link firmware is matching the target device type (IO-Link or not)
                    bool targetIoLink = JsonGlobalInfo.IolIndicators.Contains(upXml.Target);
                    // A device counts as IO-Link and a package counts as IO-Link when its target
                    // is in IolIndicators. The update goes ahead only when both agree, in either
                    // direction.
                    if (MyDevices[idx].IsIoLink != targetIoLink)
                    {
                        UpdateLog logData = new UpdateLog
                        {
                            LogDate = DateTime.Now,
                            IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                            Message = string.Format(rm.GetString("63")),
                            MsgColor = Color.Red
                        };
                        FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                        this.Invoke((MethodInvoker)delegate
                        {
                            DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                            this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                            this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                        });
                    }
                    else
                    {
                        // check if the S1 or S2 IO-Link device can be safely updated
                        bool cancelIoLinkUpdate = false;
                        string deviceType = MyDevices[idx].TypeIndicator;
                        // Moving between pf_iol and pf_iol_s2 is allowed, but only after the user
                        // confirms. The warning text depends on which type the device currently
                        // is.
                        if ((upXml.Target == "pf_iol_s2" && deviceType == "pf_iol") ||
                           (upXml.Target == "pf_iol" && deviceType == "pf_iol_s2"))
                        {
                            string warningMsg;
                            if (deviceType =="pf_iol")
                                warningMsg = rm.GetString("99") + rm.GetString("98");
                            else
                                warningMsg = rm.GetString("100") +  rm.GetString("98");

                            // The dialog is shown from the worker thread and blocks only this
                            // worker until the user answers.
                            DialogResult dialogResult = MessageBox.Show(warningMsg, rm.GetString("96"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Any answer other than Yes, including closing the dialog, cancels
                            // this row and marks it "Update refused".
                            if (dialogResult != DialogResult.Yes)
                            {
                                cancelIoLinkUpdate = true;
                                UpdateLog logData = new UpdateLog
                                {
                                    LogDate = DateTime.Now,
                                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                                    Message = rm.GetString("89"),
                                    MsgColor = Color.OrangeRed
                                };
                                FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                                this.Invoke((MethodInvoker)delegate
                                {
                                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.PaleVioletRed };
                                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                                    this.deviceTable.Rows[idx]["Update Status"] = "Update refused";
                                });
                            }
                        }

                        if (!cancelIoLinkUpdate)
                        {
                            // Total byte size of the package's content in the device's working
                            // folder. It is the denominator for this row's progress and is added
                            // to the run-wide total.
                            long updateSize = upXml.ComputeSize(tmp);
                            long devicePrgCnt = 0;
                            lock (_updateLock)
                            {
                                UpdateTotalSize += updateSize;
                            }
                            UpdateLog logData = new UpdateLog
                            {
                                LogDate = DateTime.Now,
                                IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                                Message = string.Format(rm.GetString("64"),fw,updateSize),
                                MsgColor = Color.Black
                            };
                            FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                            // Only entries of type "folder" or "file" (case-insensitive) are
                            // uploaded here. Other types are skipped without affecting progress.
                            foreach (var update in upXml.Update)
                            {
                                if (update.Type.ToLower() == "folder")
                                {
                                    DirectoryInfo directory = new DirectoryInfo(tmp + "\\" + update.Source);
                                    DirectoryUpload(directory, tmp, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(), update.Target, update.Source, worker, updateSize, _updateLock, ref OverallUpdateProgress, ref devicePrgCnt, idx);
                                }
                                else if (update.Type.ToLower() == "file")
                                {
                                    FileUpload(update, tmp, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString());
                                    long len = update.GetSize(Path.Combine(tmp, update.Source));
                                    // Each file adds its share of 80 percent. For example, a
                                    // 500-byte file in a 2000-byte package adds 500*80/2000 = 20.
                                    // The multiplication comes before the division so small files
                                    // are not rounded to zero.
                                    devicePrgCnt += (len * 80) / updateSize;
                                    lock (_updateLock)
                                    {
                                        OverallUpdateProgress += len;
                                    }
                                    // The percentage goes in as the progress value and the row
                                    // index as user state, which is how the progress handler finds
                                    // the row to update.
                                    worker.ReportProgress((int)devicePrgCnt, idx);
                                }
                            }
                            logData = new UpdateLog
                            {
                                LogDate = DateTime.Now,
                                IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                                Message = string.Format(rm.GetString("65")),
                                MsgColor = Color.ForestGreen
                            };
                            FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                            // Set only after all entries were sent. The completion handler reads
                            // this flag to show the restart action and the 80% status.
                            MyDevices[idx].RestartRequired = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends this row with a red status. The worker
                // still completes normally, so the completion handler and worker pruning still
                // run.
                UpdateLog logData = new UpdateLog
                {
                    LogDate = DateTime.Now,
                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                    Message = string.Format(rm.GetString("66"),ex.Message,ex.StackTrace),
                    MsgColor = Color.Red
                };
                FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                this.Invoke((MethodInvoker)delegate
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("90");
                });
            }

            // Set on every path, including failures, because the completion handler casts e.Result
            // to the row index.
            e.Result = idx;
        }
     
        /// <summary>
        /// Runs on the UI thread. A value of 0 shows the "started" text; any other value is shown
        /// as a percentage. Non-zero reports also move the shared progress bar to the run-wide
        /// share of bytes sent.
        /// </summary>
        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int idx = (int)e.UserState;
            try
            {
                if (e.ProgressPercentage == 0)
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Yellow };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("91");
                    lock (dataGridUiLock)
                    {
                        // Rebinding and refreshing the grid under dataGridUiLock makes the new
                        // cell text visible. The lock stops these refreshes from running at the
                        // same time as other rebinds that use it.
                        this.dgDeviceData.DataSource = this.deviceTable;
                        this.dgDeviceData.Refresh();
                    }
                }
                else
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Yellow };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = e.ProgressPercentage.ToString() + "%";
                    lock (dataGridUiLock)
                    {
                        this.dgDeviceData.DataSource = this.deviceTable;
                        this.dgDeviceData.Refresh();
                    }
                    lock (_updateLock)
                    {
                        // Overall percentage across every running worker. For example, 3000 of
                        // 12000 bytes gives 3000*100/12000 = 25.
                        progressBar.Value = (int)(OverallUpdateProgress * 100 / UpdateTotalSize);
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateLog logData = new UpdateLog
                {
                    LogDate = DateTime.Now,
                    IP = string.Empty,
                    Message = string.Format(rm.GetString("67"),ex.Message,idx.ToString()),
                    MsgColor = Color.Pink
                };
                FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
            }
        }

        /// <summary>
        /// Runs on the UI thread when one row's main update ends. Rows flagged for restart show the
        /// restart action and 80% in orange. Idle workers are then pruned, and once none remain the
        /// button and search controls are reset. The user is told once if any device needs a
        /// restart.
        /// </summary>
        private void UpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int idx = (int)e.Result;
            try
            {
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                // This flag is set only at the end of a fully uploaded package, so failed or
                // refused rows keep the status the worker gave them.
                if (MyDevices[idx].RestartRequired)
                {
                    this.dgDeviceData.Rows[idx].Cells["Update action"].Value = rm.GetString("92");
                    deviceTable.Rows[idx]["Update Status"] = "80%";
                    MyDevices[idx].RestartRequired = true;
                    style.BackColor = Color.Orange;
                    this.dgDeviceData.Rows[idx].Cells["Update action"].Style = style;
                }
                lock (dataGridUiLock)
                {
                    this.dgDeviceData.DataSource = this.deviceTable;
                    this.dgDeviceData.Refresh();
                }

                // Workers that have finished are removed under the lock, because several
                // completion events can prune the shared list.
                lock (_workersListLock)
                {
                    for (int i = 0; i < updateWorkerList.Count; i++)
                    {
                        if (!updateWorkerList[i].bgrWorker.IsBusy)
                            updateWorkerList.RemoveAt(i);
                    }
                }

                if (updateWorkerList.Count == 0)
                {
                    btnUpdate.Text = rm.GetString("93");
                    btnUpdate.BackColor = SystemColors.Control;
                    rtfDescription.Text = rm.GetString("23");

                    // Indexes MyDevices with grid row numbers, so MyDevices must hold at least as
                    // many entries as the grid has rows.
                    for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    {
                        if (MyDevices[i].RestartRequired)
                        {
                            MessageBox.Show(rm.GetString("24"), rm.GetString("25"), MessageBoxButtons.OK);
                            rtfDescription.Text = rm.GetString("26");
                            break;
                        }
                    }
                    // Search, protocol choices, export and interface/IP selection are switched
                    // back on only after the last worker has finished.
                    btnSearch.Enabled = profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnExport.Enabled = cmbIpSelection.Enabled = cmbInterface.Enabled = true;
                }

            }

            catch (Exception exc)
            {
                // Errors in this handler are shown to the user, including the inner exception if
                // there is one, instead of being logged.
                MessageBox.Show(string.Format(rm.GetString("76"),exc.Message,exc.StackTrace));
                if (exc.InnerException != null)
                    MessageBox.Show(exc.InnerException.Message);
            }
        }

        #endregion

        #region IOC firmware update worker
        /// <summary>
        /// Background job for an IOC firmware package for one row. It rejects packages whose target
        /// is IO-Link, uploads only "iofw" entries and spreads progress evenly over the entry
        /// count. It sets UpdateAction to UpdateDone, which the IOC completion handler checks.
        /// Failures are handled as in the main worker: log, color the row red and still return the
        /// row index.
        /// </summary>
        private void UpdateWorkerIoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // with this sender all functions which are executed by this background worker are enabled to report progress.
            BackgroundWorker worker = sender as BackgroundWorker;
            int idx = (int)e.Argument;

            try
            {
                string tmp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                tmp += @"\Contoso\tmp\" + dgDeviceData.Rows[idx].Cells["No."].Value.ToString();
                worker.ReportProgress(0, idx);
                string fw = MyDevices[idx].FwVersionWanted.Main;
                string filesPath = Application.StartupPath + "\\appdata\\udt" + @"\udt" + fw + ".zip";

                if (!File.Exists(filesPath))
                {
                    UpdateLog logData = new UpdateLog
                    {
                        LogDate = DateTime.Now,
                        IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                        Message = string.Format(rm.GetString("62"),filesPath),
                        MsgColor = Color.Red
                    };
                    FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                    this.Invoke((MethodInvoker)delegate
                    {
                        DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                        this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                        this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                    });
                }
                else
                {
                    UpdateXML upXml = ExtractUpdateZip(filesPath, idx);
                    // check if the update targets an IO-Link device. Those are not handled by this worker.
                    bool updateTargetIoLink = this.JsonGlobalInfo.IolIndicators.Contains(upXml.Target);
                    
                    // Every IO-Link package is refused here, whatever kind of device this row
                    // holds.
                    if (updateTargetIoLink)
                    {
                        UpdateLog logData = new UpdateLog
                        {
                            LogDate = DateTime.Now,
                            IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                            Message = string.Format(rm.GetString("63")),
                            MsgColor = Color.Red
                        };
                        FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                        this.Invoke((MethodInvoker)delegate
                        {
                            DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                            this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                            this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("87");
                        });
                    }
                    else
                    {
                        UpdateLog logData = new UpdateLog
                        {
                            LogDate = DateTime.Now,
                            IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                            Message = string.Format(rm.GetString("68"), fw),
                            MsgColor = Color.Black
                        };
                        FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                        int updateCount = upXml.Update.Count;
                        // Integer step per entry. For example, 3 entries give step 33 and reports
                        // of 0, 33 and 66. Because the first report is 0, the progress handler
                        // shows the "started" text again instead of a percentage.
                        int step = 100 / updateCount;
                        int count = 0;
                        foreach (var update in upXml.Update)
                        {
                            // Only "iofw" entries are uploaded. Other entries still advance the
                            // count, so progress covers every entry in the package.
                            if (update.Type.ToLower() == "iofw")
                            {
                                IOUpdateUpload(update, tmp, dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(), null);
                                MyDevices[idx].RestartRequired = true;
                            }
                            worker.ReportProgress(count, idx);
                            count += step;
                        }
                        // Reached only after the loop completes without an exception, so failed
                        // rows never get UpdateDone.
                        MyDevices[idx].UpdateAction = UpdateActions.UpdateDone;
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateLog logData = new UpdateLog
                {
                    LogDate = DateTime.Now,
                    IP = dgDeviceData.Rows[idx].Cells["IP"].Value.ToString(),
                    Message = string.Format(rm.GetString("66"),ex.Message,ex.StackTrace),
                    MsgColor = Color.Red
                };
                FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                this.Invoke((MethodInvoker)delegate
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Red };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("90");
                });
            }

            e.Result = idx;
        }

        /// <summary>
        /// Same row handling as the main progress handler: 0 means "started" and other values are
        /// shown as percentages. It does not touch the shared progress bar.
        /// </summary>
        private void UpdateWorkerIoc_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int idx = (int)e.UserState;
            try
            {
                if (e.ProgressPercentage == 0)
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Yellow };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = rm.GetString("91");
                    lock (dataGridUiLock)
                    {
                        this.dgDeviceData.DataSource = this.deviceTable;
                        this.dgDeviceData.Refresh();
                    }
                }
                else
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Yellow };
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.deviceTable.Rows[idx]["Update Status"] = e.ProgressPercentage.ToString() + "%";
                    lock (dataGridUiLock)
                    {
                        this.dgDeviceData.DataSource = this.deviceTable;
                        this.dgDeviceData.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateLog logData = new UpdateLog
                {
                    LogDate = DateTime.Now,
                    IP = string.Empty,
                    Message = string.Format(rm.GetString("67"),ex.Message,idx.ToString()),
                    MsgColor = Color.Pink
                };
                FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
            }
        }

        /// <summary>
        /// UI-thread completion for an IOC row: it marks finished rows, prunes idle workers and,
        /// when none remain, resets the button, shows the restart prompt and re-enables the
        /// controls. Unlike the main handler, it also hides the progress label and bar.
        /// </summary>
        private void UpdateWorkerIoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int idx = (int)e.Result;
            try
            {
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                // The description is switched to the restart text for every finished IOC row, not
                // just when the last worker ends.
                rtfDescription.Text = rm.GetString("26");
                // A row whose IOC update finished marks itself at 90% and always flags a restart,
                // even when no "iofw" entry was uploaded. A failed row keeps its error status.
                if (MyDevices[idx].UpdateAction == UpdateActions.UpdateDone)
                {
                    this.dgDeviceData.Rows[idx].Cells["Update action"].Value = rm.GetString("92");
                    deviceTable.Rows[idx]["Update Status"] = "90%";
                    MyDevices[idx].RestartRequired = true;
                    style.BackColor = Color.Orange;
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                    this.dgDeviceData.Rows[idx].Cells["Update Status"].Style = style;
                }
                lock (dataGridUiLock)
                {
                    this.dgDeviceData.DataSource = this.deviceTable;
                    this.dgDeviceData.Refresh();
                }
                // The same pruning as the main completion handler runs here, so the count below
                // covers both kinds of worker.
                lock (_workersListLock)
                {
                    for (int i = 0; i < updateWorkerList.Count; i++)
                    {
                        if (!updateWorkerList[i].bgrWorker.IsBusy)
                            updateWorkerList.RemoveAt(i);
                    }
                }

                if (updateWorkerList.Count == 0)
                {
                    btnUpdate.Text = rm.GetString("93");
                    btnUpdate.BackColor = SystemColors.Control;

                    for (int i = 0; i < dgDeviceData.Rows.Count; i++)
                    {
                        if (MyDevices[i].RestartRequired)
                        {
                            MessageBox.Show(rm.GetString("24"), rm.GetString("25"), MessageBoxButtons.OK);
                            rtfDescription.Text = rm.GetString("26");
                            break;
                        }
                    }
                    btnSearch.Enabled = profinet.Enabled = ethernetip.Enabled = ethercat.Enabled =
                    btnExport.Enabled = cmbIpSelection.Enabled = cmbInterface.Enabled = true;
                    // Only this IOC handler hides the progress display once no workers remain.
                    labelProgress.Visible = progressBar.Visible = false;
                }

            }

            catch (Exception exc)
            {
                MessageBox.Show(string.Format(rm.GetString("76"), exc.Message, exc.StackTrace));
                if (exc.InnerException != null)
                    MessageBox.Show(exc.InnerException.Message);
            }
        }
        #endregion

        #region device restart

        /// <summary>
        /// Background pass over every grid row. Each row whose Update cell is checked waits one
        /// second and then gets a reset request sent to its IP. A failure on one row is logged with
        /// that row's index, and the loop goes on to the next row.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < dgDeviceData.Rows.Count; i++)
            {
                try
                {
                    // Rows where the checkbox was never set have a null value; they are skipped
                    // before the cast to bool.
                    if (dgDeviceData.Rows[i].Cells["Update"].Value == null)
                        continue;

                    if ((bool)dgDeviceData.Rows[i].Cells["Update"].Value)
                    {
                        // The one-second pause is applied before each checked device, so resets
                        // are sent at least a second apart.
                        Thread.Sleep(1000);
                        string url = "http://" + dgDeviceData.Rows[i].Cells["IP"].Value.ToString() + @"/reset";

                        // The reset goes to the device's /reset path over plain HTTP, with the
                        // credentials written in this call.
                        DeviceRestart(null, url, "admin", "private", dgDeviceData.Rows[i].Cells["IP"].Value.ToString());
                    }

                }
                catch (Exception ex)
                {
                    UpdateLog logData = new UpdateLog
                    {
                        LogDate = DateTime.Now,
                        IP = string.Empty,
                        Message = string.Format(rm.GetString("67"),ex.Message,i.ToString()),
                        MsgColor = Color.Pink
                    };
                    FentavoEventHandler.UpdateToolLogEntryEvent(logData, new EventArgs());
                    // One unreachable device does not stop resets for the rows after it.
                    continue;

                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once every reset request has been sent. It starts a new device
        /// search straight away and re-enables the toolbar.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // after restart the devices search should start immediately
            SearchDevices();
            toolStrip1.Enabled = true;
        }
        #endregion
    }
}
