/*
 * A docked WinForms view of an IO-Link project that finds masters on a chosen network interface
 * and shows search progress in its status strip. On Load it makes sure a project and its master
 * catalogue exist, loads the catalogue, subscribes to project-rename and IODD-download events,
 * fills the interface list and hides the catalogue, process-data and event tabs. A search click
 * clears the tree and the project's master list, then starts a search worker and a progress
 * worker. The progress worker blinks the status image every 500 ms while ShowProgressRunning is
 * true. When the search worker completes, FinalizeSearchWorker on the UI thread builds the tree,
 * logs the outcome, hides the indicators, clears the flag and re-enables the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;

using BrightIdeasSoftware;

using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using obrevex.protocol;
using obrevex.shared;
using TEConcept.IOLink.IODD.Types;
using System.Reflection;
using System.Linq;
using obrevex.devices;
using obrevex.devices.iolink;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        #region Properties definition

        /// <summary>
        /// Getter-only and fixed to true, so no instance can switch it off.
        /// </summary>
        public bool LoadOnStartup { get { return true; } }
        public bool LoadToMenu { get { return true; } }
        /// <summary>
        /// The constructor sets this to DockState.Document.
        /// </summary>
        public DockState DockStatePosition { get; set; }

        private MasterDeviceCatalogue fentavoMasterCatalogue = new MasterDeviceCatalogue();
        private DeviceCatalogue IolinkDeviceCatalogue = new DeviceCatalogue();
        private IOLinkProject ioLinkProject;
        /// <summary>
        /// The setter only stores the reference. Load subscribes to OnIolinkProjectRenamed and sets
        /// the window Text from whichever project is stored when Load runs.
        /// </summary>
        public IOLinkProject IOLinkProject
        {
            get { return this.ioLinkProject; }
            set
            {
                this.ioLinkProject = value;
            }
        }

        TreeNode actualMasterNode = new TreeNode();
        TreeNode actualIolinkDevice = new TreeNode();
        TreeNode actualPort = new TreeNode();
        Guid actualPortId;
        NetIdentFunction netIdentFunc = new NetIdentFunction();
        NetworkInterface[] interfaces;
        String interfaceNameSelected = String.Empty;
        EventLogEntry eventLogEntry = new EventLogEntry();
        AppLogEntry logEntry = new AppLogEntry();
        int SelectedMasterIndex = -1;
        MacAddressRange addressRange = new MacAddressRange();
        String directoryName = String.Empty;
        /// <summary>
        /// This flag is shared across threads. It is set on the UI thread before the search starts
        /// and cleared in FinalizeSearchWorker. The progress worker polls it from a pool thread.
        /// </summary>
        bool ShowProgressRunning = false;
        bool UpdateProjectTree = false;
        IOLinkDeviceDescription_t ioddModel = null;
        bool needUpdate = false;

        #endregion


        #region Controls definition

        /// <summary>
        /// Designer container for components that need disposal together with the form.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStripNetworkCard;
        private ImageList tvProjectImageList;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem getMasterPortsToolStripMenuItem;
        private ImageList tvPortsImageList;
        private ImageList imageList2;
        private StatusStrip statusStripActions;
        private ToolStripProgressBar ActionStatusProgress;
        /// <summary>
        /// These workers are designer-created. The network search creates fresh workers on each
        /// click instead of using them.
        /// </summary>
        private BackgroundWorker bgwIdentification;
        private BackgroundWorker bgwCyclicData;
        private ToolStripStatusLabel lblStatusText;
        private ToolStripMenuItem readMasterPortDeviceToolStripMenuItem;
        private ToolStripLabel toolStripLabelNetworkCard;
        private ToolStripComboBox cmbInterFaceList;
        private ToolStripSeparator toolStripSeparatorNetworkCard;
        private ToolStripMenuItem buttonSearchMasterOnNetwork;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private ToolTip toolTip1;
        private ToolStripStatusLabel ActionStatusLabel;
        private ToolStripStatusLabel ActionImageSearchNetwork;
        private ToolStripButton buttonReloadInterfaces;
        private ToolStripStatusLabel ActionImageReadWriteParam;
        private SplitContainer splitContainerMain;
        private TreeView tvProject;
        private MenuStrip menuStripSearch;
        private SplitContainer splitContainerDetail;
        private TabControl tabControlPort;
        private TabPage tabPageOverview;
        private TabPage tabPagePortX1;
        private TableLayoutPanel tableLayoutPortX1;
        private TabPage tabPagePortX2;
        private TableLayoutPanel tableLayoutPortX2;
        private TabPage tabPagePortX3;
        private TableLayoutPanel tableLayoutPortX3;
        private TabPage tabPagePortX4;
        private TableLayoutPanel tableLayoutPortX4;
        private TabPage tabPagePortX5;
        private TableLayoutPanel tableLayoutPortX5;
        private TabPage tabPagePortX6;
        private TableLayoutPanel tableLayoutPortX6;
        private TabPage tabPagePortX7;
        private TableLayoutPanel tableLayoutPortX7;
        private TabPage tabPagePortX8;
        private TableLayoutPanel tableLayoutPortX8;
        private TableLayoutPanel tableLayoutIolink;
        private TabControl tabControl;
        private TabPage tabPageDeviceBasicInfo;
        private TableLayoutPanel tableLayoutDeviceBasicInfoTab;
        private TableLayoutPanel tableLayoutDeviceVariants;
        private GroupBox groupBoxDeviceVariants;
        private ObjectListView objectListViewDeviceVariants;
        private OLVColumn olvColumnDeviceVariantProductId;
        private OLVColumn olvColumnDeviceVariantName;
        private OLVColumn olvColumnDeviceVariantDescription;
        private TableLayoutPanel tableLayoutSymbolAndIcon;
        private GroupBox groupBoxDeviceSymbol;
        private PictureBox pictureBoxDeviceVariantSymbol;
        private GroupBox groupBoxDeviceIcon;
        private PictureBox pictureBoxDeviceVariantIcon;
        private TableLayoutPanel tableLayoutBasicInfoAndLogo;
        private TableLayoutPanel tableLayoutPanelDeviceBasicInfo;
        private Label labelDeviceFamilyStr;
        private Label labelDeviceNameStr;
        private Label labelVendorUrlStr;
        private Label labelVendorTextStr;
        private Label labelDeviceIdStr;
        private Label labelVendorNameStr;
        private Label labelVendorIdStr;
        private Label labelDeviceFamily;
        private Label labelDeviceName;
        private Label labelVendorUrl;
        private Label labelVendorText;
        private Label labelDeviceId;
        private Label labelVendorName;
        private Label labelVendorId;
        private Label labelIsduSupported;
        private Label labelPdInLength;
        private Label labelPdOutLength;
        private Label labelIsduSupportedStr;
        private Label labelPdInLengthStr;
        private Label labelPdOutLengthStr;
        private GroupBox groupBoxVendorLogo;
        private PictureBox pictureBoxVendorLogo;
        private TabPage tabPageParameters;
        private GroupBox groupBoxParameter;
        private TableLayoutPanel tableLayoutParameters;
        private TableLayoutPanel tableLayoutParameterButtons;
        private Button buttonReadParameter;
        private Button buttonReadParameterAll;
        private Button buttonRemoveFilter;
        private Button buttonFilterCondition;
        private Button buttonWriteParameter;
        private TreeListView treeListViewParameters;
        private OLVColumn olvColumnParameterName;
        private OLVColumn olvColumnParameterIndex;
        private OLVColumn olvColumnParameterSubindex;
        private OLVColumn olvColumnParameterType;
        private OLVColumn olvColumnParameterRights;
        private OLVColumn olvColumnParameterValue;
        private OLVColumn olvColumnParameterFormattedValue;
        private OLVColumn olvColumnParameterUnit;
        private TabPage tabPageProcessDataIn;
        private GroupBox groupBoxPDIn;
        private TableLayoutPanel tableLayoutProcessDataIn;
        private TableLayoutPanel tableLayoutPanel27;
        private Button button5;
        private Button button6;
        private Button button7;
        private TableLayoutPanel tableLayoutProcessDataInButtons;
        private Button buttonAddPdInFIlter;
        private Button buttonRefreshPdIn;
        private Button buttonRemovePdInFilter;
        private TreeListView treeListViewProcessData;
        private OLVColumn olvColumnProcessDataName;
        private OLVColumn olvColumnProcessDataValue;
        private OLVColumn olvColumnProcessDataFormattedValue;
        private TabPage tabPageProcessDataOut;
        private GroupBox groupBoxPDOut;
        private TableLayoutPanel tableLayoutProcessDataOut;
        private TableLayoutPanel tableLayoutProcessDataOutToolbar;
        private TableLayoutPanel tableLayoutProcessDataOutButtons;
        private Button buttonPdOutAddFilter;
        private Button buttonPdOutRemoveFilter;
        private Panel panelGetPdOut;
        private TableLayoutPanel tableLayoutGetPdOut;
        private Button buttonGetPdOut;
        private TextBox textBoxGetPdOut;
        private TreeListView treeListViewProcessDataOut;
        private OLVColumn olvColumnProcessDataOutName;
        private OLVColumn olvColumnProcessDataOutValue;
        private OLVColumn olvColumnProcessDataOutFormattedValue;
        private TabPage tabPageEvents;
        private GroupBox groupBoxEvents;
        private TableLayoutPanel tableLayoutEvents;
        private TableLayoutPanel tableLayoutEventButtons;
        private Button clearEventsButton;
        private Button generateEventButton;
        private ObjectListView objectListViewEvents;
        private OLVColumn olvColumnEventTime;
        private OLVColumn olvColumnEventCode;
        private OLVColumn olvColumnEventMode;
        private OLVColumn olvColumnEventType;
        private OLVColumn olvColumnEventOrigin;
        private OLVColumn olvColumnEventName;
        private TableLayoutPanel tableLayoutIoddToolbar;
        private ComboBox comboBoxRoleSelector;
        private Button buttonOpenIODD;
        private Label labelCurrentLanguage;
        private ComboBox comboBoxLanguageSelector;
        private Label labelUserRole;
        private RichTextBox richTextBoxInformations;
        private ToolStrip miniToolStrip;
        private Button buttonGetConfigX2;
        private Button buttonGetStateX2;
        private Button buttonSetConfigX2;
        private Button buttonGetConfigX3;
        private Button buttonGetStateX3;
        private Button buttonSetConfigX3;
        private GroupBox groupBoxChannelX3A;
        private TextBox txtStateX3A;
        private Label labelStateX3A;
        private ComboBox comboBoxConfigX3A;
        private Label labelModeX3A;
        private Button buttonGetConfigX4;
        private Button buttonGetStateX4;
        private Button buttonSetConfigX4;
        private GroupBox groupBoxChannelX4B;
        private TextBox txtStateX4B;
        private Label labelStateX4B;
        private ComboBox comboBoxConfigX4B;
        private Label labelModeX4B;
        private GroupBox groupBoxChannelX4A;
        private TextBox txtStateX4A;
        private Label labelStateX4A;
        private ComboBox comboBoxConfigX4A;
        private Label labelModeX4A;
        private Button buttonGetConfigX5;
        private Button buttonGetStateX5;
        private Button buttonSetConfigX5;
        private GroupBox groupBoxChannelX5B;
        private TextBox txtStateX5B;
        private Label labelStateX5B;
        private ComboBox comboBoxConfigX5B;
        private Label labelModeX5B;
        private GroupBox groupBoxChannelX5A;
        private TextBox txtStateX5A;
        private Label labelStateX5A;
        private ComboBox comboBoxConfigX5A;
        private Label labelModeX5A;
        private Button buttonGetConfigX6;
        private Button buttonGetStateX6;
        private Button buttonSetConfigX6;
        private GroupBox groupBoxChannelX6B;
        private TextBox txtStateX6B;
        private Label labelStateX6B;
        private ComboBox comboBoxConfigX6B;
        private Label labelModeX6B;
        private GroupBox groupBoxChannelX6A;
        private TextBox txtStateX6A;
        private Label labelStateX6A;
        private ComboBox comboBoxConfigX6A;
        private Label labelModeX6A;
        private Button buttonGetConfigX7;
        private Button buttonGetStateX7;
        private Button buttonSetConfigX7;
        private GroupBox groupBoxChannelX7B;
        private TextBox txtStateX7B;
        private Label labelStateX7B;
        private ComboBox comboBoxConfigX7B;
        private Label labelModeX7B;
        private GroupBox groupBoxChannelX7A;
        private TextBox txtStateX7A;
        private Label labelStateX7A;
        private ComboBox comboBoxConfigX7A;
        private Label labelModeX7A;
        private Button buttonGetConfigX8;
        private Button buttonGetStateX8;
        private Button buttonSetConfigX8;
        private GroupBox groupBoxChannelX8B;
        private TextBox txtStateX8B;
        private Label labelStateX8B;
        private ComboBox comboBoxConfigX8B;
        private Label labelModeX8B;
        private GroupBox groupBoxChannelX8A;
        private TextBox txtStateX8A;
        private Label labelStateX8A;
        private ComboBox comboBoxConfigX8A;
        private Label labelModeX8A;
        private GroupBox gpbMaster;
        private Button buttonSetAllPorts;
        private Label labelChannelBall;
        private ComboBox cmbChannelBall;
        private Label labelChannelAall;
        private ComboBox cmbChannelAall;
        private TextBox txtFieldbus;
        private Label labelFieldbus;
        private TextBox txtItemDescription;
        private Label labelItemDescription;
        private TextBox txtProductName;
        private Label labelProductName;
        private TextBox txtProductId;
        private Label labelProductId;
        private PictureBox picMaster;
        private TextBox txtMac;
        private Label labelMac;
        private TextBox txtIp;
        private Label labelIp;
        private Button buttonSetCredentials;
        private GroupBox groupBoxChannelX1B;
        private TextBox txtStateX1B;
        private Label labelStateX1B;
        private ComboBox comboBoxConfigX1B;
        private Label labelModeX1B;
        private GroupBox groupBoxChannelX1A;
        private TextBox txtStateX1A;
        private Label labelStateX1A;
        private ComboBox comboBoxConfigX1A;
        private Label labelModeX1A;
        private TabControl tabCatalogue;
        private TabPage tabMaster;
        private TreeView tvMasterCatalogue;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton2;
        private TabPage tabDevice;
        private TreeView tvDeviceCatalogue;
        private ToolStrip toolStrip3;
        private ToolStripButton btnReloadCatalogue;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSearchDevicesOnline;
        private ToolStripButton btnDeleteSelectedDevice;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnImportIodd;
        private TableLayoutPanel tableLayoutButtonsX1;
        private Button buttonGetStateX1;
        private Button buttonGetConfigX1;
        private Button buttonSetConfigX1;
        private GroupBox groupBoxChannelX2A;
        private TextBox txtStateX2A;
        private Label labelStateX2A;
        private ComboBox comboBoxConfigX2A;
        private Label labelModeX2A;
        private GroupBox groupBoxChannelX2B;
        private TextBox txtStateX2B;
        private Label labelStateX2B;
        private ComboBox comboBoxConfigX2B;
        private Label labelModeX2B;
        private TableLayoutPanel tableLayoutButtonsX2;
        private GroupBox groupBoxChannelX3B;
        private TextBox txtStateX3B;
        private Label labelStateX3B;
        private ComboBox comboBoxConfigX3B;
        private Label labelModeX3B;
        private TableLayoutPanel tableLayoutButtonsX3;
        private TableLayoutPanel tableLayoutButtonsX4;
        private TableLayoutPanel tableLayoutButtonsX5;
        private TableLayoutPanel tableLayoutButtonsX6;
        private TableLayoutPanel tableLayoutButtonsX7;
        private TableLayoutPanel tableLayoutButtonsX8;

        #endregion


        #region Form definition

        /// <summary>
        /// InitializeComponent must run first, because the Initialize*View calls that follow
        /// configure the list views it creates.
        /// </summary>
        public ObrevexIoLinkProjectView()
        {
            InitializeComponent();
            InitializeParameterListView();
            InitializeProcessDataListView();
            InitializeProcessDataOutListView();
            InitializeEventView();
            InitializeDeviceVariantView();

            // This is the default help text of the basic-info tab. It is shown before any IODD has
            // been loaded.
            richTextBoxInformations.Text = "The device basic info parsed from the IO-Link Device Description file is shown in this tab.\n" +
                            "By selecting an item from the list of the device variants, the matching device symbol and icon will be displayed.";
            this.DockStatePosition = DockState.Document;
        }


        // this is the beginning
        // ---------------------
        private void ObrevexIoLinkProjectView_Load(object sender, EventArgs e)
        {
            // The form stays invisible until the setup below is finished and is shown again at the
            // end of Load. Double buffering reduces flicker while controls are rebuilt.
            this.Visible = false;
            DoubleBuffered = true;

            // The view works on the project handed to it through IOLinkProject; a project of its
            // own is created only when none was handed before Load.
            if (this.ioLinkProject == null)
            {
                this.ioLinkProject = new IOLinkProject();
                this.ioLinkProject.ProjectName = "LioN-X";
            }
            // LoadCatalogue below fills the project's catalogue, not the fentavoMasterCatalogue field.
            if (this.ioLinkProject.MasterDeviceCatalogue == null)
                this.ioLinkProject.MasterDeviceCatalogue = new MasterDeviceCatalogue();
            // The window title comes from the project, so a project created here shows "LioN-X".
            Text = this.ioLinkProject.ProjectName;

            LoadMacAddressRange();

            // The handler is attached only to the project in hand at this point. A project
            // assigned later through the property is not subscribed here.
            this.ioLinkProject.OnIolinkProjectRenamed += new IOLinkProject.OnIolinkProjectRenamedEvent(IoLinkProject_OnIolinkProjectRenamed);
            // The event is reached through the type name, so this subscription does not depend on
            // any project instance.
            FentavoEventHandler.OnIoddDownloadFinished += new FentavoEventHandler.OnIoddDownloadFinishedEvent(FentavoEventHandler_OnIoddDownloadFinished);

            // The property returns the same object as ioLinkProject, and the null check above
            // guarantees the catalogue exists.
            IOLinkProject.MasterDeviceCatalogue.LoadCatalogue();

            SetInterfaceList();
            SetToolTips();

            // The detail area fills the space it gets but starts hidden.
            splitContainerDetail.Dock = DockStyle.Fill;
            splitContainerDetail.Visible = false;

            // Argument 1 is the only value InitializeProjectView acts on. It puts both status
            // images into a visible but disabled state.
            InitializeProjectView(1);

            // Removing the pages only takes them out of the tab controls. The TabPage objects stay
            // in their fields and can be added back with TabPages.Add.
            tabCatalogue.TabPages.Remove(tabMaster);
            tabCatalogue.TabPages.Remove(tabDevice);

            tabControl.TabPages.Remove(tabPageProcessDataIn);
            tabControl.TabPages.Remove(tabPageProcessDataOut);
            tabControl.TabPages.Remove(tabPageEvents);

            this.Visible = true;
        }



        // ---------------------------------
        // --- MENU 1 buttons From MASTER ---
        // ---------------------------------
        #region MASTER MENU 1 BUTTONS
        private void buttonSearchMasterOnNetwork_Click(object sender, EventArgs e)
        {
            // The whole form stays disabled during a search. It is re-enabled either in the early
            // return below or at the end of FinalizeSearchWorker.
            this.Enabled = false;
            
            // The tree is emptied before the interface check, so even a click without a selected
            // interface leaves the tree empty.
            this.tvProject.Nodes.Clear();
            // SelectedIndex is -1 when no entry of the interface dropdown is chosen.
            if (this.cmbInterFaceList.SelectedIndex == -1)
            {
                this.logEntry.Text = "Please select an interface in the dropdown list, where the devices are attached!";
                this.logEntry.Color = Color.Red;
                // The message goes out through the application log event instead of a dialog.
                FentavoEventHandler.NewApplicationEntryEvent(this.logEntry, EventArgs.Empty);
                this.Enabled = true;
                return;
            }

            // The list is created on first use and then cleared, so a new search replaces the
            // masters of any previous search instead of adding to them.
            if (this.ioLinkProject.ProjectMasterList == null)
            {
                this.ioLinkProject.ProjectMasterList = new List<IolinkMaster>();
            }
            this.ioLinkProject.ProjectMasterList.Clear();

            // A new worker is created and wired up on every click, so handlers never pile up on a
            // shared instance.
            BackgroundWorker SearchWorker = new BackgroundWorker();
            SearchWorker.WorkerReportsProgress = true;
            SearchWorker.WorkerSupportsCancellation = true;
            SearchWorker.DoWork += new DoWorkEventHandler(SearchWorker_DoWork);
            SearchWorker.ProgressChanged += new ProgressChangedEventHandler(SearchWorker_ProgressChanged);
            SearchWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchWorker_RunWorkerCompleted);

            // This worker reports no progress. It changes the status strip itself through Invoke
            // in ActionSearchNetwork.
            BackgroundWorker ShowProgressWorker = new BackgroundWorker();
            ShowProgressWorker.WorkerSupportsCancellation = true;
            ShowProgressWorker.DoWork += ShowProgressWorker_DoWork;

            // run main search worker on thread; the flag is set first so the blink loop of the
            // progress worker does not end before the search worker sets it
            ShowProgressRunning = true;
            SearchWorker.RunWorkerAsync();

            // run progress worker at the same time on thread
            ShowProgressWorker.RunWorkerAsync(1);
        }

        /// <summary>
        /// This runs on a pool thread. It first shows the label and progress bar, then toggles the
        /// search image colour every 500 ms. For a 1.2 s search that means toggles near 0, 0.5 and
        /// 1.0 s. The loop ends on its first check after FinalizeSearchWorker clears the flag, so
        /// up to one sleep interval later.
        /// </summary>
        void ShowProgressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ActionSearchNetwork(0);

            while (ShowProgressRunning)
            {
                ActionSearchNetwork(1);
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// This uses the same three-state scheme as ActionSearchNetwork, for the read/write image.
        /// 0 shows the label and a 0–100 progress bar, 1 flips the image between LimeGreen and the
        /// control colour, and any other value hides everything again. Invoke runs the delegate on
        /// the UI thread and blocks the caller until it is done.
        /// </summary>
        void ActionReadWriteParameter(int actionProgress)
        {
            Invoke((MethodInvoker)delegate
            {
                if (actionProgress == 0)
                {
                    ActionStatusLabel.Text = "read/write parameter:";
                    ActionStatusLabel.Visible = true;
                    ActionStatusProgress.Minimum = 0;
                    ActionStatusProgress.Maximum = 100;
                    ActionStatusProgress.Visible = true;
                    ActionImageReadWriteParam.Enabled = false;
                    ActionImageReadWriteParam.BackColor = SystemColors.Control;
                }
                else if (actionProgress == 1)
                {
                    if (ActionImageReadWriteParam.BackColor == SystemColors.Control)
                    {
                        ActionImageReadWriteParam.BackColor = Color.LimeGreen;
                    }
                    else
                    {
                        ActionImageReadWriteParam.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    ActionStatusLabel.Visible = false;
                    ActionStatusProgress.Minimum = 0;
                    ActionStatusProgress.Maximum = 100;
                    ActionStatusProgress.Visible = false;
                    ActionImageReadWriteParam.Enabled = false;
                    ActionImageReadWriteParam.BackColor = SystemColors.Control;
                }
                // This processes pending window messages so the colour change is painted at once
                // rather than after the caller returns.
                Application.DoEvents();
            });
        }

        /// <summary>
        /// 0 shows "search devices online:" with a 0–100 bar and enables the image. 1 flips the
        /// image colour, so two calls in a row return it to SystemColors.Control. Any other value,
        /// such as the -1 from FinalizeSearchWorker, hides the label and bar. The progress worker
        /// calls it from a pool thread, and FinalizeSearchWorker calls it from the UI thread, where
        /// Invoke runs the delegate directly.
        /// </summary>
        void ActionSearchNetwork(int actionProgress)
        {
            Invoke((MethodInvoker)delegate
            {
                if (actionProgress == 0)
                {
                    ActionStatusLabel.Text = "search devices online:";
                    ActionStatusLabel.Visible = true;
                    ActionStatusProgress.Minimum = 0;
                    ActionStatusProgress.Maximum = 100;
                    ActionStatusProgress.Visible = true;
                    ActionImageSearchNetwork.Enabled = true;
                    ActionImageSearchNetwork.BackColor = SystemColors.Control;
                }
                else if (actionProgress == 1)
                {
                    if (ActionImageSearchNetwork.BackColor == SystemColors.Control)
                    {
                        ActionImageSearchNetwork.BackColor = Color.LimeGreen;
                    }
                    else
                    {
                        ActionImageSearchNetwork.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    ActionStatusLabel.Visible = false;
                    ActionStatusProgress.Minimum = 0;
                    ActionStatusProgress.Maximum = 100;
                    ActionStatusProgress.Visible = false;
                    ActionImageSearchNetwork.Enabled = false;
                    ActionImageSearchNetwork.BackColor = SystemColors.Control;
                }
                Application.DoEvents();
            });
        }

        /// <summary>
        /// The worker was started from the UI thread, so BackgroundWorker raises this on the UI
        /// thread once SearchWorker_DoWork has returned.
        /// </summary>
        void SearchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FinalizeSearchWorker();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Values other than 1 leave the status strip unchanged.
        /// </summary>
        void InitializeProjectView(int initState)
        {
            if (initState == 1)
            {
                this.ActionImageSearchNetwork.Visible = true;
                this.ActionImageSearchNetwork.Enabled = false;
                this.ActionImageReadWriteParam.Visible = true;
                this.ActionImageReadWriteParam.Enabled = false;
                this.ActionStatusLabel.Visible = false;
                this.ActionStatusProgress.Visible = false;
            }
        }


        /// <summary>
        /// Progress reports from the search worker arrive here on the UI thread and change nothing.
        /// The visible activity comes from the separate progress worker.
        /// </summary>
        void SearchWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// A new IolinkMaster fetches its data from the given IP, and null is returned when that
        /// yields nothing. A master that is found gets an empty port list, a fresh Guid and the
        /// online flag. Searching the same IP twice therefore gives two distinct ids.
        /// </summary>
        IolinkMaster InitializeNewMasterDevice(string ip)
        {
            IolinkMaster master = new IolinkMaster().GetMasterData(ip);
            if (master == null)
                return null;
            master.MasterDevicePorts = new List<MasterDevicePorts>();
            master.UniqueId = Guid.NewGuid();
            master.IsOfflineMaster = false;
            return master;
        }

        /// <summary>
        /// The whole body runs on the UI thread, because it is reached from RunWorkerCompleted and
        /// also builds controls.
        /// </summary>
        void FinalizeSearchWorker()
        {
            Invoke((MethodInvoker)delegate
            {
                // A count of zero skips the tree and only logs the red hint to try another
                // interface.
                if (this.IOLinkProject.ProjectMasterList.Count > 0)
                {
                    CreateProjectTree();
                    // Selecting Nodes[0].Nodes[0] needs CreateProjectTree to have built a root
                    // node with at least one child. Otherwise the indexer throws
                    // ArgumentOutOfRangeException.
                    this.tvProject.SelectedNode = this.tvProject.Nodes[0].Nodes[0];
                    this.logEntry.Text = "Searching finished...";
                    this.logEntry.Color = Color.Green;
                    FentavoEventHandler.NewApplicationEntryEvent(this.logEntry, EventArgs.Empty);
                }
                else
                {
                    this.logEntry.Text = "Searching finished...no devices found, maybe you should select another interface!";
                    this.logEntry.Color = Color.Red;
                    FentavoEventHandler.NewApplicationEntryEvent(this.logEntry, EventArgs.Empty);
                }
                // -1 falls into the hiding branch of ActionSearchNetwork.
                ActionSearchNetwork(-1);
                // This runs in both branches, including when no master was found.
                InitGraphicalMasterViewWithData();

                // Clearing the flag ends the progress worker's blink loop. Re-enabling the form
                // matches the disable at the start of the search click.
                ShowProgressRunning = false;
                this.Enabled = true;
            });
        }

        #endregion
    }
}
