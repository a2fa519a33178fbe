// Designer part of ObrevexIoLinkProjectView: InitializeComponent only. The fields, components and
// Dispose are declared in ObrevexIoLinkProjectView.cs and ObrevexIoLinkProjectView.AllPortsAndCredentials.cs.
namespace obrevex.app
{
    partial class ObrevexIoLinkProjectView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripSearch = new System.Windows.Forms.MenuStrip();
            this.buttonSearchMasterOnNetwork = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripNetworkCard = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelNetworkCard = new System.Windows.Forms.ToolStripLabel();
            this.cmbInterFaceList = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparatorNetworkCard = new System.Windows.Forms.ToolStripSeparator();
            this.buttonReloadInterfaces = new System.Windows.Forms.ToolStripButton();
            this.statusStripActions = new System.Windows.Forms.StatusStrip();
            this.lblStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.ActionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ActionStatusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.ActionImageSearchNetwork = new System.Windows.Forms.ToolStripStatusLabel();
            this.ActionImageReadWriteParam = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutIoddToolbar = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOpenIODD = new System.Windows.Forms.Button();
            this.labelUserRole = new System.Windows.Forms.Label();
            this.comboBoxRoleSelector = new System.Windows.Forms.ComboBox();
            this.labelCurrentLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguageSelector = new System.Windows.Forms.ComboBox();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.tvProjectImageList = new System.Windows.Forms.ImageList(this.components);
            this.tvProject = new System.Windows.Forms.TreeView();
            this.tabCatalogue = new System.Windows.Forms.TabControl();
            this.tabMaster = new System.Windows.Forms.TabPage();
            this.tvMasterCatalogue = new System.Windows.Forms.TreeView();
            this.tabDevice = new System.Windows.Forms.TabPage();
            this.tvDeviceCatalogue = new System.Windows.Forms.TreeView();
            this.splitContainerDetail = new System.Windows.Forms.SplitContainer();
            this.tabControlPort = new System.Windows.Forms.TabControl();
            this.tabPageOverview = new System.Windows.Forms.TabPage();
            this.gpbMaster = new System.Windows.Forms.GroupBox();
            this.picMaster = new System.Windows.Forms.PictureBox();
            this.labelProductId = new System.Windows.Forms.Label();
            this.txtProductId = new System.Windows.Forms.TextBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.labelItemDescription = new System.Windows.Forms.Label();
            this.txtItemDescription = new System.Windows.Forms.TextBox();
            this.labelFieldbus = new System.Windows.Forms.Label();
            this.txtFieldbus = new System.Windows.Forms.TextBox();
            this.labelIp = new System.Windows.Forms.Label();
            this.txtIp = new System.Windows.Forms.TextBox();
            this.labelMac = new System.Windows.Forms.Label();
            this.txtMac = new System.Windows.Forms.TextBox();
            this.buttonSetCredentials = new System.Windows.Forms.Button();
            this.labelChannelAall = new System.Windows.Forms.Label();
            this.cmbChannelAall = new System.Windows.Forms.ComboBox();
            this.labelChannelBall = new System.Windows.Forms.Label();
            this.cmbChannelBall = new System.Windows.Forms.ComboBox();
            this.buttonSetAllPorts = new System.Windows.Forms.Button();
            this.tabPagePortX1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX1A = new System.Windows.Forms.GroupBox();
            this.labelModeX1A = new System.Windows.Forms.Label();
            this.comboBoxConfigX1A = new System.Windows.Forms.ComboBox();
            this.labelStateX1A = new System.Windows.Forms.Label();
            this.txtStateX1A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX1B = new System.Windows.Forms.GroupBox();
            this.labelModeX1B = new System.Windows.Forms.Label();
            this.comboBoxConfigX1B = new System.Windows.Forms.ComboBox();
            this.labelStateX1B = new System.Windows.Forms.Label();
            this.txtStateX1B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX1 = new System.Windows.Forms.Button();
            this.buttonGetStateX1 = new System.Windows.Forms.Button();
            this.buttonSetConfigX1 = new System.Windows.Forms.Button();
            this.tabPagePortX2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX2A = new System.Windows.Forms.GroupBox();
            this.labelModeX2A = new System.Windows.Forms.Label();
            this.comboBoxConfigX2A = new System.Windows.Forms.ComboBox();
            this.labelStateX2A = new System.Windows.Forms.Label();
            this.txtStateX2A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX2B = new System.Windows.Forms.GroupBox();
            this.labelModeX2B = new System.Windows.Forms.Label();
            this.comboBoxConfigX2B = new System.Windows.Forms.ComboBox();
            this.labelStateX2B = new System.Windows.Forms.Label();
            this.txtStateX2B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX2 = new System.Windows.Forms.Button();
            this.buttonGetStateX2 = new System.Windows.Forms.Button();
            this.buttonSetConfigX2 = new System.Windows.Forms.Button();
            this.tabPagePortX3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX3A = new System.Windows.Forms.GroupBox();
            this.labelModeX3A = new System.Windows.Forms.Label();
            this.comboBoxConfigX3A = new System.Windows.Forms.ComboBox();
            this.labelStateX3A = new System.Windows.Forms.Label();
            this.txtStateX3A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX3B = new System.Windows.Forms.GroupBox();
            this.labelModeX3B = new System.Windows.Forms.Label();
            this.comboBoxConfigX3B = new System.Windows.Forms.ComboBox();
            this.labelStateX3B = new System.Windows.Forms.Label();
            this.txtStateX3B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX3 = new System.Windows.Forms.Button();
            this.buttonGetStateX3 = new System.Windows.Forms.Button();
            this.buttonSetConfigX3 = new System.Windows.Forms.Button();
            this.tabPagePortX4 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX4A = new System.Windows.Forms.GroupBox();
            this.labelModeX4A = new System.Windows.Forms.Label();
            this.comboBoxConfigX4A = new System.Windows.Forms.ComboBox();
            this.labelStateX4A = new System.Windows.Forms.Label();
            this.txtStateX4A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX4B = new System.Windows.Forms.GroupBox();
            this.labelModeX4B = new System.Windows.Forms.Label();
            this.comboBoxConfigX4B = new System.Windows.Forms.ComboBox();
            this.labelStateX4B = new System.Windows.Forms.Label();
            this.txtStateX4B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX4 = new System.Windows.Forms.Button();
            this.buttonGetStateX4 = new System.Windows.Forms.Button();
            this.buttonSetConfigX4 = new System.Windows.Forms.Button();
            this.tabPagePortX5 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX5A = new System.Windows.Forms.GroupBox();
            this.labelModeX5A = new System.Windows.Forms.Label();
            this.comboBoxConfigX5A = new System.Windows.Forms.ComboBox();
            this.labelStateX5A = new System.Windows.Forms.Label();
            this.txtStateX5A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX5B = new System.Windows.Forms.GroupBox();
            this.labelModeX5B = new System.Windows.Forms.Label();
            this.comboBoxConfigX5B = new System.Windows.Forms.ComboBox();
            this.labelStateX5B = new System.Windows.Forms.Label();
            this.txtStateX5B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX5 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX5 = new System.Windows.Forms.Button();
            this.buttonGetStateX5 = new System.Windows.Forms.Button();
            this.buttonSetConfigX5 = new System.Windows.Forms.Button();
            this.tabPagePortX6 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX6 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX6A = new System.Windows.Forms.GroupBox();
            this.labelModeX6A = new System.Windows.Forms.Label();
            this.comboBoxConfigX6A = new System.Windows.Forms.ComboBox();
            this.labelStateX6A = new System.Windows.Forms.Label();
            this.txtStateX6A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX6B = new System.Windows.Forms.GroupBox();
            this.labelModeX6B = new System.Windows.Forms.Label();
            this.comboBoxConfigX6B = new System.Windows.Forms.ComboBox();
            this.labelStateX6B = new System.Windows.Forms.Label();
            this.txtStateX6B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX6 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX6 = new System.Windows.Forms.Button();
            this.buttonGetStateX6 = new System.Windows.Forms.Button();
            this.buttonSetConfigX6 = new System.Windows.Forms.Button();
            this.tabPagePortX7 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX7 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX7A = new System.Windows.Forms.GroupBox();
            this.labelModeX7A = new System.Windows.Forms.Label();
            this.comboBoxConfigX7A = new System.Windows.Forms.ComboBox();
            this.labelStateX7A = new System.Windows.Forms.Label();
            this.txtStateX7A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX7B = new System.Windows.Forms.GroupBox();
            this.labelModeX7B = new System.Windows.Forms.Label();
            this.comboBoxConfigX7B = new System.Windows.Forms.ComboBox();
            this.labelStateX7B = new System.Windows.Forms.Label();
            this.txtStateX7B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX7 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX7 = new System.Windows.Forms.Button();
            this.buttonGetStateX7 = new System.Windows.Forms.Button();
            this.buttonSetConfigX7 = new System.Windows.Forms.Button();
            this.tabPagePortX8 = new System.Windows.Forms.TabPage();
            this.tableLayoutPortX8 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxChannelX8A = new System.Windows.Forms.GroupBox();
            this.labelModeX8A = new System.Windows.Forms.Label();
            this.comboBoxConfigX8A = new System.Windows.Forms.ComboBox();
            this.labelStateX8A = new System.Windows.Forms.Label();
            this.txtStateX8A = new System.Windows.Forms.TextBox();
            this.groupBoxChannelX8B = new System.Windows.Forms.GroupBox();
            this.labelModeX8B = new System.Windows.Forms.Label();
            this.comboBoxConfigX8B = new System.Windows.Forms.ComboBox();
            this.labelStateX8B = new System.Windows.Forms.Label();
            this.txtStateX8B = new System.Windows.Forms.TextBox();
            this.tableLayoutButtonsX8 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetConfigX8 = new System.Windows.Forms.Button();
            this.buttonGetStateX8 = new System.Windows.Forms.Button();
            this.buttonSetConfigX8 = new System.Windows.Forms.Button();
            this.tableLayoutIolink = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.richTextBoxInformations = new System.Windows.Forms.RichTextBox();
            this.tabPageDeviceBasicInfo = new System.Windows.Forms.TabPage();
            this.tableLayoutDeviceBasicInfoTab = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutBasicInfoAndLogo = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDeviceBasicInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelVendorId = new System.Windows.Forms.Label();
            this.labelVendorIdStr = new System.Windows.Forms.Label();
            this.labelVendorName = new System.Windows.Forms.Label();
            this.labelVendorNameStr = new System.Windows.Forms.Label();
            this.labelVendorText = new System.Windows.Forms.Label();
            this.labelVendorTextStr = new System.Windows.Forms.Label();
            this.labelVendorUrl = new System.Windows.Forms.Label();
            this.labelVendorUrlStr = new System.Windows.Forms.Label();
            this.labelDeviceId = new System.Windows.Forms.Label();
            this.labelDeviceIdStr = new System.Windows.Forms.Label();
            this.labelDeviceName = new System.Windows.Forms.Label();
            this.labelDeviceNameStr = new System.Windows.Forms.Label();
            this.labelDeviceFamily = new System.Windows.Forms.Label();
            this.labelDeviceFamilyStr = new System.Windows.Forms.Label();
            this.labelIsduSupported = new System.Windows.Forms.Label();
            this.labelIsduSupportedStr = new System.Windows.Forms.Label();
            this.labelPdInLength = new System.Windows.Forms.Label();
            this.labelPdInLengthStr = new System.Windows.Forms.Label();
            this.labelPdOutLength = new System.Windows.Forms.Label();
            this.labelPdOutLengthStr = new System.Windows.Forms.Label();
            this.groupBoxVendorLogo = new System.Windows.Forms.GroupBox();
            this.pictureBoxVendorLogo = new System.Windows.Forms.PictureBox();
            this.tableLayoutDeviceVariants = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxDeviceVariants = new System.Windows.Forms.GroupBox();
            this.objectListViewDeviceVariants = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnDeviceVariantProductId = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnDeviceVariantName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnDeviceVariantDescription = new BrightIdeasSoftware.OLVColumn();
            this.tableLayoutSymbolAndIcon = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxDeviceSymbol = new System.Windows.Forms.GroupBox();
            this.pictureBoxDeviceVariantSymbol = new System.Windows.Forms.PictureBox();
            this.groupBoxDeviceIcon = new System.Windows.Forms.GroupBox();
            this.pictureBoxDeviceVariantIcon = new System.Windows.Forms.PictureBox();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.groupBoxParameter = new System.Windows.Forms.GroupBox();
            this.tableLayoutParameters = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutParameterButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonReadParameter = new System.Windows.Forms.Button();
            this.buttonReadParameterAll = new System.Windows.Forms.Button();
            this.buttonWriteParameter = new System.Windows.Forms.Button();
            this.buttonFilterCondition = new System.Windows.Forms.Button();
            this.buttonRemoveFilter = new System.Windows.Forms.Button();
            this.treeListViewParameters = new BrightIdeasSoftware.TreeListView();
            this.olvColumnParameterName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterIndex = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterSubindex = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterType = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterRights = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterValue = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterFormattedValue = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnParameterUnit = new BrightIdeasSoftware.OLVColumn();
            this.tabPageProcessDataIn = new System.Windows.Forms.TabPage();
            this.groupBoxPDIn = new System.Windows.Forms.GroupBox();
            this.tableLayoutProcessDataIn = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProcessDataInButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddPdInFIlter = new System.Windows.Forms.Button();
            this.buttonRemovePdInFilter = new System.Windows.Forms.Button();
            this.buttonRefreshPdIn = new System.Windows.Forms.Button();
            this.treeListViewProcessData = new BrightIdeasSoftware.TreeListView();
            this.olvColumnProcessDataName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnProcessDataValue = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnProcessDataFormattedValue = new BrightIdeasSoftware.OLVColumn();
            this.tabPageProcessDataOut = new System.Windows.Forms.TabPage();
            this.groupBoxPDOut = new System.Windows.Forms.GroupBox();
            this.tableLayoutProcessDataOut = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProcessDataOutToolbar = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProcessDataOutButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPdOutAddFilter = new System.Windows.Forms.Button();
            this.buttonPdOutRemoveFilter = new System.Windows.Forms.Button();
            this.panelGetPdOut = new System.Windows.Forms.Panel();
            this.tableLayoutGetPdOut = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetPdOut = new System.Windows.Forms.Button();
            this.textBoxGetPdOut = new System.Windows.Forms.TextBox();
            this.treeListViewProcessDataOut = new BrightIdeasSoftware.TreeListView();
            this.olvColumnProcessDataOutName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnProcessDataOutValue = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnProcessDataOutFormattedValue = new BrightIdeasSoftware.OLVColumn();
            this.tabPageEvents = new System.Windows.Forms.TabPage();
            this.groupBoxEvents = new System.Windows.Forms.GroupBox();
            this.tableLayoutEvents = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutEventButtons = new System.Windows.Forms.TableLayoutPanel();
            this.generateEventButton = new System.Windows.Forms.Button();
            this.clearEventsButton = new System.Windows.Forms.Button();
            this.objectListViewEvents = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnEventTime = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEventCode = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEventMode = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEventType = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEventOrigin = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEventName = new BrightIdeasSoftware.OLVColumn();
            this.bgwIdentification = new System.ComponentModel.BackgroundWorker();
            this.bgwCyclicData = new System.ComponentModel.BackgroundWorker();
            this.menuStripSearch.SuspendLayout();
            this.toolStripNetworkCard.SuspendLayout();
            this.statusStripActions.SuspendLayout();
            this.tableLayoutIoddToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.tabCatalogue.SuspendLayout();
            this.tabMaster.SuspendLayout();
            this.tabDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).BeginInit();
            this.splitContainerDetail.Panel1.SuspendLayout();
            this.splitContainerDetail.Panel2.SuspendLayout();
            this.splitContainerDetail.SuspendLayout();
            this.tabControlPort.SuspendLayout();
            this.tabPageOverview.SuspendLayout();
            this.gpbMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMaster)).BeginInit();
            this.tabPagePortX1.SuspendLayout();
            this.tableLayoutPortX1.SuspendLayout();
            this.groupBoxChannelX1A.SuspendLayout();
            this.groupBoxChannelX1B.SuspendLayout();
            this.tableLayoutButtonsX1.SuspendLayout();
            this.tabPagePortX2.SuspendLayout();
            this.tableLayoutPortX2.SuspendLayout();
            this.groupBoxChannelX2A.SuspendLayout();
            this.groupBoxChannelX2B.SuspendLayout();
            this.tableLayoutButtonsX2.SuspendLayout();
            this.tabPagePortX3.SuspendLayout();
            this.tableLayoutPortX3.SuspendLayout();
            this.groupBoxChannelX3A.SuspendLayout();
            this.groupBoxChannelX3B.SuspendLayout();
            this.tableLayoutButtonsX3.SuspendLayout();
            this.tabPagePortX4.SuspendLayout();
            this.tableLayoutPortX4.SuspendLayout();
            this.groupBoxChannelX4A.SuspendLayout();
            this.groupBoxChannelX4B.SuspendLayout();
            this.tableLayoutButtonsX4.SuspendLayout();
            this.tabPagePortX5.SuspendLayout();
            this.tableLayoutPortX5.SuspendLayout();
            this.groupBoxChannelX5A.SuspendLayout();
            this.groupBoxChannelX5B.SuspendLayout();
            this.tableLayoutButtonsX5.SuspendLayout();
            this.tabPagePortX6.SuspendLayout();
            this.tableLayoutPortX6.SuspendLayout();
            this.groupBoxChannelX6A.SuspendLayout();
            this.groupBoxChannelX6B.SuspendLayout();
            this.tableLayoutButtonsX6.SuspendLayout();
            this.tabPagePortX7.SuspendLayout();
            this.tableLayoutPortX7.SuspendLayout();
            this.groupBoxChannelX7A.SuspendLayout();
            this.groupBoxChannelX7B.SuspendLayout();
            this.tableLayoutButtonsX7.SuspendLayout();
            this.tabPagePortX8.SuspendLayout();
            this.tableLayoutPortX8.SuspendLayout();
            this.groupBoxChannelX8A.SuspendLayout();
            this.groupBoxChannelX8B.SuspendLayout();
            this.tableLayoutButtonsX8.SuspendLayout();
            this.tableLayoutIolink.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageDeviceBasicInfo.SuspendLayout();
            this.tableLayoutDeviceBasicInfoTab.SuspendLayout();
            this.tableLayoutBasicInfoAndLogo.SuspendLayout();
            this.tableLayoutPanelDeviceBasicInfo.SuspendLayout();
            this.groupBoxVendorLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVendorLogo)).BeginInit();
            this.tableLayoutDeviceVariants.SuspendLayout();
            this.groupBoxDeviceVariants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewDeviceVariants)).BeginInit();
            this.tableLayoutSymbolAndIcon.SuspendLayout();
            this.groupBoxDeviceSymbol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceVariantSymbol)).BeginInit();
            this.groupBoxDeviceIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceVariantIcon)).BeginInit();
            this.tabPageParameters.SuspendLayout();
            this.groupBoxParameter.SuspendLayout();
            this.tableLayoutParameters.SuspendLayout();
            this.tableLayoutParameterButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewParameters)).BeginInit();
            this.tabPageProcessDataIn.SuspendLayout();
            this.groupBoxPDIn.SuspendLayout();
            this.tableLayoutProcessDataIn.SuspendLayout();
            this.tableLayoutProcessDataInButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewProcessData)).BeginInit();
            this.tabPageProcessDataOut.SuspendLayout();
            this.groupBoxPDOut.SuspendLayout();
            this.tableLayoutProcessDataOut.SuspendLayout();
            this.tableLayoutProcessDataOutToolbar.SuspendLayout();
            this.tableLayoutProcessDataOutButtons.SuspendLayout();
            this.panelGetPdOut.SuspendLayout();
            this.tableLayoutGetPdOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewProcessDataOut)).BeginInit();
            this.tabPageEvents.SuspendLayout();
            this.groupBoxEvents.SuspendLayout();
            this.tableLayoutEvents.SuspendLayout();
            this.tableLayoutEventButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripSearch
            // 
            this.menuStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSearchMasterOnNetwork});
            this.menuStripSearch.Location = new System.Drawing.Point(0, 0);
            this.menuStripSearch.Name = "menuStripSearch";
            this.menuStripSearch.Size = new System.Drawing.Size(1200, 24);
            this.menuStripSearch.TabIndex = 0;
            this.menuStripSearch.Text = "menuStrip1";
            // 
            // buttonSearchMasterOnNetwork
            // 
            this.buttonSearchMasterOnNetwork.Name = "buttonSearchMasterOnNetwork";
            this.buttonSearchMasterOnNetwork.Size = new System.Drawing.Size(150, 20);
            this.buttonSearchMasterOnNetwork.Text = "Search IO-Link masters";
            this.buttonSearchMasterOnNetwork.ToolTipText = "Search the IO-Link masters on the selected network card";
            this.buttonSearchMasterOnNetwork.Click += new System.EventHandler(this.buttonSearchMasterOnNetwork_Click);
            this.buttonSearchMasterOnNetwork.MouseEnter += new System.EventHandler(this.buttonSearchMasterOnNetwork_MouseEnter);
            this.buttonSearchMasterOnNetwork.MouseLeave += new System.EventHandler(this.buttonSearchMasterOnNetwork_MouseLeave);
            // 
            // toolStripNetworkCard
            // 
            this.toolStripNetworkCard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelNetworkCard,
            this.cmbInterFaceList,
            this.toolStripSeparatorNetworkCard,
            this.buttonReloadInterfaces});
            this.toolStripNetworkCard.Location = new System.Drawing.Point(0, 24);
            this.toolStripNetworkCard.Name = "toolStripNetworkCard";
            this.toolStripNetworkCard.Size = new System.Drawing.Size(1200, 25);
            this.toolStripNetworkCard.TabIndex = 1;
            this.toolStripNetworkCard.Text = "toolStrip1";
            // 
            // toolStripLabelNetworkCard
            // 
            this.toolStripLabelNetworkCard.Name = "toolStripLabelNetworkCard";
            this.toolStripLabelNetworkCard.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabelNetworkCard.Text = "Network card:";
            // 
            // cmbInterFaceList
            // 
            this.cmbInterFaceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterFaceList.Name = "cmbInterFaceList";
            this.cmbInterFaceList.Size = new System.Drawing.Size(250, 25);
            this.cmbInterFaceList.ToolTipText = "Network card where the IO-Link masters are attached";
            this.cmbInterFaceList.SelectedIndexChanged += new System.EventHandler(this.cmbInterFaceList_SelectedIndexChanged);
            // 
            // toolStripSeparatorNetworkCard
            // 
            this.toolStripSeparatorNetworkCard.Name = "toolStripSeparatorNetworkCard";
            this.toolStripSeparatorNetworkCard.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonReloadInterfaces
            // 
            this.buttonReloadInterfaces.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonReloadInterfaces.Name = "buttonReloadInterfaces";
            this.buttonReloadInterfaces.Size = new System.Drawing.Size(47, 22);
            this.buttonReloadInterfaces.Text = "Reload";
            this.buttonReloadInterfaces.ToolTipText = "Reload the list of network cards";
            this.buttonReloadInterfaces.Click += new System.EventHandler(this.buttonReloadInterfaces_Click);
            // 
            // statusStripActions
            // 
            this.statusStripActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusText,
            this.ActionStatusLabel,
            this.ActionStatusProgress,
            this.ActionImageSearchNetwork,
            this.ActionImageReadWriteParam});
            this.statusStripActions.Location = new System.Drawing.Point(0, 738);
            this.statusStripActions.Name = "statusStripActions";
            this.statusStripActions.Size = new System.Drawing.Size(1200, 22);
            this.statusStripActions.TabIndex = 4;
            this.statusStripActions.Text = "statusStrip1";
            // 
            // lblStatusText
            // 
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(800, 17);
            this.lblStatusText.Spring = true;
            this.lblStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionStatusLabel
            // 
            this.ActionStatusLabel.Name = "ActionStatusLabel";
            this.ActionStatusLabel.Size = new System.Drawing.Size(120, 17);
            this.ActionStatusLabel.Text = "search devices online:";
            this.ActionStatusLabel.Visible = false;
            // 
            // ActionStatusProgress
            // 
            this.ActionStatusProgress.Name = "ActionStatusProgress";
            this.ActionStatusProgress.Size = new System.Drawing.Size(100, 16);
            this.ActionStatusProgress.Visible = false;
            // 
            // ActionImageSearchNetwork
            // 
            this.ActionImageSearchNetwork.AutoSize = false;
            this.ActionImageSearchNetwork.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ActionImageSearchNetwork.Enabled = false;
            this.ActionImageSearchNetwork.Name = "ActionImageSearchNetwork";
            this.ActionImageSearchNetwork.Size = new System.Drawing.Size(60, 17);
            this.ActionImageSearchNetwork.Text = "Search";
            this.ActionImageSearchNetwork.ToolTipText = "Searching IO-Link masters";
            // 
            // ActionImageReadWriteParam
            // 
            this.ActionImageReadWriteParam.AutoSize = false;
            this.ActionImageReadWriteParam.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ActionImageReadWriteParam.Enabled = false;
            this.ActionImageReadWriteParam.Name = "ActionImageReadWriteParam";
            this.ActionImageReadWriteParam.Size = new System.Drawing.Size(80, 17);
            this.ActionImageReadWriteParam.Text = "Read/Write";
            this.ActionImageReadWriteParam.ToolTipText = "Reading or writing device parameters";
            // 
            // tableLayoutIoddToolbar
            // 
            this.tableLayoutIoddToolbar.ColumnCount = 6;
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutIoddToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutIoddToolbar.Controls.Add(this.buttonOpenIODD, 0, 0);
            this.tableLayoutIoddToolbar.Controls.Add(this.labelUserRole, 1, 0);
            this.tableLayoutIoddToolbar.Controls.Add(this.comboBoxRoleSelector, 2, 0);
            this.tableLayoutIoddToolbar.Controls.Add(this.labelCurrentLanguage, 3, 0);
            this.tableLayoutIoddToolbar.Controls.Add(this.comboBoxLanguageSelector, 4, 0);
            this.tableLayoutIoddToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutIoddToolbar.Location = new System.Drawing.Point(0, 49);
            this.tableLayoutIoddToolbar.Name = "tableLayoutIoddToolbar";
            this.tableLayoutIoddToolbar.RowCount = 1;
            this.tableLayoutIoddToolbar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutIoddToolbar.Size = new System.Drawing.Size(1200, 32);
            this.tableLayoutIoddToolbar.TabIndex = 2;
            // 
            // buttonOpenIODD
            // 
            this.buttonOpenIODD.Location = new System.Drawing.Point(3, 3);
            this.buttonOpenIODD.Name = "buttonOpenIODD";
            this.buttonOpenIODD.Size = new System.Drawing.Size(124, 27);
            this.buttonOpenIODD.TabIndex = 0;
            this.buttonOpenIODD.Text = "Open IODD...";
            this.buttonOpenIODD.UseVisualStyleBackColor = true;
            this.buttonOpenIODD.Click += new System.EventHandler(this.buttonOpenIODD_Click);
            // 
            // labelUserRole
            // 
            this.labelUserRole.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUserRole.AutoSize = true;
            this.labelUserRole.Location = new System.Drawing.Point(3, 6);
            this.labelUserRole.Name = "labelUserRole";
            this.labelUserRole.Size = new System.Drawing.Size(70, 13);
            this.labelUserRole.TabIndex = 1;
            this.labelUserRole.Text = "User role:";
            // 
            // comboBoxRoleSelector
            // 
            this.comboBoxRoleSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRoleSelector.FormattingEnabled = true;
            this.comboBoxRoleSelector.Items.AddRange(new object[] {
            "Observer",
            "Maintenance",
            "Specialist"});
            this.comboBoxRoleSelector.Location = new System.Drawing.Point(3, 5);
            this.comboBoxRoleSelector.Name = "comboBoxRoleSelector";
            this.comboBoxRoleSelector.Size = new System.Drawing.Size(164, 21);
            this.comboBoxRoleSelector.TabIndex = 2;
            this.comboBoxRoleSelector.SelectedIndexChanged += new System.EventHandler(this.comboBoxRoleSelector_SelectedIndexChanged);
            // 
            // labelCurrentLanguage
            // 
            this.labelCurrentLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentLanguage.AutoSize = true;
            this.labelCurrentLanguage.Location = new System.Drawing.Point(3, 6);
            this.labelCurrentLanguage.Name = "labelCurrentLanguage";
            this.labelCurrentLanguage.Size = new System.Drawing.Size(63, 13);
            this.labelCurrentLanguage.TabIndex = 3;
            this.labelCurrentLanguage.Text = "Language:";
            // 
            // comboBoxLanguageSelector
            // 
            this.comboBoxLanguageSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguageSelector.FormattingEnabled = true;
            this.comboBoxLanguageSelector.Location = new System.Drawing.Point(3, 5);
            this.comboBoxLanguageSelector.Name = "comboBoxLanguageSelector";
            this.comboBoxLanguageSelector.Size = new System.Drawing.Size(124, 21);
            this.comboBoxLanguageSelector.TabIndex = 4;
            this.comboBoxLanguageSelector.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguageSelector_SelectedIndexChanged);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 81);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tvProject);
            this.splitContainerMain.Panel1.Controls.Add(this.tabCatalogue);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerDetail);
            this.splitContainerMain.Size = new System.Drawing.Size(1200, 657);
            this.splitContainerMain.SplitterDistance = 280;
            this.splitContainerMain.TabIndex = 3;
            // 
            // tvProjectImageList
            // 
            this.tvProjectImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.tvProjectImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.tvProjectImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tvProjectImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.tvProjectImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // tvProject
            // 
            this.tvProject.AllowDrop = true;
            this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProject.HideSelection = false;
            this.tvProject.ImageIndex = 0;
            this.tvProject.ImageList = this.tvProjectImageList;
            this.tvProject.Location = new System.Drawing.Point(0, 0);
            this.tvProject.Name = "tvProject";
            this.tvProject.SelectedImageIndex = 0;
            this.tvProject.Size = new System.Drawing.Size(280, 437);
            this.tvProject.TabIndex = 0;
            this.tvProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProject_AfterSelect);
            this.tvProject.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvProject_DragDrop);
            this.tvProject.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvProject_DragEnter);
            this.tvProject.DragOver += new System.Windows.Forms.DragEventHandler(this.tvProject_DragOver);
            // 
            // tabCatalogue
            // 
            this.tabCatalogue.Controls.Add(this.tabMaster);
            this.tabCatalogue.Controls.Add(this.tabDevice);
            this.tabCatalogue.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabCatalogue.Location = new System.Drawing.Point(0, 437);
            this.tabCatalogue.Name = "tabCatalogue";
            this.tabCatalogue.SelectedIndex = 0;
            this.tabCatalogue.Size = new System.Drawing.Size(280, 220);
            this.tabCatalogue.TabIndex = 1;
            // 
            // tabMaster
            // 
            this.tabMaster.Controls.Add(this.tvMasterCatalogue);
            this.tabMaster.Location = new System.Drawing.Point(4, 22);
            this.tabMaster.Name = "tabMaster";
            this.tabMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tabMaster.Size = new System.Drawing.Size(600, 300);
            this.tabMaster.TabIndex = 0;
            this.tabMaster.Text = "Master catalogue";
            this.tabMaster.UseVisualStyleBackColor = true;
            // 
            // tvMasterCatalogue
            // 
            this.tvMasterCatalogue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMasterCatalogue.Location = new System.Drawing.Point(0, 0);
            this.tvMasterCatalogue.Name = "tvMasterCatalogue";
            this.tvMasterCatalogue.Size = new System.Drawing.Size(266, 168);
            this.tvMasterCatalogue.TabIndex = 0;
            this.tvMasterCatalogue.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMasterCatalogue_ItemDrag);
            // 
            // tabDevice
            // 
            this.tabDevice.Controls.Add(this.tvDeviceCatalogue);
            this.tabDevice.Location = new System.Drawing.Point(4, 22);
            this.tabDevice.Name = "tabDevice";
            this.tabDevice.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevice.Size = new System.Drawing.Size(600, 300);
            this.tabDevice.TabIndex = 1;
            this.tabDevice.Text = "Device catalogue";
            this.tabDevice.UseVisualStyleBackColor = true;
            // 
            // tvDeviceCatalogue
            // 
            this.tvDeviceCatalogue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDeviceCatalogue.HideSelection = false;
            this.tvDeviceCatalogue.Location = new System.Drawing.Point(0, 0);
            this.tvDeviceCatalogue.Name = "tvDeviceCatalogue";
            this.tvDeviceCatalogue.Size = new System.Drawing.Size(266, 168);
            this.tvDeviceCatalogue.TabIndex = 0;
            this.tvDeviceCatalogue.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDeviceCatalogue_ItemDrag);
            // 
            // splitContainerDetail
            // 
            this.splitContainerDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDetail.Location = new System.Drawing.Point(0, 0);
            this.splitContainerDetail.Name = "splitContainerDetail";
            this.splitContainerDetail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerDetail.Panel1
            // 
            this.splitContainerDetail.Panel1.Controls.Add(this.tabControlPort);
            // 
            // splitContainerDetail.Panel2
            // 
            this.splitContainerDetail.Panel2.Controls.Add(this.tableLayoutIolink);
            this.splitContainerDetail.Size = new System.Drawing.Size(916, 657);
            this.splitContainerDetail.SplitterDistance = 270;
            this.splitContainerDetail.TabIndex = 0;
            // 
            // tabControlPort
            // 
            this.tabControlPort.Controls.Add(this.tabPageOverview);
            this.tabControlPort.Controls.Add(this.tabPagePortX1);
            this.tabControlPort.Controls.Add(this.tabPagePortX2);
            this.tabControlPort.Controls.Add(this.tabPagePortX3);
            this.tabControlPort.Controls.Add(this.tabPagePortX4);
            this.tabControlPort.Controls.Add(this.tabPagePortX5);
            this.tabControlPort.Controls.Add(this.tabPagePortX6);
            this.tabControlPort.Controls.Add(this.tabPagePortX7);
            this.tabControlPort.Controls.Add(this.tabPagePortX8);
            this.tabControlPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPort.Location = new System.Drawing.Point(3, 3);
            this.tabControlPort.Name = "tabControlPort";
            this.tabControlPort.SelectedIndex = 0;
            this.tabControlPort.Size = new System.Drawing.Size(916, 290);
            this.tabControlPort.TabIndex = 0;
            this.tabControlPort.SelectedIndexChanged += new System.EventHandler(this.tabControlPort_SelectedIndexChanged);
            // 
            // tabPageOverview
            // 
            this.tabPageOverview.Controls.Add(this.gpbMaster);
            this.tabPageOverview.Location = new System.Drawing.Point(4, 22);
            this.tabPageOverview.Name = "tabPageOverview";
            this.tabPageOverview.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOverview.Size = new System.Drawing.Size(600, 300);
            this.tabPageOverview.TabIndex = 0;
            this.tabPageOverview.Text = "Overview";
            this.tabPageOverview.UseVisualStyleBackColor = true;
            // 
            // gpbMaster
            // 
            this.gpbMaster.Controls.Add(this.buttonSetCredentials);
            this.gpbMaster.Controls.Add(this.buttonSetAllPorts);
            this.gpbMaster.Controls.Add(this.labelChannelBall);
            this.gpbMaster.Controls.Add(this.cmbChannelBall);
            this.gpbMaster.Controls.Add(this.labelChannelAall);
            this.gpbMaster.Controls.Add(this.cmbChannelAall);
            this.gpbMaster.Controls.Add(this.txtMac);
            this.gpbMaster.Controls.Add(this.labelMac);
            this.gpbMaster.Controls.Add(this.txtIp);
            this.gpbMaster.Controls.Add(this.labelIp);
            this.gpbMaster.Controls.Add(this.txtFieldbus);
            this.gpbMaster.Controls.Add(this.labelFieldbus);
            this.gpbMaster.Controls.Add(this.txtItemDescription);
            this.gpbMaster.Controls.Add(this.labelItemDescription);
            this.gpbMaster.Controls.Add(this.txtProductName);
            this.gpbMaster.Controls.Add(this.labelProductName);
            this.gpbMaster.Controls.Add(this.txtProductId);
            this.gpbMaster.Controls.Add(this.labelProductId);
            this.gpbMaster.Controls.Add(this.picMaster);
            this.gpbMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbMaster.Location = new System.Drawing.Point(3, 3);
            this.gpbMaster.Name = "gpbMaster";
            this.gpbMaster.Size = new System.Drawing.Size(902, 258);
            this.gpbMaster.TabIndex = 0;
            this.gpbMaster.TabStop = false;
            this.gpbMaster.Text = "IO-Link master";
            // 
            // picMaster
            // 
            this.picMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMaster.Location = new System.Drawing.Point(12, 22);
            this.picMaster.Name = "picMaster";
            this.picMaster.Size = new System.Drawing.Size(200, 200);
            this.picMaster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMaster.TabIndex = 0;
            this.picMaster.TabStop = false;
            // 
            // labelProductId
            // 
            this.labelProductId.AutoSize = true;
            this.labelProductId.Location = new System.Drawing.Point(230, 25);
            this.labelProductId.Name = "labelProductId";
            this.labelProductId.Size = new System.Drawing.Size(77, 13);
            this.labelProductId.TabIndex = 1;
            this.labelProductId.Text = "Product ID:";
            // 
            // txtProductId
            // 
            this.txtProductId.Location = new System.Drawing.Point(330, 22);
            this.txtProductId.Name = "txtProductId";
            this.txtProductId.ReadOnly = true;
            this.txtProductId.Size = new System.Drawing.Size(240, 20);
            this.txtProductId.TabIndex = 2;
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(230, 51);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(91, 13);
            this.labelProductName.TabIndex = 3;
            this.labelProductName.Text = "Product name:";
            // 
            // txtProductName
            // 
            this.txtProductName.Location = new System.Drawing.Point(330, 48);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.ReadOnly = true;
            this.txtProductName.Size = new System.Drawing.Size(240, 20);
            this.txtProductName.TabIndex = 4;
            // 
            // labelItemDescription
            // 
            this.labelItemDescription.AutoSize = true;
            this.labelItemDescription.Location = new System.Drawing.Point(230, 77);
            this.labelItemDescription.Name = "labelItemDescription";
            this.labelItemDescription.Size = new System.Drawing.Size(84, 13);
            this.labelItemDescription.TabIndex = 5;
            this.labelItemDescription.Text = "Description:";
            // 
            // txtItemDescription
            // 
            this.txtItemDescription.Location = new System.Drawing.Point(330, 74);
            this.txtItemDescription.Name = "txtItemDescription";
            this.txtItemDescription.ReadOnly = true;
            this.txtItemDescription.Size = new System.Drawing.Size(240, 20);
            this.txtItemDescription.TabIndex = 6;
            // 
            // labelFieldbus
            // 
            this.labelFieldbus.AutoSize = true;
            this.labelFieldbus.Location = new System.Drawing.Point(230, 103);
            this.labelFieldbus.Name = "labelFieldbus";
            this.labelFieldbus.Size = new System.Drawing.Size(63, 13);
            this.labelFieldbus.TabIndex = 7;
            this.labelFieldbus.Text = "Fieldbus:";
            // 
            // txtFieldbus
            // 
            this.txtFieldbus.Location = new System.Drawing.Point(330, 100);
            this.txtFieldbus.Name = "txtFieldbus";
            this.txtFieldbus.ReadOnly = true;
            this.txtFieldbus.Size = new System.Drawing.Size(240, 20);
            this.txtFieldbus.TabIndex = 8;
            // 
            // labelIp
            // 
            this.labelIp.AutoSize = true;
            this.labelIp.Location = new System.Drawing.Point(230, 129);
            this.labelIp.Name = "labelIp";
            this.labelIp.Size = new System.Drawing.Size(77, 13);
            this.labelIp.TabIndex = 9;
            this.labelIp.Text = "IP address:";
            // 
            // txtIp
            // 
            this.txtIp.Location = new System.Drawing.Point(330, 126);
            this.txtIp.Name = "txtIp";
            this.txtIp.ReadOnly = true;
            this.txtIp.Size = new System.Drawing.Size(240, 20);
            this.txtIp.TabIndex = 10;
            // 
            // labelMac
            // 
            this.labelMac.AutoSize = true;
            this.labelMac.Location = new System.Drawing.Point(230, 155);
            this.labelMac.Name = "labelMac";
            this.labelMac.Size = new System.Drawing.Size(84, 13);
            this.labelMac.TabIndex = 11;
            this.labelMac.Text = "MAC address:";
            // 
            // txtMac
            // 
            this.txtMac.Location = new System.Drawing.Point(330, 152);
            this.txtMac.Name = "txtMac";
            this.txtMac.ReadOnly = true;
            this.txtMac.Size = new System.Drawing.Size(240, 20);
            this.txtMac.TabIndex = 12;
            // 
            // buttonSetCredentials
            // 
            this.buttonSetCredentials.Location = new System.Drawing.Point(330, 181);
            this.buttonSetCredentials.Name = "buttonSetCredentials";
            this.buttonSetCredentials.Size = new System.Drawing.Size(240, 27);
            this.buttonSetCredentials.TabIndex = 13;
            this.buttonSetCredentials.Text = "Set credentials...";
            this.buttonSetCredentials.UseVisualStyleBackColor = true;
            this.buttonSetCredentials.Click += new System.EventHandler(this.buttonSetCredentials_Click);
            // 
            // labelChannelAall
            // 
            this.labelChannelAall.AutoSize = true;
            this.labelChannelAall.Location = new System.Drawing.Point(600, 25);
            this.labelChannelAall.Name = "labelChannelAall";
            this.labelChannelAall.Size = new System.Drawing.Size(203, 13);
            this.labelChannelAall.TabIndex = 14;
            this.labelChannelAall.Text = "Channel A (pin 4), all ports:";
            // 
            // cmbChannelAall
            // 
            this.cmbChannelAall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannelAall.FormattingEnabled = true;
            this.cmbChannelAall.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.cmbChannelAall.Location = new System.Drawing.Point(770, 22);
            this.cmbChannelAall.Name = "cmbChannelAall";
            this.cmbChannelAall.Size = new System.Drawing.Size(160, 21);
            this.cmbChannelAall.TabIndex = 15;
            // 
            // labelChannelBall
            // 
            this.labelChannelBall.AutoSize = true;
            this.labelChannelBall.Location = new System.Drawing.Point(600, 51);
            this.labelChannelBall.Name = "labelChannelBall";
            this.labelChannelBall.Size = new System.Drawing.Size(203, 13);
            this.labelChannelBall.TabIndex = 16;
            this.labelChannelBall.Text = "Channel B (pin 2), all ports:";
            // 
            // cmbChannelBall
            // 
            this.cmbChannelBall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannelBall.FormattingEnabled = true;
            this.cmbChannelBall.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.cmbChannelBall.Location = new System.Drawing.Point(770, 48);
            this.cmbChannelBall.Name = "cmbChannelBall";
            this.cmbChannelBall.Size = new System.Drawing.Size(160, 21);
            this.cmbChannelBall.TabIndex = 17;
            // 
            // buttonSetAllPorts
            // 
            this.buttonSetAllPorts.Location = new System.Drawing.Point(770, 77);
            this.buttonSetAllPorts.Name = "buttonSetAllPorts";
            this.buttonSetAllPorts.Size = new System.Drawing.Size(160, 27);
            this.buttonSetAllPorts.TabIndex = 18;
            this.buttonSetAllPorts.Text = "Set all ports";
            this.buttonSetAllPorts.UseVisualStyleBackColor = true;
            this.buttonSetAllPorts.Click += new System.EventHandler(this.buttonSetAllPorts_Click);
            // 
            // tabPagePortX1
            // 
            this.tabPagePortX1.Controls.Add(this.tableLayoutPortX1);
            this.tabPagePortX1.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX1.Name = "tabPagePortX1";
            this.tabPagePortX1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX1.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX1.TabIndex = 1;
            this.tabPagePortX1.Text = "X1";
            this.tabPagePortX1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX1
            // 
            this.tableLayoutPortX1.ColumnCount = 2;
            this.tableLayoutPortX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX1.Controls.Add(this.groupBoxChannelX1A, 0, 0);
            this.tableLayoutPortX1.Controls.Add(this.groupBoxChannelX1B, 1, 0);
            this.tableLayoutPortX1.Controls.Add(this.tableLayoutButtonsX1, 0, 1);
            this.tableLayoutPortX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX1.Name = "tableLayoutPortX1";
            this.tableLayoutPortX1.RowCount = 3;
            this.tableLayoutPortX1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX1.SetColumnSpan(this.tableLayoutButtonsX1, 2);
            this.tableLayoutPortX1.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX1.TabIndex = 0;
            // 
            // groupBoxChannelX1A
            // 
            this.groupBoxChannelX1A.Controls.Add(this.txtStateX1A);
            this.groupBoxChannelX1A.Controls.Add(this.labelStateX1A);
            this.groupBoxChannelX1A.Controls.Add(this.comboBoxConfigX1A);
            this.groupBoxChannelX1A.Controls.Add(this.labelModeX1A);
            this.groupBoxChannelX1A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX1A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX1A.Name = "groupBoxChannelX1A";
            this.groupBoxChannelX1A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX1A.TabIndex = 0;
            this.groupBoxChannelX1A.TabStop = false;
            this.groupBoxChannelX1A.Text = "Channel A (pin 4)";
            // 
            // labelModeX1A
            // 
            this.labelModeX1A.AutoSize = true;
            this.labelModeX1A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX1A.Name = "labelModeX1A";
            this.labelModeX1A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX1A.TabIndex = 0;
            this.labelModeX1A.Text = "Mode:";
            // 
            // comboBoxConfigX1A
            // 
            this.comboBoxConfigX1A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX1A.FormattingEnabled = true;
            this.comboBoxConfigX1A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX1A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX1A.Name = "comboBoxConfigX1A";
            this.comboBoxConfigX1A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX1A.TabIndex = 1;
            this.comboBoxConfigX1A.Tag = "CONFIG_X1";
            this.comboBoxConfigX1A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX1A
            // 
            this.labelStateX1A.AutoSize = true;
            this.labelStateX1A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX1A.Name = "labelStateX1A";
            this.labelStateX1A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX1A.TabIndex = 2;
            this.labelStateX1A.Text = "State:";
            // 
            // txtStateX1A
            // 
            this.txtStateX1A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX1A.Name = "txtStateX1A";
            this.txtStateX1A.ReadOnly = true;
            this.txtStateX1A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX1A.TabIndex = 3;
            // 
            // groupBoxChannelX1B
            // 
            this.groupBoxChannelX1B.Controls.Add(this.txtStateX1B);
            this.groupBoxChannelX1B.Controls.Add(this.labelStateX1B);
            this.groupBoxChannelX1B.Controls.Add(this.comboBoxConfigX1B);
            this.groupBoxChannelX1B.Controls.Add(this.labelModeX1B);
            this.groupBoxChannelX1B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX1B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX1B.Name = "groupBoxChannelX1B";
            this.groupBoxChannelX1B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX1B.TabIndex = 1;
            this.groupBoxChannelX1B.TabStop = false;
            this.groupBoxChannelX1B.Text = "Channel B (pin 2)";
            // 
            // labelModeX1B
            // 
            this.labelModeX1B.AutoSize = true;
            this.labelModeX1B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX1B.Name = "labelModeX1B";
            this.labelModeX1B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX1B.TabIndex = 0;
            this.labelModeX1B.Text = "Mode:";
            // 
            // comboBoxConfigX1B
            // 
            this.comboBoxConfigX1B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX1B.FormattingEnabled = true;
            this.comboBoxConfigX1B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX1B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX1B.Name = "comboBoxConfigX1B";
            this.comboBoxConfigX1B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX1B.TabIndex = 1;
            this.comboBoxConfigX1B.Tag = "CONFIG_X1";
            this.comboBoxConfigX1B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX1B
            // 
            this.labelStateX1B.AutoSize = true;
            this.labelStateX1B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX1B.Name = "labelStateX1B";
            this.labelStateX1B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX1B.TabIndex = 2;
            this.labelStateX1B.Text = "State:";
            // 
            // txtStateX1B
            // 
            this.txtStateX1B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX1B.Name = "txtStateX1B";
            this.txtStateX1B.ReadOnly = true;
            this.txtStateX1B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX1B.TabIndex = 3;
            // 
            // tableLayoutButtonsX1
            // 
            this.tableLayoutButtonsX1.ColumnCount = 4;
            this.tableLayoutButtonsX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX1.Controls.Add(this.buttonGetConfigX1, 0, 0);
            this.tableLayoutButtonsX1.Controls.Add(this.buttonGetStateX1, 1, 0);
            this.tableLayoutButtonsX1.Controls.Add(this.buttonSetConfigX1, 2, 0);
            this.tableLayoutButtonsX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX1.Name = "tableLayoutButtonsX1";
            this.tableLayoutButtonsX1.RowCount = 1;
            this.tableLayoutButtonsX1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX1.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX1.TabIndex = 2;
            // 
            // buttonGetConfigX1
            // 
            this.buttonGetConfigX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX1.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX1.Name = "buttonGetConfigX1";
            this.buttonGetConfigX1.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX1.TabIndex = 0;
            this.buttonGetConfigX1.Tag = "GET_CONFIG_X1";
            this.buttonGetConfigX1.Text = "Get configuration";
            this.buttonGetConfigX1.UseVisualStyleBackColor = true;
            this.buttonGetConfigX1.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX1
            // 
            this.buttonGetStateX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX1.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX1.Name = "buttonGetStateX1";
            this.buttonGetStateX1.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX1.TabIndex = 1;
            this.buttonGetStateX1.Tag = "GET_STATE_X1";
            this.buttonGetStateX1.Text = "Get state";
            this.buttonGetStateX1.UseVisualStyleBackColor = true;
            this.buttonGetStateX1.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX1
            // 
            this.buttonSetConfigX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX1.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX1.Name = "buttonSetConfigX1";
            this.buttonSetConfigX1.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX1.TabIndex = 2;
            this.buttonSetConfigX1.Tag = "SET_CONFIG_X1";
            this.buttonSetConfigX1.Text = "Set configuration";
            this.buttonSetConfigX1.UseVisualStyleBackColor = true;
            this.buttonSetConfigX1.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX2
            // 
            this.tabPagePortX2.Controls.Add(this.tableLayoutPortX2);
            this.tabPagePortX2.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX2.Name = "tabPagePortX2";
            this.tabPagePortX2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX2.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX2.TabIndex = 2;
            this.tabPagePortX2.Text = "X2";
            this.tabPagePortX2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX2
            // 
            this.tableLayoutPortX2.ColumnCount = 2;
            this.tableLayoutPortX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX2.Controls.Add(this.groupBoxChannelX2A, 0, 0);
            this.tableLayoutPortX2.Controls.Add(this.groupBoxChannelX2B, 1, 0);
            this.tableLayoutPortX2.Controls.Add(this.tableLayoutButtonsX2, 0, 1);
            this.tableLayoutPortX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX2.Name = "tableLayoutPortX2";
            this.tableLayoutPortX2.RowCount = 3;
            this.tableLayoutPortX2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX2.SetColumnSpan(this.tableLayoutButtonsX2, 2);
            this.tableLayoutPortX2.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX2.TabIndex = 0;
            // 
            // groupBoxChannelX2A
            // 
            this.groupBoxChannelX2A.Controls.Add(this.txtStateX2A);
            this.groupBoxChannelX2A.Controls.Add(this.labelStateX2A);
            this.groupBoxChannelX2A.Controls.Add(this.comboBoxConfigX2A);
            this.groupBoxChannelX2A.Controls.Add(this.labelModeX2A);
            this.groupBoxChannelX2A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX2A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX2A.Name = "groupBoxChannelX2A";
            this.groupBoxChannelX2A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX2A.TabIndex = 0;
            this.groupBoxChannelX2A.TabStop = false;
            this.groupBoxChannelX2A.Text = "Channel A (pin 4)";
            // 
            // labelModeX2A
            // 
            this.labelModeX2A.AutoSize = true;
            this.labelModeX2A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX2A.Name = "labelModeX2A";
            this.labelModeX2A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX2A.TabIndex = 0;
            this.labelModeX2A.Text = "Mode:";
            // 
            // comboBoxConfigX2A
            // 
            this.comboBoxConfigX2A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX2A.FormattingEnabled = true;
            this.comboBoxConfigX2A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX2A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX2A.Name = "comboBoxConfigX2A";
            this.comboBoxConfigX2A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX2A.TabIndex = 1;
            this.comboBoxConfigX2A.Tag = "CONFIG_X2";
            this.comboBoxConfigX2A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX2A
            // 
            this.labelStateX2A.AutoSize = true;
            this.labelStateX2A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX2A.Name = "labelStateX2A";
            this.labelStateX2A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX2A.TabIndex = 2;
            this.labelStateX2A.Text = "State:";
            // 
            // txtStateX2A
            // 
            this.txtStateX2A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX2A.Name = "txtStateX2A";
            this.txtStateX2A.ReadOnly = true;
            this.txtStateX2A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX2A.TabIndex = 3;
            // 
            // groupBoxChannelX2B
            // 
            this.groupBoxChannelX2B.Controls.Add(this.txtStateX2B);
            this.groupBoxChannelX2B.Controls.Add(this.labelStateX2B);
            this.groupBoxChannelX2B.Controls.Add(this.comboBoxConfigX2B);
            this.groupBoxChannelX2B.Controls.Add(this.labelModeX2B);
            this.groupBoxChannelX2B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX2B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX2B.Name = "groupBoxChannelX2B";
            this.groupBoxChannelX2B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX2B.TabIndex = 1;
            this.groupBoxChannelX2B.TabStop = false;
            this.groupBoxChannelX2B.Text = "Channel B (pin 2)";
            // 
            // labelModeX2B
            // 
            this.labelModeX2B.AutoSize = true;
            this.labelModeX2B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX2B.Name = "labelModeX2B";
            this.labelModeX2B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX2B.TabIndex = 0;
            this.labelModeX2B.Text = "Mode:";
            // 
            // comboBoxConfigX2B
            // 
            this.comboBoxConfigX2B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX2B.FormattingEnabled = true;
            this.comboBoxConfigX2B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX2B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX2B.Name = "comboBoxConfigX2B";
            this.comboBoxConfigX2B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX2B.TabIndex = 1;
            this.comboBoxConfigX2B.Tag = "CONFIG_X2";
            this.comboBoxConfigX2B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX2B
            // 
            this.labelStateX2B.AutoSize = true;
            this.labelStateX2B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX2B.Name = "labelStateX2B";
            this.labelStateX2B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX2B.TabIndex = 2;
            this.labelStateX2B.Text = "State:";
            // 
            // txtStateX2B
            // 
            this.txtStateX2B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX2B.Name = "txtStateX2B";
            this.txtStateX2B.ReadOnly = true;
            this.txtStateX2B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX2B.TabIndex = 3;
            // 
            // tableLayoutButtonsX2
            // 
            this.tableLayoutButtonsX2.ColumnCount = 4;
            this.tableLayoutButtonsX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX2.Controls.Add(this.buttonGetConfigX2, 0, 0);
            this.tableLayoutButtonsX2.Controls.Add(this.buttonGetStateX2, 1, 0);
            this.tableLayoutButtonsX2.Controls.Add(this.buttonSetConfigX2, 2, 0);
            this.tableLayoutButtonsX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX2.Name = "tableLayoutButtonsX2";
            this.tableLayoutButtonsX2.RowCount = 1;
            this.tableLayoutButtonsX2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX2.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX2.TabIndex = 2;
            // 
            // buttonGetConfigX2
            // 
            this.buttonGetConfigX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX2.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX2.Name = "buttonGetConfigX2";
            this.buttonGetConfigX2.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX2.TabIndex = 0;
            this.buttonGetConfigX2.Tag = "GET_CONFIG_X2";
            this.buttonGetConfigX2.Text = "Get configuration";
            this.buttonGetConfigX2.UseVisualStyleBackColor = true;
            this.buttonGetConfigX2.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX2
            // 
            this.buttonGetStateX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX2.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX2.Name = "buttonGetStateX2";
            this.buttonGetStateX2.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX2.TabIndex = 1;
            this.buttonGetStateX2.Tag = "GET_STATE_X2";
            this.buttonGetStateX2.Text = "Get state";
            this.buttonGetStateX2.UseVisualStyleBackColor = true;
            this.buttonGetStateX2.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX2
            // 
            this.buttonSetConfigX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX2.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX2.Name = "buttonSetConfigX2";
            this.buttonSetConfigX2.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX2.TabIndex = 2;
            this.buttonSetConfigX2.Tag = "SET_CONFIG_X2";
            this.buttonSetConfigX2.Text = "Set configuration";
            this.buttonSetConfigX2.UseVisualStyleBackColor = true;
            this.buttonSetConfigX2.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX3
            // 
            this.tabPagePortX3.Controls.Add(this.tableLayoutPortX3);
            this.tabPagePortX3.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX3.Name = "tabPagePortX3";
            this.tabPagePortX3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX3.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX3.TabIndex = 3;
            this.tabPagePortX3.Text = "X3";
            this.tabPagePortX3.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX3
            // 
            this.tableLayoutPortX3.ColumnCount = 2;
            this.tableLayoutPortX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX3.Controls.Add(this.groupBoxChannelX3A, 0, 0);
            this.tableLayoutPortX3.Controls.Add(this.groupBoxChannelX3B, 1, 0);
            this.tableLayoutPortX3.Controls.Add(this.tableLayoutButtonsX3, 0, 1);
            this.tableLayoutPortX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX3.Name = "tableLayoutPortX3";
            this.tableLayoutPortX3.RowCount = 3;
            this.tableLayoutPortX3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX3.SetColumnSpan(this.tableLayoutButtonsX3, 2);
            this.tableLayoutPortX3.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX3.TabIndex = 0;
            // 
            // groupBoxChannelX3A
            // 
            this.groupBoxChannelX3A.Controls.Add(this.txtStateX3A);
            this.groupBoxChannelX3A.Controls.Add(this.labelStateX3A);
            this.groupBoxChannelX3A.Controls.Add(this.comboBoxConfigX3A);
            this.groupBoxChannelX3A.Controls.Add(this.labelModeX3A);
            this.groupBoxChannelX3A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX3A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX3A.Name = "groupBoxChannelX3A";
            this.groupBoxChannelX3A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX3A.TabIndex = 0;
            this.groupBoxChannelX3A.TabStop = false;
            this.groupBoxChannelX3A.Text = "Channel A (pin 4)";
            // 
            // labelModeX3A
            // 
            this.labelModeX3A.AutoSize = true;
            this.labelModeX3A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX3A.Name = "labelModeX3A";
            this.labelModeX3A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX3A.TabIndex = 0;
            this.labelModeX3A.Text = "Mode:";
            // 
            // comboBoxConfigX3A
            // 
            this.comboBoxConfigX3A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX3A.FormattingEnabled = true;
            this.comboBoxConfigX3A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX3A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX3A.Name = "comboBoxConfigX3A";
            this.comboBoxConfigX3A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX3A.TabIndex = 1;
            this.comboBoxConfigX3A.Tag = "CONFIG_X3";
            this.comboBoxConfigX3A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX3A
            // 
            this.labelStateX3A.AutoSize = true;
            this.labelStateX3A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX3A.Name = "labelStateX3A";
            this.labelStateX3A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX3A.TabIndex = 2;
            this.labelStateX3A.Text = "State:";
            // 
            // txtStateX3A
            // 
            this.txtStateX3A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX3A.Name = "txtStateX3A";
            this.txtStateX3A.ReadOnly = true;
            this.txtStateX3A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX3A.TabIndex = 3;
            // 
            // groupBoxChannelX3B
            // 
            this.groupBoxChannelX3B.Controls.Add(this.txtStateX3B);
            this.groupBoxChannelX3B.Controls.Add(this.labelStateX3B);
            this.groupBoxChannelX3B.Controls.Add(this.comboBoxConfigX3B);
            this.groupBoxChannelX3B.Controls.Add(this.labelModeX3B);
            this.groupBoxChannelX3B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX3B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX3B.Name = "groupBoxChannelX3B";
            this.groupBoxChannelX3B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX3B.TabIndex = 1;
            this.groupBoxChannelX3B.TabStop = false;
            this.groupBoxChannelX3B.Text = "Channel B (pin 2)";
            // 
            // labelModeX3B
            // 
            this.labelModeX3B.AutoSize = true;
            this.labelModeX3B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX3B.Name = "labelModeX3B";
            this.labelModeX3B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX3B.TabIndex = 0;
            this.labelModeX3B.Text = "Mode:";
            // 
            // comboBoxConfigX3B
            // 
            this.comboBoxConfigX3B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX3B.FormattingEnabled = true;
            this.comboBoxConfigX3B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX3B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX3B.Name = "comboBoxConfigX3B";
            this.comboBoxConfigX3B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX3B.TabIndex = 1;
            this.comboBoxConfigX3B.Tag = "CONFIG_X3";
            this.comboBoxConfigX3B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX3B
            // 
            this.labelStateX3B.AutoSize = true;
            this.labelStateX3B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX3B.Name = "labelStateX3B";
            this.labelStateX3B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX3B.TabIndex = 2;
            this.labelStateX3B.Text = "State:";
            // 
            // txtStateX3B
            // 
            this.txtStateX3B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX3B.Name = "txtStateX3B";
            this.txtStateX3B.ReadOnly = true;
            this.txtStateX3B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX3B.TabIndex = 3;
            // 
            // tableLayoutButtonsX3
            // 
            this.tableLayoutButtonsX3.ColumnCount = 4;
            this.tableLayoutButtonsX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX3.Controls.Add(this.buttonGetConfigX3, 0, 0);
            this.tableLayoutButtonsX3.Controls.Add(this.buttonGetStateX3, 1, 0);
            this.tableLayoutButtonsX3.Controls.Add(this.buttonSetConfigX3, 2, 0);
            this.tableLayoutButtonsX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX3.Name = "tableLayoutButtonsX3";
            this.tableLayoutButtonsX3.RowCount = 1;
            this.tableLayoutButtonsX3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX3.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX3.TabIndex = 2;
            // 
            // buttonGetConfigX3
            // 
            this.buttonGetConfigX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX3.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX3.Name = "buttonGetConfigX3";
            this.buttonGetConfigX3.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX3.TabIndex = 0;
            this.buttonGetConfigX3.Tag = "GET_CONFIG_X3";
            this.buttonGetConfigX3.Text = "Get configuration";
            this.buttonGetConfigX3.UseVisualStyleBackColor = true;
            this.buttonGetConfigX3.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX3
            // 
            this.buttonGetStateX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX3.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX3.Name = "buttonGetStateX3";
            this.buttonGetStateX3.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX3.TabIndex = 1;
            this.buttonGetStateX3.Tag = "GET_STATE_X3";
            this.buttonGetStateX3.Text = "Get state";
            this.buttonGetStateX3.UseVisualStyleBackColor = true;
            this.buttonGetStateX3.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX3
            // 
            this.buttonSetConfigX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX3.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX3.Name = "buttonSetConfigX3";
            this.buttonSetConfigX3.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX3.TabIndex = 2;
            this.buttonSetConfigX3.Tag = "SET_CONFIG_X3";
            this.buttonSetConfigX3.Text = "Set configuration";
            this.buttonSetConfigX3.UseVisualStyleBackColor = true;
            this.buttonSetConfigX3.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX4
            // 
            this.tabPagePortX4.Controls.Add(this.tableLayoutPortX4);
            this.tabPagePortX4.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX4.Name = "tabPagePortX4";
            this.tabPagePortX4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX4.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX4.TabIndex = 4;
            this.tabPagePortX4.Text = "X4";
            this.tabPagePortX4.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX4
            // 
            this.tableLayoutPortX4.ColumnCount = 2;
            this.tableLayoutPortX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX4.Controls.Add(this.groupBoxChannelX4A, 0, 0);
            this.tableLayoutPortX4.Controls.Add(this.groupBoxChannelX4B, 1, 0);
            this.tableLayoutPortX4.Controls.Add(this.tableLayoutButtonsX4, 0, 1);
            this.tableLayoutPortX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX4.Name = "tableLayoutPortX4";
            this.tableLayoutPortX4.RowCount = 3;
            this.tableLayoutPortX4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX4.SetColumnSpan(this.tableLayoutButtonsX4, 2);
            this.tableLayoutPortX4.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX4.TabIndex = 0;
            // 
            // groupBoxChannelX4A
            // 
            this.groupBoxChannelX4A.Controls.Add(this.txtStateX4A);
            this.groupBoxChannelX4A.Controls.Add(this.labelStateX4A);
            this.groupBoxChannelX4A.Controls.Add(this.comboBoxConfigX4A);
            this.groupBoxChannelX4A.Controls.Add(this.labelModeX4A);
            this.groupBoxChannelX4A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX4A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX4A.Name = "groupBoxChannelX4A";
            this.groupBoxChannelX4A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX4A.TabIndex = 0;
            this.groupBoxChannelX4A.TabStop = false;
            this.groupBoxChannelX4A.Text = "Channel A (pin 4)";
            // 
            // labelModeX4A
            // 
            this.labelModeX4A.AutoSize = true;
            this.labelModeX4A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX4A.Name = "labelModeX4A";
            this.labelModeX4A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX4A.TabIndex = 0;
            this.labelModeX4A.Text = "Mode:";
            // 
            // comboBoxConfigX4A
            // 
            this.comboBoxConfigX4A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX4A.FormattingEnabled = true;
            this.comboBoxConfigX4A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX4A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX4A.Name = "comboBoxConfigX4A";
            this.comboBoxConfigX4A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX4A.TabIndex = 1;
            this.comboBoxConfigX4A.Tag = "CONFIG_X4";
            this.comboBoxConfigX4A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX4A
            // 
            this.labelStateX4A.AutoSize = true;
            this.labelStateX4A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX4A.Name = "labelStateX4A";
            this.labelStateX4A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX4A.TabIndex = 2;
            this.labelStateX4A.Text = "State:";
            // 
            // txtStateX4A
            // 
            this.txtStateX4A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX4A.Name = "txtStateX4A";
            this.txtStateX4A.ReadOnly = true;
            this.txtStateX4A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX4A.TabIndex = 3;
            // 
            // groupBoxChannelX4B
            // 
            this.groupBoxChannelX4B.Controls.Add(this.txtStateX4B);
            this.groupBoxChannelX4B.Controls.Add(this.labelStateX4B);
            this.groupBoxChannelX4B.Controls.Add(this.comboBoxConfigX4B);
            this.groupBoxChannelX4B.Controls.Add(this.labelModeX4B);
            this.groupBoxChannelX4B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX4B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX4B.Name = "groupBoxChannelX4B";
            this.groupBoxChannelX4B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX4B.TabIndex = 1;
            this.groupBoxChannelX4B.TabStop = false;
            this.groupBoxChannelX4B.Text = "Channel B (pin 2)";
            // 
            // labelModeX4B
            // 
            this.labelModeX4B.AutoSize = true;
            this.labelModeX4B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX4B.Name = "labelModeX4B";
            this.labelModeX4B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX4B.TabIndex = 0;
            this.labelModeX4B.Text = "Mode:";
            // 
            // comboBoxConfigX4B
            // 
            this.comboBoxConfigX4B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX4B.FormattingEnabled = true;
            this.comboBoxConfigX4B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX4B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX4B.Name = "comboBoxConfigX4B";
            this.comboBoxConfigX4B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX4B.TabIndex = 1;
            this.comboBoxConfigX4B.Tag = "CONFIG_X4";
            this.comboBoxConfigX4B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX4B
            // 
            this.labelStateX4B.AutoSize = true;
            this.labelStateX4B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX4B.Name = "labelStateX4B";
            this.labelStateX4B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX4B.TabIndex = 2;
            this.labelStateX4B.Text = "State:";
            // 
            // txtStateX4B
            // 
            this.txtStateX4B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX4B.Name = "txtStateX4B";
            this.txtStateX4B.ReadOnly = true;
            this.txtStateX4B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX4B.TabIndex = 3;
            // 
            // tableLayoutButtonsX4
            // 
            this.tableLayoutButtonsX4.ColumnCount = 4;
            this.tableLayoutButtonsX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX4.Controls.Add(this.buttonGetConfigX4, 0, 0);
            this.tableLayoutButtonsX4.Controls.Add(this.buttonGetStateX4, 1, 0);
            this.tableLayoutButtonsX4.Controls.Add(this.buttonSetConfigX4, 2, 0);
            this.tableLayoutButtonsX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX4.Name = "tableLayoutButtonsX4";
            this.tableLayoutButtonsX4.RowCount = 1;
            this.tableLayoutButtonsX4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX4.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX4.TabIndex = 2;
            // 
            // buttonGetConfigX4
            // 
            this.buttonGetConfigX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX4.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX4.Name = "buttonGetConfigX4";
            this.buttonGetConfigX4.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX4.TabIndex = 0;
            this.buttonGetConfigX4.Tag = "GET_CONFIG_X4";
            this.buttonGetConfigX4.Text = "Get configuration";
            this.buttonGetConfigX4.UseVisualStyleBackColor = true;
            this.buttonGetConfigX4.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX4
            // 
            this.buttonGetStateX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX4.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX4.Name = "buttonGetStateX4";
            this.buttonGetStateX4.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX4.TabIndex = 1;
            this.buttonGetStateX4.Tag = "GET_STATE_X4";
            this.buttonGetStateX4.Text = "Get state";
            this.buttonGetStateX4.UseVisualStyleBackColor = true;
            this.buttonGetStateX4.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX4
            // 
            this.buttonSetConfigX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX4.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX4.Name = "buttonSetConfigX4";
            this.buttonSetConfigX4.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX4.TabIndex = 2;
            this.buttonSetConfigX4.Tag = "SET_CONFIG_X4";
            this.buttonSetConfigX4.Text = "Set configuration";
            this.buttonSetConfigX4.UseVisualStyleBackColor = true;
            this.buttonSetConfigX4.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX5
            // 
            this.tabPagePortX5.Controls.Add(this.tableLayoutPortX5);
            this.tabPagePortX5.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX5.Name = "tabPagePortX5";
            this.tabPagePortX5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX5.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX5.TabIndex = 5;
            this.tabPagePortX5.Text = "X5";
            this.tabPagePortX5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX5
            // 
            this.tableLayoutPortX5.ColumnCount = 2;
            this.tableLayoutPortX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX5.Controls.Add(this.groupBoxChannelX5A, 0, 0);
            this.tableLayoutPortX5.Controls.Add(this.groupBoxChannelX5B, 1, 0);
            this.tableLayoutPortX5.Controls.Add(this.tableLayoutButtonsX5, 0, 1);
            this.tableLayoutPortX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX5.Name = "tableLayoutPortX5";
            this.tableLayoutPortX5.RowCount = 3;
            this.tableLayoutPortX5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX5.SetColumnSpan(this.tableLayoutButtonsX5, 2);
            this.tableLayoutPortX5.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX5.TabIndex = 0;
            // 
            // groupBoxChannelX5A
            // 
            this.groupBoxChannelX5A.Controls.Add(this.txtStateX5A);
            this.groupBoxChannelX5A.Controls.Add(this.labelStateX5A);
            this.groupBoxChannelX5A.Controls.Add(this.comboBoxConfigX5A);
            this.groupBoxChannelX5A.Controls.Add(this.labelModeX5A);
            this.groupBoxChannelX5A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX5A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX5A.Name = "groupBoxChannelX5A";
            this.groupBoxChannelX5A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX5A.TabIndex = 0;
            this.groupBoxChannelX5A.TabStop = false;
            this.groupBoxChannelX5A.Text = "Channel A (pin 4)";
            // 
            // labelModeX5A
            // 
            this.labelModeX5A.AutoSize = true;
            this.labelModeX5A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX5A.Name = "labelModeX5A";
            this.labelModeX5A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX5A.TabIndex = 0;
            this.labelModeX5A.Text = "Mode:";
            // 
            // comboBoxConfigX5A
            // 
            this.comboBoxConfigX5A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX5A.FormattingEnabled = true;
            this.comboBoxConfigX5A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX5A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX5A.Name = "comboBoxConfigX5A";
            this.comboBoxConfigX5A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX5A.TabIndex = 1;
            this.comboBoxConfigX5A.Tag = "CONFIG_X5";
            this.comboBoxConfigX5A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX5A
            // 
            this.labelStateX5A.AutoSize = true;
            this.labelStateX5A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX5A.Name = "labelStateX5A";
            this.labelStateX5A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX5A.TabIndex = 2;
            this.labelStateX5A.Text = "State:";
            // 
            // txtStateX5A
            // 
            this.txtStateX5A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX5A.Name = "txtStateX5A";
            this.txtStateX5A.ReadOnly = true;
            this.txtStateX5A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX5A.TabIndex = 3;
            // 
            // groupBoxChannelX5B
            // 
            this.groupBoxChannelX5B.Controls.Add(this.txtStateX5B);
            this.groupBoxChannelX5B.Controls.Add(this.labelStateX5B);
            this.groupBoxChannelX5B.Controls.Add(this.comboBoxConfigX5B);
            this.groupBoxChannelX5B.Controls.Add(this.labelModeX5B);
            this.groupBoxChannelX5B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX5B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX5B.Name = "groupBoxChannelX5B";
            this.groupBoxChannelX5B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX5B.TabIndex = 1;
            this.groupBoxChannelX5B.TabStop = false;
            this.groupBoxChannelX5B.Text = "Channel B (pin 2)";
            // 
            // labelModeX5B
            // 
            this.labelModeX5B.AutoSize = true;
            this.labelModeX5B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX5B.Name = "labelModeX5B";
            this.labelModeX5B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX5B.TabIndex = 0;
            this.labelModeX5B.Text = "Mode:";
            // 
            // comboBoxConfigX5B
            // 
            this.comboBoxConfigX5B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX5B.FormattingEnabled = true;
            this.comboBoxConfigX5B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX5B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX5B.Name = "comboBoxConfigX5B";
            this.comboBoxConfigX5B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX5B.TabIndex = 1;
            this.comboBoxConfigX5B.Tag = "CONFIG_X5";
            this.comboBoxConfigX5B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX5B
            // 
            this.labelStateX5B.AutoSize = true;
            this.labelStateX5B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX5B.Name = "labelStateX5B";
            this.labelStateX5B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX5B.TabIndex = 2;
            this.labelStateX5B.Text = "State:";
            // 
            // txtStateX5B
            // 
            this.txtStateX5B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX5B.Name = "txtStateX5B";
            this.txtStateX5B.ReadOnly = true;
            this.txtStateX5B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX5B.TabIndex = 3;
            // 
            // tableLayoutButtonsX5
            // 
            this.tableLayoutButtonsX5.ColumnCount = 4;
            this.tableLayoutButtonsX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX5.Controls.Add(this.buttonGetConfigX5, 0, 0);
            this.tableLayoutButtonsX5.Controls.Add(this.buttonGetStateX5, 1, 0);
            this.tableLayoutButtonsX5.Controls.Add(this.buttonSetConfigX5, 2, 0);
            this.tableLayoutButtonsX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX5.Name = "tableLayoutButtonsX5";
            this.tableLayoutButtonsX5.RowCount = 1;
            this.tableLayoutButtonsX5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX5.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX5.TabIndex = 2;
            // 
            // buttonGetConfigX5
            // 
            this.buttonGetConfigX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX5.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX5.Name = "buttonGetConfigX5";
            this.buttonGetConfigX5.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX5.TabIndex = 0;
            this.buttonGetConfigX5.Tag = "GET_CONFIG_X5";
            this.buttonGetConfigX5.Text = "Get configuration";
            this.buttonGetConfigX5.UseVisualStyleBackColor = true;
            this.buttonGetConfigX5.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX5
            // 
            this.buttonGetStateX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX5.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX5.Name = "buttonGetStateX5";
            this.buttonGetStateX5.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX5.TabIndex = 1;
            this.buttonGetStateX5.Tag = "GET_STATE_X5";
            this.buttonGetStateX5.Text = "Get state";
            this.buttonGetStateX5.UseVisualStyleBackColor = true;
            this.buttonGetStateX5.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX5
            // 
            this.buttonSetConfigX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX5.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX5.Name = "buttonSetConfigX5";
            this.buttonSetConfigX5.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX5.TabIndex = 2;
            this.buttonSetConfigX5.Tag = "SET_CONFIG_X5";
            this.buttonSetConfigX5.Text = "Set configuration";
            this.buttonSetConfigX5.UseVisualStyleBackColor = true;
            this.buttonSetConfigX5.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX6
            // 
            this.tabPagePortX6.Controls.Add(this.tableLayoutPortX6);
            this.tabPagePortX6.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX6.Name = "tabPagePortX6";
            this.tabPagePortX6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX6.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX6.TabIndex = 6;
            this.tabPagePortX6.Text = "X6";
            this.tabPagePortX6.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX6
            // 
            this.tableLayoutPortX6.ColumnCount = 2;
            this.tableLayoutPortX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX6.Controls.Add(this.groupBoxChannelX6A, 0, 0);
            this.tableLayoutPortX6.Controls.Add(this.groupBoxChannelX6B, 1, 0);
            this.tableLayoutPortX6.Controls.Add(this.tableLayoutButtonsX6, 0, 1);
            this.tableLayoutPortX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX6.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX6.Name = "tableLayoutPortX6";
            this.tableLayoutPortX6.RowCount = 3;
            this.tableLayoutPortX6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX6.SetColumnSpan(this.tableLayoutButtonsX6, 2);
            this.tableLayoutPortX6.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX6.TabIndex = 0;
            // 
            // groupBoxChannelX6A
            // 
            this.groupBoxChannelX6A.Controls.Add(this.txtStateX6A);
            this.groupBoxChannelX6A.Controls.Add(this.labelStateX6A);
            this.groupBoxChannelX6A.Controls.Add(this.comboBoxConfigX6A);
            this.groupBoxChannelX6A.Controls.Add(this.labelModeX6A);
            this.groupBoxChannelX6A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX6A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX6A.Name = "groupBoxChannelX6A";
            this.groupBoxChannelX6A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX6A.TabIndex = 0;
            this.groupBoxChannelX6A.TabStop = false;
            this.groupBoxChannelX6A.Text = "Channel A (pin 4)";
            // 
            // labelModeX6A
            // 
            this.labelModeX6A.AutoSize = true;
            this.labelModeX6A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX6A.Name = "labelModeX6A";
            this.labelModeX6A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX6A.TabIndex = 0;
            this.labelModeX6A.Text = "Mode:";
            // 
            // comboBoxConfigX6A
            // 
            this.comboBoxConfigX6A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX6A.FormattingEnabled = true;
            this.comboBoxConfigX6A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX6A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX6A.Name = "comboBoxConfigX6A";
            this.comboBoxConfigX6A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX6A.TabIndex = 1;
            this.comboBoxConfigX6A.Tag = "CONFIG_X6";
            this.comboBoxConfigX6A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX6A
            // 
            this.labelStateX6A.AutoSize = true;
            this.labelStateX6A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX6A.Name = "labelStateX6A";
            this.labelStateX6A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX6A.TabIndex = 2;
            this.labelStateX6A.Text = "State:";
            // 
            // txtStateX6A
            // 
            this.txtStateX6A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX6A.Name = "txtStateX6A";
            this.txtStateX6A.ReadOnly = true;
            this.txtStateX6A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX6A.TabIndex = 3;
            // 
            // groupBoxChannelX6B
            // 
            this.groupBoxChannelX6B.Controls.Add(this.txtStateX6B);
            this.groupBoxChannelX6B.Controls.Add(this.labelStateX6B);
            this.groupBoxChannelX6B.Controls.Add(this.comboBoxConfigX6B);
            this.groupBoxChannelX6B.Controls.Add(this.labelModeX6B);
            this.groupBoxChannelX6B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX6B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX6B.Name = "groupBoxChannelX6B";
            this.groupBoxChannelX6B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX6B.TabIndex = 1;
            this.groupBoxChannelX6B.TabStop = false;
            this.groupBoxChannelX6B.Text = "Channel B (pin 2)";
            // 
            // labelModeX6B
            // 
            this.labelModeX6B.AutoSize = true;
            this.labelModeX6B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX6B.Name = "labelModeX6B";
            this.labelModeX6B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX6B.TabIndex = 0;
            this.labelModeX6B.Text = "Mode:";
            // 
            // comboBoxConfigX6B
            // 
            this.comboBoxConfigX6B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX6B.FormattingEnabled = true;
            this.comboBoxConfigX6B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX6B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX6B.Name = "comboBoxConfigX6B";
            this.comboBoxConfigX6B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX6B.TabIndex = 1;
            this.comboBoxConfigX6B.Tag = "CONFIG_X6";
            this.comboBoxConfigX6B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX6B
            // 
            this.labelStateX6B.AutoSize = true;
            this.labelStateX6B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX6B.Name = "labelStateX6B";
            this.labelStateX6B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX6B.TabIndex = 2;
            this.labelStateX6B.Text = "State:";
            // 
            // txtStateX6B
            // 
            this.txtStateX6B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX6B.Name = "txtStateX6B";
            this.txtStateX6B.ReadOnly = true;
            this.txtStateX6B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX6B.TabIndex = 3;
            // 
            // tableLayoutButtonsX6
            // 
            this.tableLayoutButtonsX6.ColumnCount = 4;
            this.tableLayoutButtonsX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX6.Controls.Add(this.buttonGetConfigX6, 0, 0);
            this.tableLayoutButtonsX6.Controls.Add(this.buttonGetStateX6, 1, 0);
            this.tableLayoutButtonsX6.Controls.Add(this.buttonSetConfigX6, 2, 0);
            this.tableLayoutButtonsX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX6.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX6.Name = "tableLayoutButtonsX6";
            this.tableLayoutButtonsX6.RowCount = 1;
            this.tableLayoutButtonsX6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX6.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX6.TabIndex = 2;
            // 
            // buttonGetConfigX6
            // 
            this.buttonGetConfigX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX6.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX6.Name = "buttonGetConfigX6";
            this.buttonGetConfigX6.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX6.TabIndex = 0;
            this.buttonGetConfigX6.Tag = "GET_CONFIG_X6";
            this.buttonGetConfigX6.Text = "Get configuration";
            this.buttonGetConfigX6.UseVisualStyleBackColor = true;
            this.buttonGetConfigX6.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX6
            // 
            this.buttonGetStateX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX6.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX6.Name = "buttonGetStateX6";
            this.buttonGetStateX6.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX6.TabIndex = 1;
            this.buttonGetStateX6.Tag = "GET_STATE_X6";
            this.buttonGetStateX6.Text = "Get state";
            this.buttonGetStateX6.UseVisualStyleBackColor = true;
            this.buttonGetStateX6.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX6
            // 
            this.buttonSetConfigX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX6.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX6.Name = "buttonSetConfigX6";
            this.buttonSetConfigX6.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX6.TabIndex = 2;
            this.buttonSetConfigX6.Tag = "SET_CONFIG_X6";
            this.buttonSetConfigX6.Text = "Set configuration";
            this.buttonSetConfigX6.UseVisualStyleBackColor = true;
            this.buttonSetConfigX6.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX7
            // 
            this.tabPagePortX7.Controls.Add(this.tableLayoutPortX7);
            this.tabPagePortX7.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX7.Name = "tabPagePortX7";
            this.tabPagePortX7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX7.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX7.TabIndex = 7;
            this.tabPagePortX7.Text = "X7";
            this.tabPagePortX7.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX7
            // 
            this.tableLayoutPortX7.ColumnCount = 2;
            this.tableLayoutPortX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX7.Controls.Add(this.groupBoxChannelX7A, 0, 0);
            this.tableLayoutPortX7.Controls.Add(this.groupBoxChannelX7B, 1, 0);
            this.tableLayoutPortX7.Controls.Add(this.tableLayoutButtonsX7, 0, 1);
            this.tableLayoutPortX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX7.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX7.Name = "tableLayoutPortX7";
            this.tableLayoutPortX7.RowCount = 3;
            this.tableLayoutPortX7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX7.SetColumnSpan(this.tableLayoutButtonsX7, 2);
            this.tableLayoutPortX7.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX7.TabIndex = 0;
            // 
            // groupBoxChannelX7A
            // 
            this.groupBoxChannelX7A.Controls.Add(this.txtStateX7A);
            this.groupBoxChannelX7A.Controls.Add(this.labelStateX7A);
            this.groupBoxChannelX7A.Controls.Add(this.comboBoxConfigX7A);
            this.groupBoxChannelX7A.Controls.Add(this.labelModeX7A);
            this.groupBoxChannelX7A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX7A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX7A.Name = "groupBoxChannelX7A";
            this.groupBoxChannelX7A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX7A.TabIndex = 0;
            this.groupBoxChannelX7A.TabStop = false;
            this.groupBoxChannelX7A.Text = "Channel A (pin 4)";
            // 
            // labelModeX7A
            // 
            this.labelModeX7A.AutoSize = true;
            this.labelModeX7A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX7A.Name = "labelModeX7A";
            this.labelModeX7A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX7A.TabIndex = 0;
            this.labelModeX7A.Text = "Mode:";
            // 
            // comboBoxConfigX7A
            // 
            this.comboBoxConfigX7A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX7A.FormattingEnabled = true;
            this.comboBoxConfigX7A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX7A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX7A.Name = "comboBoxConfigX7A";
            this.comboBoxConfigX7A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX7A.TabIndex = 1;
            this.comboBoxConfigX7A.Tag = "CONFIG_X7";
            this.comboBoxConfigX7A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX7A
            // 
            this.labelStateX7A.AutoSize = true;
            this.labelStateX7A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX7A.Name = "labelStateX7A";
            this.labelStateX7A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX7A.TabIndex = 2;
            this.labelStateX7A.Text = "State:";
            // 
            // txtStateX7A
            // 
            this.txtStateX7A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX7A.Name = "txtStateX7A";
            this.txtStateX7A.ReadOnly = true;
            this.txtStateX7A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX7A.TabIndex = 3;
            // 
            // groupBoxChannelX7B
            // 
            this.groupBoxChannelX7B.Controls.Add(this.txtStateX7B);
            this.groupBoxChannelX7B.Controls.Add(this.labelStateX7B);
            this.groupBoxChannelX7B.Controls.Add(this.comboBoxConfigX7B);
            this.groupBoxChannelX7B.Controls.Add(this.labelModeX7B);
            this.groupBoxChannelX7B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX7B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX7B.Name = "groupBoxChannelX7B";
            this.groupBoxChannelX7B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX7B.TabIndex = 1;
            this.groupBoxChannelX7B.TabStop = false;
            this.groupBoxChannelX7B.Text = "Channel B (pin 2)";
            // 
            // labelModeX7B
            // 
            this.labelModeX7B.AutoSize = true;
            this.labelModeX7B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX7B.Name = "labelModeX7B";
            this.labelModeX7B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX7B.TabIndex = 0;
            this.labelModeX7B.Text = "Mode:";
            // 
            // comboBoxConfigX7B
            // 
            this.comboBoxConfigX7B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX7B.FormattingEnabled = true;
            this.comboBoxConfigX7B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX7B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX7B.Name = "comboBoxConfigX7B";
            this.comboBoxConfigX7B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX7B.TabIndex = 1;
            this.comboBoxConfigX7B.Tag = "CONFIG_X7";
            this.comboBoxConfigX7B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX7B
            // 
            this.labelStateX7B.AutoSize = true;
            this.labelStateX7B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX7B.Name = "labelStateX7B";
            this.labelStateX7B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX7B.TabIndex = 2;
            this.labelStateX7B.Text = "State:";
            // 
            // txtStateX7B
            // 
            this.txtStateX7B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX7B.Name = "txtStateX7B";
            this.txtStateX7B.ReadOnly = true;
            this.txtStateX7B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX7B.TabIndex = 3;
            // 
            // tableLayoutButtonsX7
            // 
            this.tableLayoutButtonsX7.ColumnCount = 4;
            this.tableLayoutButtonsX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX7.Controls.Add(this.buttonGetConfigX7, 0, 0);
            this.tableLayoutButtonsX7.Controls.Add(this.buttonGetStateX7, 1, 0);
            this.tableLayoutButtonsX7.Controls.Add(this.buttonSetConfigX7, 2, 0);
            this.tableLayoutButtonsX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX7.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX7.Name = "tableLayoutButtonsX7";
            this.tableLayoutButtonsX7.RowCount = 1;
            this.tableLayoutButtonsX7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX7.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX7.TabIndex = 2;
            // 
            // buttonGetConfigX7
            // 
            this.buttonGetConfigX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX7.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX7.Name = "buttonGetConfigX7";
            this.buttonGetConfigX7.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX7.TabIndex = 0;
            this.buttonGetConfigX7.Tag = "GET_CONFIG_X7";
            this.buttonGetConfigX7.Text = "Get configuration";
            this.buttonGetConfigX7.UseVisualStyleBackColor = true;
            this.buttonGetConfigX7.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX7
            // 
            this.buttonGetStateX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX7.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX7.Name = "buttonGetStateX7";
            this.buttonGetStateX7.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX7.TabIndex = 1;
            this.buttonGetStateX7.Tag = "GET_STATE_X7";
            this.buttonGetStateX7.Text = "Get state";
            this.buttonGetStateX7.UseVisualStyleBackColor = true;
            this.buttonGetStateX7.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX7
            // 
            this.buttonSetConfigX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX7.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX7.Name = "buttonSetConfigX7";
            this.buttonSetConfigX7.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX7.TabIndex = 2;
            this.buttonSetConfigX7.Tag = "SET_CONFIG_X7";
            this.buttonSetConfigX7.Text = "Set configuration";
            this.buttonSetConfigX7.UseVisualStyleBackColor = true;
            this.buttonSetConfigX7.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tabPagePortX8
            // 
            this.tabPagePortX8.Controls.Add(this.tableLayoutPortX8);
            this.tabPagePortX8.Location = new System.Drawing.Point(4, 22);
            this.tabPagePortX8.Name = "tabPagePortX8";
            this.tabPagePortX8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePortX8.Size = new System.Drawing.Size(600, 300);
            this.tabPagePortX8.TabIndex = 8;
            this.tabPagePortX8.Text = "X8";
            this.tabPagePortX8.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPortX8
            // 
            this.tableLayoutPortX8.ColumnCount = 2;
            this.tableLayoutPortX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPortX8.Controls.Add(this.groupBoxChannelX8A, 0, 0);
            this.tableLayoutPortX8.Controls.Add(this.groupBoxChannelX8B, 1, 0);
            this.tableLayoutPortX8.Controls.Add(this.tableLayoutButtonsX8, 0, 1);
            this.tableLayoutPortX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPortX8.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPortX8.Name = "tableLayoutPortX8";
            this.tableLayoutPortX8.RowCount = 3;
            this.tableLayoutPortX8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPortX8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPortX8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPortX8.SetColumnSpan(this.tableLayoutButtonsX8, 2);
            this.tableLayoutPortX8.Size = new System.Drawing.Size(902, 258);
            this.tableLayoutPortX8.TabIndex = 0;
            // 
            // groupBoxChannelX8A
            // 
            this.groupBoxChannelX8A.Controls.Add(this.txtStateX8A);
            this.groupBoxChannelX8A.Controls.Add(this.labelStateX8A);
            this.groupBoxChannelX8A.Controls.Add(this.comboBoxConfigX8A);
            this.groupBoxChannelX8A.Controls.Add(this.labelModeX8A);
            this.groupBoxChannelX8A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX8A.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX8A.Name = "groupBoxChannelX8A";
            this.groupBoxChannelX8A.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX8A.TabIndex = 0;
            this.groupBoxChannelX8A.TabStop = false;
            this.groupBoxChannelX8A.Text = "Channel A (pin 4)";
            // 
            // labelModeX8A
            // 
            this.labelModeX8A.AutoSize = true;
            this.labelModeX8A.Location = new System.Drawing.Point(12, 25);
            this.labelModeX8A.Name = "labelModeX8A";
            this.labelModeX8A.Size = new System.Drawing.Size(35, 13);
            this.labelModeX8A.TabIndex = 0;
            this.labelModeX8A.Text = "Mode:";
            // 
            // comboBoxConfigX8A
            // 
            this.comboBoxConfigX8A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX8A.FormattingEnabled = true;
            this.comboBoxConfigX8A.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output",
            "IO-Link",
            "Deactivated"});
            this.comboBoxConfigX8A.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX8A.Name = "comboBoxConfigX8A";
            this.comboBoxConfigX8A.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX8A.TabIndex = 1;
            this.comboBoxConfigX8A.Tag = "CONFIG_X8";
            this.comboBoxConfigX8A.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX8A
            // 
            this.labelStateX8A.AutoSize = true;
            this.labelStateX8A.Location = new System.Drawing.Point(12, 52);
            this.labelStateX8A.Name = "labelStateX8A";
            this.labelStateX8A.Size = new System.Drawing.Size(42, 13);
            this.labelStateX8A.TabIndex = 2;
            this.labelStateX8A.Text = "State:";
            // 
            // txtStateX8A
            // 
            this.txtStateX8A.Location = new System.Drawing.Point(80, 49);
            this.txtStateX8A.Name = "txtStateX8A";
            this.txtStateX8A.ReadOnly = true;
            this.txtStateX8A.Size = new System.Drawing.Size(200, 20);
            this.txtStateX8A.TabIndex = 3;
            // 
            // groupBoxChannelX8B
            // 
            this.groupBoxChannelX8B.Controls.Add(this.txtStateX8B);
            this.groupBoxChannelX8B.Controls.Add(this.labelStateX8B);
            this.groupBoxChannelX8B.Controls.Add(this.comboBoxConfigX8B);
            this.groupBoxChannelX8B.Controls.Add(this.labelModeX8B);
            this.groupBoxChannelX8B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelX8B.Location = new System.Drawing.Point(3, 3);
            this.groupBoxChannelX8B.Name = "groupBoxChannelX8B";
            this.groupBoxChannelX8B.Size = new System.Drawing.Size(445, 84);
            this.groupBoxChannelX8B.TabIndex = 1;
            this.groupBoxChannelX8B.TabStop = false;
            this.groupBoxChannelX8B.Text = "Channel B (pin 2)";
            // 
            // labelModeX8B
            // 
            this.labelModeX8B.AutoSize = true;
            this.labelModeX8B.Location = new System.Drawing.Point(12, 25);
            this.labelModeX8B.Name = "labelModeX8B";
            this.labelModeX8B.Size = new System.Drawing.Size(35, 13);
            this.labelModeX8B.TabIndex = 0;
            this.labelModeX8B.Text = "Mode:";
            // 
            // comboBoxConfigX8B
            // 
            this.comboBoxConfigX8B.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigX8B.FormattingEnabled = true;
            this.comboBoxConfigX8B.Items.AddRange(new object[] {
            "Digital Input",
            "Digital Output"});
            this.comboBoxConfigX8B.Location = new System.Drawing.Point(80, 22);
            this.comboBoxConfigX8B.Name = "comboBoxConfigX8B";
            this.comboBoxConfigX8B.Size = new System.Drawing.Size(200, 21);
            this.comboBoxConfigX8B.TabIndex = 1;
            this.comboBoxConfigX8B.Tag = "CONFIG_X8";
            this.comboBoxConfigX8B.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfig_SelectedIndexChanged);
            // 
            // labelStateX8B
            // 
            this.labelStateX8B.AutoSize = true;
            this.labelStateX8B.Location = new System.Drawing.Point(12, 52);
            this.labelStateX8B.Name = "labelStateX8B";
            this.labelStateX8B.Size = new System.Drawing.Size(42, 13);
            this.labelStateX8B.TabIndex = 2;
            this.labelStateX8B.Text = "State:";
            // 
            // txtStateX8B
            // 
            this.txtStateX8B.Location = new System.Drawing.Point(80, 49);
            this.txtStateX8B.Name = "txtStateX8B";
            this.txtStateX8B.ReadOnly = true;
            this.txtStateX8B.Size = new System.Drawing.Size(200, 20);
            this.txtStateX8B.TabIndex = 3;
            // 
            // tableLayoutButtonsX8
            // 
            this.tableLayoutButtonsX8.ColumnCount = 4;
            this.tableLayoutButtonsX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutButtonsX8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX8.Controls.Add(this.buttonGetConfigX8, 0, 0);
            this.tableLayoutButtonsX8.Controls.Add(this.buttonGetStateX8, 1, 0);
            this.tableLayoutButtonsX8.Controls.Add(this.buttonSetConfigX8, 2, 0);
            this.tableLayoutButtonsX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtonsX8.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutButtonsX8.Name = "tableLayoutButtonsX8";
            this.tableLayoutButtonsX8.RowCount = 1;
            this.tableLayoutButtonsX8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtonsX8.Size = new System.Drawing.Size(896, 34);
            this.tableLayoutButtonsX8.TabIndex = 2;
            // 
            // buttonGetConfigX8
            // 
            this.buttonGetConfigX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetConfigX8.Location = new System.Drawing.Point(3, 3);
            this.buttonGetConfigX8.Name = "buttonGetConfigX8";
            this.buttonGetConfigX8.Size = new System.Drawing.Size(134, 28);
            this.buttonGetConfigX8.TabIndex = 0;
            this.buttonGetConfigX8.Tag = "GET_CONFIG_X8";
            this.buttonGetConfigX8.Text = "Get configuration";
            this.buttonGetConfigX8.UseVisualStyleBackColor = true;
            this.buttonGetConfigX8.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // buttonGetStateX8
            // 
            this.buttonGetStateX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetStateX8.Location = new System.Drawing.Point(3, 3);
            this.buttonGetStateX8.Name = "buttonGetStateX8";
            this.buttonGetStateX8.Size = new System.Drawing.Size(134, 28);
            this.buttonGetStateX8.TabIndex = 1;
            this.buttonGetStateX8.Tag = "GET_STATE_X8";
            this.buttonGetStateX8.Text = "Get state";
            this.buttonGetStateX8.UseVisualStyleBackColor = true;
            this.buttonGetStateX8.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // buttonSetConfigX8
            // 
            this.buttonSetConfigX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetConfigX8.Location = new System.Drawing.Point(3, 3);
            this.buttonSetConfigX8.Name = "buttonSetConfigX8";
            this.buttonSetConfigX8.Size = new System.Drawing.Size(134, 28);
            this.buttonSetConfigX8.TabIndex = 2;
            this.buttonSetConfigX8.Tag = "SET_CONFIG_X8";
            this.buttonSetConfigX8.Text = "Set configuration";
            this.buttonSetConfigX8.UseVisualStyleBackColor = true;
            this.buttonSetConfigX8.Click += new System.EventHandler(this.buttonSetConfig_Click);
            // 
            // tableLayoutIolink
            // 
            this.tableLayoutIolink.ColumnCount = 1;
            this.tableLayoutIolink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutIolink.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutIolink.Controls.Add(this.richTextBoxInformations, 0, 1);
            this.tableLayoutIolink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutIolink.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutIolink.Name = "tableLayoutIolink";
            this.tableLayoutIolink.RowCount = 2;
            this.tableLayoutIolink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutIolink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutIolink.Size = new System.Drawing.Size(916, 363);
            this.tableLayoutIolink.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageDeviceBasicInfo);
            this.tabControl.Controls.Add(this.tabPageParameters);
            this.tabControl.Controls.Add(this.tabPageProcessDataIn);
            this.tabControl.Controls.Add(this.tabPageProcessDataOut);
            this.tabControl.Controls.Add(this.tabPageEvents);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(910, 277);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // richTextBoxInformations
            // 
            this.richTextBoxInformations.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxInformations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxInformations.Location = new System.Drawing.Point(3, 286);
            this.richTextBoxInformations.Name = "richTextBoxInformations";
            this.richTextBoxInformations.ReadOnly = true;
            this.richTextBoxInformations.Size = new System.Drawing.Size(910, 74);
            this.richTextBoxInformations.TabIndex = 1;
            this.richTextBoxInformations.Text = "";
            // 
            // tabPageDeviceBasicInfo
            // 
            this.tabPageDeviceBasicInfo.Controls.Add(this.tableLayoutDeviceBasicInfoTab);
            this.tabPageDeviceBasicInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageDeviceBasicInfo.Name = "tabPageDeviceBasicInfo";
            this.tabPageDeviceBasicInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceBasicInfo.Size = new System.Drawing.Size(600, 300);
            this.tabPageDeviceBasicInfo.TabIndex = 0;
            this.tabPageDeviceBasicInfo.Text = "Device basic info";
            this.tabPageDeviceBasicInfo.UseVisualStyleBackColor = true;
            // 
            // tableLayoutDeviceBasicInfoTab
            // 
            this.tableLayoutDeviceBasicInfoTab.ColumnCount = 2;
            this.tableLayoutDeviceBasicInfoTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutDeviceBasicInfoTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutDeviceBasicInfoTab.Controls.Add(this.tableLayoutBasicInfoAndLogo, 0, 0);
            this.tableLayoutDeviceBasicInfoTab.Controls.Add(this.tableLayoutDeviceVariants, 1, 0);
            this.tableLayoutDeviceBasicInfoTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDeviceBasicInfoTab.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutDeviceBasicInfoTab.Name = "tableLayoutDeviceBasicInfoTab";
            this.tableLayoutDeviceBasicInfoTab.RowCount = 1;
            this.tableLayoutDeviceBasicInfoTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDeviceBasicInfoTab.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutDeviceBasicInfoTab.TabIndex = 0;
            // 
            // tableLayoutBasicInfoAndLogo
            // 
            this.tableLayoutBasicInfoAndLogo.ColumnCount = 1;
            this.tableLayoutBasicInfoAndLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBasicInfoAndLogo.Controls.Add(this.tableLayoutPanelDeviceBasicInfo, 0, 0);
            this.tableLayoutBasicInfoAndLogo.Controls.Add(this.groupBoxVendorLogo, 0, 1);
            this.tableLayoutBasicInfoAndLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBasicInfoAndLogo.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutBasicInfoAndLogo.Name = "tableLayoutBasicInfoAndLogo";
            this.tableLayoutBasicInfoAndLogo.RowCount = 2;
            this.tableLayoutBasicInfoAndLogo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 214F));
            this.tableLayoutBasicInfoAndLogo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBasicInfoAndLogo.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutBasicInfoAndLogo.TabIndex = 0;
            // 
            // tableLayoutPanelDeviceBasicInfo
            // 
            this.tableLayoutPanelDeviceBasicInfo.ColumnCount = 2;
            this.tableLayoutPanelDeviceBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelDeviceBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorId, 0, 0);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorIdStr, 1, 0);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorName, 0, 1);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorNameStr, 1, 1);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorText, 0, 2);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorTextStr, 1, 2);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorUrl, 0, 3);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelVendorUrlStr, 1, 3);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceId, 0, 4);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceIdStr, 1, 4);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceName, 0, 5);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceNameStr, 1, 5);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceFamily, 0, 6);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelDeviceFamilyStr, 1, 6);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelIsduSupported, 0, 7);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelIsduSupportedStr, 1, 7);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelPdInLength, 0, 8);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelPdInLengthStr, 1, 8);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelPdOutLength, 0, 9);
            this.tableLayoutPanelDeviceBasicInfo.Controls.Add(this.labelPdOutLengthStr, 1, 9);
            this.tableLayoutPanelDeviceBasicInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDeviceBasicInfo.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDeviceBasicInfo.Name = "tableLayoutPanelDeviceBasicInfo";
            this.tableLayoutPanelDeviceBasicInfo.RowCount = 11;
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDeviceBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDeviceBasicInfo.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutPanelDeviceBasicInfo.TabIndex = 0;
            // 
            // labelVendorId
            // 
            this.labelVendorId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorId.AutoSize = true;
            this.labelVendorId.Location = new System.Drawing.Point(3, 6);
            this.labelVendorId.Name = "labelVendorId";
            this.labelVendorId.Size = new System.Drawing.Size(70, 13);
            this.labelVendorId.TabIndex = 0;
            this.labelVendorId.Text = "Vendor ID:";
            // 
            // labelVendorIdStr
            // 
            this.labelVendorIdStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorIdStr.AutoSize = true;
            this.labelVendorIdStr.Location = new System.Drawing.Point(3, 6);
            this.labelVendorIdStr.Name = "labelVendorIdStr";
            this.labelVendorIdStr.Size = new System.Drawing.Size(13, 13);
            this.labelVendorIdStr.TabIndex = 1;
            this.labelVendorIdStr.Text = "-";
            // 
            // labelVendorName
            // 
            this.labelVendorName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorName.AutoSize = true;
            this.labelVendorName.Location = new System.Drawing.Point(3, 6);
            this.labelVendorName.Name = "labelVendorName";
            this.labelVendorName.Size = new System.Drawing.Size(84, 13);
            this.labelVendorName.TabIndex = 2;
            this.labelVendorName.Text = "Vendor name:";
            // 
            // labelVendorNameStr
            // 
            this.labelVendorNameStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorNameStr.AutoSize = true;
            this.labelVendorNameStr.Location = new System.Drawing.Point(3, 6);
            this.labelVendorNameStr.Name = "labelVendorNameStr";
            this.labelVendorNameStr.Size = new System.Drawing.Size(13, 13);
            this.labelVendorNameStr.TabIndex = 3;
            this.labelVendorNameStr.Text = "-";
            // 
            // labelVendorText
            // 
            this.labelVendorText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorText.AutoSize = true;
            this.labelVendorText.Location = new System.Drawing.Point(3, 6);
            this.labelVendorText.Name = "labelVendorText";
            this.labelVendorText.Size = new System.Drawing.Size(84, 13);
            this.labelVendorText.TabIndex = 4;
            this.labelVendorText.Text = "Vendor text:";
            // 
            // labelVendorTextStr
            // 
            this.labelVendorTextStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorTextStr.AutoSize = true;
            this.labelVendorTextStr.Location = new System.Drawing.Point(3, 6);
            this.labelVendorTextStr.Name = "labelVendorTextStr";
            this.labelVendorTextStr.Size = new System.Drawing.Size(13, 13);
            this.labelVendorTextStr.TabIndex = 5;
            this.labelVendorTextStr.Text = "-";
            // 
            // labelVendorUrl
            // 
            this.labelVendorUrl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorUrl.AutoSize = true;
            this.labelVendorUrl.Location = new System.Drawing.Point(3, 6);
            this.labelVendorUrl.Name = "labelVendorUrl";
            this.labelVendorUrl.Size = new System.Drawing.Size(77, 13);
            this.labelVendorUrl.TabIndex = 6;
            this.labelVendorUrl.Text = "Vendor URL:";
            // 
            // labelVendorUrlStr
            // 
            this.labelVendorUrlStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVendorUrlStr.AutoSize = true;
            this.labelVendorUrlStr.Location = new System.Drawing.Point(3, 6);
            this.labelVendorUrlStr.Name = "labelVendorUrlStr";
            this.labelVendorUrlStr.Size = new System.Drawing.Size(13, 13);
            this.labelVendorUrlStr.TabIndex = 7;
            this.labelVendorUrlStr.Text = "-";
            // 
            // labelDeviceId
            // 
            this.labelDeviceId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceId.AutoSize = true;
            this.labelDeviceId.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceId.Name = "labelDeviceId";
            this.labelDeviceId.Size = new System.Drawing.Size(70, 13);
            this.labelDeviceId.TabIndex = 8;
            this.labelDeviceId.Text = "Device ID:";
            // 
            // labelDeviceIdStr
            // 
            this.labelDeviceIdStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceIdStr.AutoSize = true;
            this.labelDeviceIdStr.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceIdStr.Name = "labelDeviceIdStr";
            this.labelDeviceIdStr.Size = new System.Drawing.Size(13, 13);
            this.labelDeviceIdStr.TabIndex = 9;
            this.labelDeviceIdStr.Text = "-";
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Size = new System.Drawing.Size(84, 13);
            this.labelDeviceName.TabIndex = 10;
            this.labelDeviceName.Text = "Device name:";
            // 
            // labelDeviceNameStr
            // 
            this.labelDeviceNameStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceNameStr.AutoSize = true;
            this.labelDeviceNameStr.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceNameStr.Name = "labelDeviceNameStr";
            this.labelDeviceNameStr.Size = new System.Drawing.Size(13, 13);
            this.labelDeviceNameStr.TabIndex = 11;
            this.labelDeviceNameStr.Text = "-";
            // 
            // labelDeviceFamily
            // 
            this.labelDeviceFamily.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceFamily.AutoSize = true;
            this.labelDeviceFamily.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceFamily.Name = "labelDeviceFamily";
            this.labelDeviceFamily.Size = new System.Drawing.Size(98, 13);
            this.labelDeviceFamily.TabIndex = 12;
            this.labelDeviceFamily.Text = "Device family:";
            // 
            // labelDeviceFamilyStr
            // 
            this.labelDeviceFamilyStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceFamilyStr.AutoSize = true;
            this.labelDeviceFamilyStr.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceFamilyStr.Name = "labelDeviceFamilyStr";
            this.labelDeviceFamilyStr.Size = new System.Drawing.Size(13, 13);
            this.labelDeviceFamilyStr.TabIndex = 13;
            this.labelDeviceFamilyStr.Text = "-";
            // 
            // labelIsduSupported
            // 
            this.labelIsduSupported.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelIsduSupported.AutoSize = true;
            this.labelIsduSupported.Location = new System.Drawing.Point(3, 6);
            this.labelIsduSupported.Name = "labelIsduSupported";
            this.labelIsduSupported.Size = new System.Drawing.Size(105, 13);
            this.labelIsduSupported.TabIndex = 14;
            this.labelIsduSupported.Text = "ISDU supported:";
            // 
            // labelIsduSupportedStr
            // 
            this.labelIsduSupportedStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelIsduSupportedStr.AutoSize = true;
            this.labelIsduSupportedStr.Location = new System.Drawing.Point(3, 6);
            this.labelIsduSupportedStr.Name = "labelIsduSupportedStr";
            this.labelIsduSupportedStr.Size = new System.Drawing.Size(13, 13);
            this.labelIsduSupportedStr.TabIndex = 15;
            this.labelIsduSupportedStr.Text = "-";
            // 
            // labelPdInLength
            // 
            this.labelPdInLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPdInLength.AutoSize = true;
            this.labelPdInLength.Location = new System.Drawing.Point(3, 6);
            this.labelPdInLength.Name = "labelPdInLength";
            this.labelPdInLength.Size = new System.Drawing.Size(161, 13);
            this.labelPdInLength.TabIndex = 16;
            this.labelPdInLength.Text = "Process data in length:";
            // 
            // labelPdInLengthStr
            // 
            this.labelPdInLengthStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPdInLengthStr.AutoSize = true;
            this.labelPdInLengthStr.Location = new System.Drawing.Point(3, 6);
            this.labelPdInLengthStr.Name = "labelPdInLengthStr";
            this.labelPdInLengthStr.Size = new System.Drawing.Size(13, 13);
            this.labelPdInLengthStr.TabIndex = 17;
            this.labelPdInLengthStr.Text = "-";
            // 
            // labelPdOutLength
            // 
            this.labelPdOutLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPdOutLength.AutoSize = true;
            this.labelPdOutLength.Location = new System.Drawing.Point(3, 6);
            this.labelPdOutLength.Name = "labelPdOutLength";
            this.labelPdOutLength.Size = new System.Drawing.Size(168, 13);
            this.labelPdOutLength.TabIndex = 18;
            this.labelPdOutLength.Text = "Process data out length:";
            // 
            // labelPdOutLengthStr
            // 
            this.labelPdOutLengthStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPdOutLengthStr.AutoSize = true;
            this.labelPdOutLengthStr.Location = new System.Drawing.Point(3, 6);
            this.labelPdOutLengthStr.Name = "labelPdOutLengthStr";
            this.labelPdOutLengthStr.Size = new System.Drawing.Size(13, 13);
            this.labelPdOutLengthStr.TabIndex = 19;
            this.labelPdOutLengthStr.Text = "-";
            // 
            // groupBoxVendorLogo
            // 
            this.groupBoxVendorLogo.Controls.Add(this.pictureBoxVendorLogo);
            this.groupBoxVendorLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxVendorLogo.Location = new System.Drawing.Point(3, 3);
            this.groupBoxVendorLogo.Name = "groupBoxVendorLogo";
            this.groupBoxVendorLogo.Size = new System.Drawing.Size(300, 100);
            this.groupBoxVendorLogo.TabIndex = 1;
            this.groupBoxVendorLogo.TabStop = false;
            this.groupBoxVendorLogo.Text = "Vendor logo";
            // 
            // pictureBoxVendorLogo
            // 
            this.pictureBoxVendorLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxVendorLogo.Location = new System.Drawing.Point(3, 16);
            this.pictureBoxVendorLogo.Name = "pictureBoxVendorLogo";
            this.pictureBoxVendorLogo.Size = new System.Drawing.Size(200, 150);
            this.pictureBoxVendorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxVendorLogo.TabIndex = 0;
            this.pictureBoxVendorLogo.TabStop = false;
            // 
            // tableLayoutDeviceVariants
            // 
            this.tableLayoutDeviceVariants.ColumnCount = 1;
            this.tableLayoutDeviceVariants.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDeviceVariants.Controls.Add(this.groupBoxDeviceVariants, 0, 0);
            this.tableLayoutDeviceVariants.Controls.Add(this.tableLayoutSymbolAndIcon, 0, 1);
            this.tableLayoutDeviceVariants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDeviceVariants.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutDeviceVariants.Name = "tableLayoutDeviceVariants";
            this.tableLayoutDeviceVariants.RowCount = 2;
            this.tableLayoutDeviceVariants.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutDeviceVariants.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutDeviceVariants.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutDeviceVariants.TabIndex = 1;
            // 
            // groupBoxDeviceVariants
            // 
            this.groupBoxDeviceVariants.Controls.Add(this.objectListViewDeviceVariants);
            this.groupBoxDeviceVariants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceVariants.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDeviceVariants.Name = "groupBoxDeviceVariants";
            this.groupBoxDeviceVariants.Size = new System.Drawing.Size(300, 100);
            this.groupBoxDeviceVariants.TabIndex = 0;
            this.groupBoxDeviceVariants.TabStop = false;
            this.groupBoxDeviceVariants.Text = "Device variants";
            // 
            // objectListViewDeviceVariants
            // 
            this.objectListViewDeviceVariants.AllColumns.Add(this.olvColumnDeviceVariantProductId);
            this.objectListViewDeviceVariants.AllColumns.Add(this.olvColumnDeviceVariantName);
            this.objectListViewDeviceVariants.AllColumns.Add(this.olvColumnDeviceVariantDescription);
            this.objectListViewDeviceVariants.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnDeviceVariantProductId,
            this.olvColumnDeviceVariantName,
            this.olvColumnDeviceVariantDescription});
            this.objectListViewDeviceVariants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectListViewDeviceVariants.FullRowSelect = true;
            this.objectListViewDeviceVariants.HideSelection = false;
            this.objectListViewDeviceVariants.Location = new System.Drawing.Point(3, 39);
            this.objectListViewDeviceVariants.MultiSelect = false;
            this.objectListViewDeviceVariants.Name = "objectListViewDeviceVariants";
            this.objectListViewDeviceVariants.Size = new System.Drawing.Size(600, 250);
            this.objectListViewDeviceVariants.TabIndex = 0;
            this.objectListViewDeviceVariants.UseCompatibleStateImageBehavior = false;
            this.objectListViewDeviceVariants.View = System.Windows.Forms.View.Details;
            this.objectListViewDeviceVariants.SelectedIndexChanged += new System.EventHandler(this.objectListViewDeviceVariants_SelectedIndexChanged);
            // 
            // olvColumnDeviceVariantProductId
            // 
            this.olvColumnDeviceVariantProductId.AspectName = "ProductId";
            this.olvColumnDeviceVariantProductId.IsEditable = false;
            this.olvColumnDeviceVariantProductId.Text = "Product ID";
            this.olvColumnDeviceVariantProductId.Width = 120;
            // 
            // olvColumnDeviceVariantName
            // 
            this.olvColumnDeviceVariantName.IsEditable = false;
            this.olvColumnDeviceVariantName.Text = "Name";
            this.olvColumnDeviceVariantName.Width = 150;
            // 
            // olvColumnDeviceVariantDescription
            // 
            this.olvColumnDeviceVariantDescription.IsEditable = false;
            this.olvColumnDeviceVariantDescription.Text = "Description";
            this.olvColumnDeviceVariantDescription.Width = 250;
            // 
            // tableLayoutSymbolAndIcon
            // 
            this.tableLayoutSymbolAndIcon.ColumnCount = 2;
            this.tableLayoutSymbolAndIcon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutSymbolAndIcon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutSymbolAndIcon.Controls.Add(this.groupBoxDeviceSymbol, 0, 0);
            this.tableLayoutSymbolAndIcon.Controls.Add(this.groupBoxDeviceIcon, 1, 0);
            this.tableLayoutSymbolAndIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutSymbolAndIcon.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutSymbolAndIcon.Name = "tableLayoutSymbolAndIcon";
            this.tableLayoutSymbolAndIcon.RowCount = 1;
            this.tableLayoutSymbolAndIcon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutSymbolAndIcon.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutSymbolAndIcon.TabIndex = 1;
            // 
            // groupBoxDeviceSymbol
            // 
            this.groupBoxDeviceSymbol.Controls.Add(this.pictureBoxDeviceVariantSymbol);
            this.groupBoxDeviceSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceSymbol.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDeviceSymbol.Name = "groupBoxDeviceSymbol";
            this.groupBoxDeviceSymbol.Size = new System.Drawing.Size(300, 100);
            this.groupBoxDeviceSymbol.TabIndex = 0;
            this.groupBoxDeviceSymbol.TabStop = false;
            this.groupBoxDeviceSymbol.Text = "Device symbol";
            // 
            // pictureBoxDeviceVariantSymbol
            // 
            this.pictureBoxDeviceVariantSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDeviceVariantSymbol.Location = new System.Drawing.Point(3, 16);
            this.pictureBoxDeviceVariantSymbol.Name = "pictureBoxDeviceVariantSymbol";
            this.pictureBoxDeviceVariantSymbol.Size = new System.Drawing.Size(200, 150);
            this.pictureBoxDeviceVariantSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDeviceVariantSymbol.TabIndex = 0;
            this.pictureBoxDeviceVariantSymbol.TabStop = false;
            // 
            // groupBoxDeviceIcon
            // 
            this.groupBoxDeviceIcon.Controls.Add(this.pictureBoxDeviceVariantIcon);
            this.groupBoxDeviceIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceIcon.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDeviceIcon.Name = "groupBoxDeviceIcon";
            this.groupBoxDeviceIcon.Size = new System.Drawing.Size(300, 100);
            this.groupBoxDeviceIcon.TabIndex = 1;
            this.groupBoxDeviceIcon.TabStop = false;
            this.groupBoxDeviceIcon.Text = "Device icon";
            // 
            // pictureBoxDeviceVariantIcon
            // 
            this.pictureBoxDeviceVariantIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDeviceVariantIcon.Location = new System.Drawing.Point(3, 16);
            this.pictureBoxDeviceVariantIcon.Name = "pictureBoxDeviceVariantIcon";
            this.pictureBoxDeviceVariantIcon.Size = new System.Drawing.Size(200, 150);
            this.pictureBoxDeviceVariantIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDeviceVariantIcon.TabIndex = 0;
            this.pictureBoxDeviceVariantIcon.TabStop = false;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.groupBoxParameter);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 22);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParameters.Size = new System.Drawing.Size(600, 300);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // groupBoxParameter
            // 
            this.groupBoxParameter.Controls.Add(this.tableLayoutParameters);
            this.groupBoxParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxParameter.Location = new System.Drawing.Point(3, 3);
            this.groupBoxParameter.Name = "groupBoxParameter";
            this.groupBoxParameter.Size = new System.Drawing.Size(300, 100);
            this.groupBoxParameter.TabIndex = 0;
            this.groupBoxParameter.TabStop = false;
            this.groupBoxParameter.Text = "Parameters";
            // 
            // tableLayoutParameters
            // 
            this.tableLayoutParameters.ColumnCount = 1;
            this.tableLayoutParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParameters.Controls.Add(this.tableLayoutParameterButtons, 0, 0);
            this.tableLayoutParameters.Controls.Add(this.treeListViewParameters, 0, 1);
            this.tableLayoutParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutParameters.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutParameters.Name = "tableLayoutParameters";
            this.tableLayoutParameters.RowCount = 2;
            this.tableLayoutParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParameters.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutParameters.TabIndex = 0;
            // 
            // tableLayoutParameterButtons
            // 
            this.tableLayoutParameterButtons.ColumnCount = 6;
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutParameterButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParameterButtons.Controls.Add(this.buttonReadParameter, 0, 0);
            this.tableLayoutParameterButtons.Controls.Add(this.buttonReadParameterAll, 1, 0);
            this.tableLayoutParameterButtons.Controls.Add(this.buttonWriteParameter, 2, 0);
            this.tableLayoutParameterButtons.Controls.Add(this.buttonFilterCondition, 3, 0);
            this.tableLayoutParameterButtons.Controls.Add(this.buttonRemoveFilter, 4, 0);
            this.tableLayoutParameterButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutParameterButtons.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutParameterButtons.Name = "tableLayoutParameterButtons";
            this.tableLayoutParameterButtons.RowCount = 1;
            this.tableLayoutParameterButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParameterButtons.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutParameterButtons.TabIndex = 0;
            // 
            // buttonReadParameter
            // 
            this.buttonReadParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReadParameter.Location = new System.Drawing.Point(3, 3);
            this.buttonReadParameter.Name = "buttonReadParameter";
            this.buttonReadParameter.Size = new System.Drawing.Size(124, 27);
            this.buttonReadParameter.TabIndex = 0;
            this.buttonReadParameter.Text = "Read parameter";
            this.buttonReadParameter.UseVisualStyleBackColor = true;
            this.buttonReadParameter.Click += new System.EventHandler(this.buttonReadParameter_Click);
            // 
            // buttonReadParameterAll
            // 
            this.buttonReadParameterAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReadParameterAll.Location = new System.Drawing.Point(3, 3);
            this.buttonReadParameterAll.Name = "buttonReadParameterAll";
            this.buttonReadParameterAll.Size = new System.Drawing.Size(124, 27);
            this.buttonReadParameterAll.TabIndex = 1;
            this.buttonReadParameterAll.Text = "Read all parameters";
            this.buttonReadParameterAll.UseVisualStyleBackColor = true;
            this.buttonReadParameterAll.Click += new System.EventHandler(this.buttonReadParameterAll_Click);
            // 
            // buttonWriteParameter
            // 
            this.buttonWriteParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWriteParameter.Location = new System.Drawing.Point(3, 3);
            this.buttonWriteParameter.Name = "buttonWriteParameter";
            this.buttonWriteParameter.Size = new System.Drawing.Size(124, 27);
            this.buttonWriteParameter.TabIndex = 2;
            this.buttonWriteParameter.Text = "Write parameter";
            this.buttonWriteParameter.UseVisualStyleBackColor = true;
            this.buttonWriteParameter.Click += new System.EventHandler(this.buttonWriteParameter_Click);
            // 
            // buttonFilterCondition
            // 
            this.buttonFilterCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFilterCondition.Location = new System.Drawing.Point(3, 3);
            this.buttonFilterCondition.Name = "buttonFilterCondition";
            this.buttonFilterCondition.Size = new System.Drawing.Size(124, 27);
            this.buttonFilterCondition.TabIndex = 3;
            this.buttonFilterCondition.Text = "Apply filter";
            this.buttonFilterCondition.UseVisualStyleBackColor = true;
            this.buttonFilterCondition.Click += new System.EventHandler(this.buttonFilterCondition_Click);
            // 
            // buttonRemoveFilter
            // 
            this.buttonRemoveFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRemoveFilter.Location = new System.Drawing.Point(3, 3);
            this.buttonRemoveFilter.Name = "buttonRemoveFilter";
            this.buttonRemoveFilter.Size = new System.Drawing.Size(124, 27);
            this.buttonRemoveFilter.TabIndex = 4;
            this.buttonRemoveFilter.Text = "Remove filter";
            this.buttonRemoveFilter.UseVisualStyleBackColor = true;
            this.buttonRemoveFilter.Click += new System.EventHandler(this.buttonRemoveFilter_Click);
            // 
            // treeListViewParameters
            // 
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterName);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterIndex);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterSubindex);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterType);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterRights);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterValue);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterFormattedValue);
            this.treeListViewParameters.AllColumns.Add(this.olvColumnParameterUnit);
            this.treeListViewParameters.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeListViewParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnParameterName,
            this.olvColumnParameterIndex,
            this.olvColumnParameterSubindex,
            this.olvColumnParameterType,
            this.olvColumnParameterRights,
            this.olvColumnParameterValue,
            this.olvColumnParameterFormattedValue,
            this.olvColumnParameterUnit});
            this.treeListViewParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewParameters.FullRowSelect = true;
            this.treeListViewParameters.HideSelection = false;
            this.treeListViewParameters.Location = new System.Drawing.Point(3, 39);
            this.treeListViewParameters.MultiSelect = false;
            this.treeListViewParameters.Name = "treeListViewParameters";
            this.treeListViewParameters.Size = new System.Drawing.Size(600, 250);
            this.treeListViewParameters.TabIndex = 1;
            this.treeListViewParameters.UseCompatibleStateImageBehavior = false;
            this.treeListViewParameters.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnParameterName
            // 
            this.olvColumnParameterName.IsEditable = false;
            this.olvColumnParameterName.Text = "Name";
            this.olvColumnParameterName.Width = 220;
            // 
            // olvColumnParameterIndex
            // 
            this.olvColumnParameterIndex.IsEditable = false;
            this.olvColumnParameterIndex.Text = "Index";
            this.olvColumnParameterIndex.Width = 50;
            // 
            // olvColumnParameterSubindex
            // 
            this.olvColumnParameterSubindex.IsEditable = false;
            this.olvColumnParameterSubindex.Text = "Subindex";
            this.olvColumnParameterSubindex.Width = 60;
            // 
            // olvColumnParameterType
            // 
            this.olvColumnParameterType.IsEditable = false;
            this.olvColumnParameterType.Text = "Type";
            this.olvColumnParameterType.Width = 120;
            // 
            // olvColumnParameterRights
            // 
            this.olvColumnParameterRights.IsEditable = false;
            this.olvColumnParameterRights.Text = "Access";
            this.olvColumnParameterRights.Width = 60;
            // 
            // olvColumnParameterValue
            // 
            this.olvColumnParameterValue.Text = "Value";
            this.olvColumnParameterValue.Width = 120;
            // 
            // olvColumnParameterFormattedValue
            // 
            this.olvColumnParameterFormattedValue.Text = "Formatted Value";
            this.olvColumnParameterFormattedValue.Width = 140;
            // 
            // olvColumnParameterUnit
            // 
            this.olvColumnParameterUnit.IsEditable = false;
            this.olvColumnParameterUnit.Text = "Unit";
            this.olvColumnParameterUnit.Width = 60;
            // 
            // tabPageProcessDataIn
            // 
            this.tabPageProcessDataIn.Controls.Add(this.groupBoxPDIn);
            this.tabPageProcessDataIn.Location = new System.Drawing.Point(4, 22);
            this.tabPageProcessDataIn.Name = "tabPageProcessDataIn";
            this.tabPageProcessDataIn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProcessDataIn.Size = new System.Drawing.Size(600, 300);
            this.tabPageProcessDataIn.TabIndex = 2;
            this.tabPageProcessDataIn.Text = "Process data in";
            this.tabPageProcessDataIn.UseVisualStyleBackColor = true;
            // 
            // groupBoxPDIn
            // 
            this.groupBoxPDIn.Controls.Add(this.tableLayoutProcessDataIn);
            this.groupBoxPDIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPDIn.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPDIn.Name = "groupBoxPDIn";
            this.groupBoxPDIn.Size = new System.Drawing.Size(300, 100);
            this.groupBoxPDIn.TabIndex = 0;
            this.groupBoxPDIn.TabStop = false;
            this.groupBoxPDIn.Text = "Process data input";
            // 
            // tableLayoutProcessDataIn
            // 
            this.tableLayoutProcessDataIn.ColumnCount = 1;
            this.tableLayoutProcessDataIn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataIn.Controls.Add(this.tableLayoutProcessDataInButtons, 0, 0);
            this.tableLayoutProcessDataIn.Controls.Add(this.treeListViewProcessData, 0, 1);
            this.tableLayoutProcessDataIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProcessDataIn.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutProcessDataIn.Name = "tableLayoutProcessDataIn";
            this.tableLayoutProcessDataIn.RowCount = 2;
            this.tableLayoutProcessDataIn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutProcessDataIn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataIn.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutProcessDataIn.TabIndex = 0;
            // 
            // tableLayoutProcessDataInButtons
            // 
            this.tableLayoutProcessDataInButtons.ColumnCount = 4;
            this.tableLayoutProcessDataInButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutProcessDataInButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutProcessDataInButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutProcessDataInButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataInButtons.Controls.Add(this.buttonAddPdInFIlter, 0, 0);
            this.tableLayoutProcessDataInButtons.Controls.Add(this.buttonRemovePdInFilter, 1, 0);
            this.tableLayoutProcessDataInButtons.Controls.Add(this.buttonRefreshPdIn, 2, 0);
            this.tableLayoutProcessDataInButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProcessDataInButtons.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutProcessDataInButtons.Name = "tableLayoutProcessDataInButtons";
            this.tableLayoutProcessDataInButtons.RowCount = 1;
            this.tableLayoutProcessDataInButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataInButtons.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutProcessDataInButtons.TabIndex = 0;
            // 
            // buttonAddPdInFIlter
            // 
            this.buttonAddPdInFIlter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddPdInFIlter.Location = new System.Drawing.Point(3, 3);
            this.buttonAddPdInFIlter.Name = "buttonAddPdInFIlter";
            this.buttonAddPdInFIlter.Size = new System.Drawing.Size(124, 27);
            this.buttonAddPdInFIlter.TabIndex = 0;
            this.buttonAddPdInFIlter.Text = "Apply filter";
            this.buttonAddPdInFIlter.UseVisualStyleBackColor = true;
            this.buttonAddPdInFIlter.Click += new System.EventHandler(this.buttonProcessDataInFilter_Click);
            // 
            // buttonRemovePdInFilter
            // 
            this.buttonRemovePdInFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRemovePdInFilter.Location = new System.Drawing.Point(3, 3);
            this.buttonRemovePdInFilter.Name = "buttonRemovePdInFilter";
            this.buttonRemovePdInFilter.Size = new System.Drawing.Size(124, 27);
            this.buttonRemovePdInFilter.TabIndex = 1;
            this.buttonRemovePdInFilter.Text = "Remove filter";
            this.buttonRemovePdInFilter.UseVisualStyleBackColor = true;
            this.buttonRemovePdInFilter.Click += new System.EventHandler(this.buttonRemovePdInFilter_Click);
            // 
            // buttonRefreshPdIn
            // 
            this.buttonRefreshPdIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRefreshPdIn.Location = new System.Drawing.Point(3, 3);
            this.buttonRefreshPdIn.Name = "buttonRefreshPdIn";
            this.buttonRefreshPdIn.Size = new System.Drawing.Size(124, 27);
            this.buttonRefreshPdIn.TabIndex = 2;
            this.buttonRefreshPdIn.Text = "Refresh";
            this.buttonRefreshPdIn.UseVisualStyleBackColor = true;
            this.buttonRefreshPdIn.Click += new System.EventHandler(this.buttonRefreshPdIn_Click);
            // 
            // treeListViewProcessData
            // 
            this.treeListViewProcessData.AllColumns.Add(this.olvColumnProcessDataName);
            this.treeListViewProcessData.AllColumns.Add(this.olvColumnProcessDataValue);
            this.treeListViewProcessData.AllColumns.Add(this.olvColumnProcessDataFormattedValue);
            this.treeListViewProcessData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnProcessDataName,
            this.olvColumnProcessDataValue,
            this.olvColumnProcessDataFormattedValue});
            this.treeListViewProcessData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewProcessData.FullRowSelect = true;
            this.treeListViewProcessData.HideSelection = false;
            this.treeListViewProcessData.Location = new System.Drawing.Point(3, 39);
            this.treeListViewProcessData.MultiSelect = false;
            this.treeListViewProcessData.Name = "treeListViewProcessData";
            this.treeListViewProcessData.Size = new System.Drawing.Size(600, 250);
            this.treeListViewProcessData.TabIndex = 1;
            this.treeListViewProcessData.UseCompatibleStateImageBehavior = false;
            this.treeListViewProcessData.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnProcessDataName
            // 
            this.olvColumnProcessDataName.IsEditable = false;
            this.olvColumnProcessDataName.Text = "Name";
            this.olvColumnProcessDataName.Width = 250;
            // 
            // olvColumnProcessDataValue
            // 
            this.olvColumnProcessDataValue.IsEditable = false;
            this.olvColumnProcessDataValue.Text = "Value";
            this.olvColumnProcessDataValue.Width = 150;
            // 
            // olvColumnProcessDataFormattedValue
            // 
            this.olvColumnProcessDataFormattedValue.IsEditable = false;
            this.olvColumnProcessDataFormattedValue.Text = "Formatted Value";
            this.olvColumnProcessDataFormattedValue.Width = 150;
            // 
            // tabPageProcessDataOut
            // 
            this.tabPageProcessDataOut.Controls.Add(this.groupBoxPDOut);
            this.tabPageProcessDataOut.Location = new System.Drawing.Point(4, 22);
            this.tabPageProcessDataOut.Name = "tabPageProcessDataOut";
            this.tabPageProcessDataOut.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProcessDataOut.Size = new System.Drawing.Size(600, 300);
            this.tabPageProcessDataOut.TabIndex = 3;
            this.tabPageProcessDataOut.Text = "Process data out";
            this.tabPageProcessDataOut.UseVisualStyleBackColor = true;
            // 
            // groupBoxPDOut
            // 
            this.groupBoxPDOut.Controls.Add(this.tableLayoutProcessDataOut);
            this.groupBoxPDOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPDOut.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPDOut.Name = "groupBoxPDOut";
            this.groupBoxPDOut.Size = new System.Drawing.Size(300, 100);
            this.groupBoxPDOut.TabIndex = 0;
            this.groupBoxPDOut.TabStop = false;
            this.groupBoxPDOut.Text = "Process data output";
            // 
            // tableLayoutProcessDataOut
            // 
            this.tableLayoutProcessDataOut.ColumnCount = 1;
            this.tableLayoutProcessDataOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataOut.Controls.Add(this.tableLayoutProcessDataOutToolbar, 0, 0);
            this.tableLayoutProcessDataOut.Controls.Add(this.treeListViewProcessDataOut, 0, 1);
            this.tableLayoutProcessDataOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProcessDataOut.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutProcessDataOut.Name = "tableLayoutProcessDataOut";
            this.tableLayoutProcessDataOut.RowCount = 2;
            this.tableLayoutProcessDataOut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutProcessDataOut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataOut.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutProcessDataOut.TabIndex = 0;
            // 
            // tableLayoutProcessDataOutToolbar
            // 
            this.tableLayoutProcessDataOutToolbar.ColumnCount = 2;
            this.tableLayoutProcessDataOutToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.tableLayoutProcessDataOutToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataOutToolbar.Controls.Add(this.tableLayoutProcessDataOutButtons, 0, 0);
            this.tableLayoutProcessDataOutToolbar.Controls.Add(this.panelGetPdOut, 1, 0);
            this.tableLayoutProcessDataOutToolbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProcessDataOutToolbar.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutProcessDataOutToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutProcessDataOutToolbar.Name = "tableLayoutProcessDataOutToolbar";
            this.tableLayoutProcessDataOutToolbar.RowCount = 1;
            this.tableLayoutProcessDataOutToolbar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataOutToolbar.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutProcessDataOutToolbar.TabIndex = 0;
            // 
            // tableLayoutProcessDataOutButtons
            // 
            this.tableLayoutProcessDataOutButtons.ColumnCount = 2;
            this.tableLayoutProcessDataOutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutProcessDataOutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutProcessDataOutButtons.Controls.Add(this.buttonPdOutAddFilter, 0, 0);
            this.tableLayoutProcessDataOutButtons.Controls.Add(this.buttonPdOutRemoveFilter, 1, 0);
            this.tableLayoutProcessDataOutButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProcessDataOutButtons.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutProcessDataOutButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutProcessDataOutButtons.Name = "tableLayoutProcessDataOutButtons";
            this.tableLayoutProcessDataOutButtons.RowCount = 1;
            this.tableLayoutProcessDataOutButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutProcessDataOutButtons.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutProcessDataOutButtons.TabIndex = 0;
            // 
            // buttonPdOutAddFilter
            // 
            this.buttonPdOutAddFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPdOutAddFilter.Location = new System.Drawing.Point(3, 3);
            this.buttonPdOutAddFilter.Name = "buttonPdOutAddFilter";
            this.buttonPdOutAddFilter.Size = new System.Drawing.Size(124, 27);
            this.buttonPdOutAddFilter.TabIndex = 0;
            this.buttonPdOutAddFilter.Text = "Apply filter";
            this.buttonPdOutAddFilter.UseVisualStyleBackColor = true;
            this.buttonPdOutAddFilter.Click += new System.EventHandler(this.buttonPdOutAddFilter_Click);
            // 
            // buttonPdOutRemoveFilter
            // 
            this.buttonPdOutRemoveFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPdOutRemoveFilter.Location = new System.Drawing.Point(3, 3);
            this.buttonPdOutRemoveFilter.Name = "buttonPdOutRemoveFilter";
            this.buttonPdOutRemoveFilter.Size = new System.Drawing.Size(124, 27);
            this.buttonPdOutRemoveFilter.TabIndex = 1;
            this.buttonPdOutRemoveFilter.Text = "Remove filter";
            this.buttonPdOutRemoveFilter.UseVisualStyleBackColor = true;
            this.buttonPdOutRemoveFilter.Click += new System.EventHandler(this.buttonPdOutRemoveFilter_Click);
            // 
            // panelGetPdOut
            // 
            this.panelGetPdOut.Controls.Add(this.tableLayoutGetPdOut);
            this.panelGetPdOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGetPdOut.Location = new System.Drawing.Point(270, 0);
            this.panelGetPdOut.Margin = new System.Windows.Forms.Padding(0);
            this.panelGetPdOut.Name = "panelGetPdOut";
            this.panelGetPdOut.Size = new System.Drawing.Size(600, 30);
            this.panelGetPdOut.TabIndex = 1;
            // 
            // tableLayoutGetPdOut
            // 
            this.tableLayoutGetPdOut.ColumnCount = 2;
            this.tableLayoutGetPdOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutGetPdOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutGetPdOut.Controls.Add(this.buttonGetPdOut, 0, 0);
            this.tableLayoutGetPdOut.Controls.Add(this.textBoxGetPdOut, 1, 0);
            this.tableLayoutGetPdOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutGetPdOut.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutGetPdOut.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutGetPdOut.Name = "tableLayoutGetPdOut";
            this.tableLayoutGetPdOut.RowCount = 1;
            this.tableLayoutGetPdOut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutGetPdOut.Size = new System.Drawing.Size(600, 36);
            this.tableLayoutGetPdOut.TabIndex = 0;
            // 
            // buttonGetPdOut
            // 
            this.buttonGetPdOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGetPdOut.Location = new System.Drawing.Point(3, 3);
            this.buttonGetPdOut.Name = "buttonGetPdOut";
            this.buttonGetPdOut.Size = new System.Drawing.Size(124, 27);
            this.buttonGetPdOut.TabIndex = 0;
            this.buttonGetPdOut.Text = "Get PD out";
            this.buttonGetPdOut.UseVisualStyleBackColor = true;
            this.buttonGetPdOut.Click += new System.EventHandler(this.buttonGetPdOut_Click);
            // 
            // textBoxGetPdOut
            // 
            this.textBoxGetPdOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxGetPdOut.Location = new System.Drawing.Point(133, 3);
            this.textBoxGetPdOut.Name = "textBoxGetPdOut";
            this.textBoxGetPdOut.ReadOnly = true;
            this.textBoxGetPdOut.Size = new System.Drawing.Size(464, 20);
            this.textBoxGetPdOut.TabIndex = 1;
            // 
            // treeListViewProcessDataOut
            // 
            this.treeListViewProcessDataOut.AllColumns.Add(this.olvColumnProcessDataOutName);
            this.treeListViewProcessDataOut.AllColumns.Add(this.olvColumnProcessDataOutValue);
            this.treeListViewProcessDataOut.AllColumns.Add(this.olvColumnProcessDataOutFormattedValue);
            this.treeListViewProcessDataOut.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeListViewProcessDataOut.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnProcessDataOutName,
            this.olvColumnProcessDataOutValue,
            this.olvColumnProcessDataOutFormattedValue});
            this.treeListViewProcessDataOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewProcessDataOut.FullRowSelect = true;
            this.treeListViewProcessDataOut.HideSelection = false;
            this.treeListViewProcessDataOut.Location = new System.Drawing.Point(3, 39);
            this.treeListViewProcessDataOut.MultiSelect = false;
            this.treeListViewProcessDataOut.Name = "treeListViewProcessDataOut";
            this.treeListViewProcessDataOut.Size = new System.Drawing.Size(600, 250);
            this.treeListViewProcessDataOut.TabIndex = 1;
            this.treeListViewProcessDataOut.UseCompatibleStateImageBehavior = false;
            this.treeListViewProcessDataOut.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnProcessDataOutName
            // 
            this.olvColumnProcessDataOutName.IsEditable = false;
            this.olvColumnProcessDataOutName.Text = "Name";
            this.olvColumnProcessDataOutName.Width = 250;
            // 
            // olvColumnProcessDataOutValue
            // 
            this.olvColumnProcessDataOutValue.Text = "Value";
            this.olvColumnProcessDataOutValue.Width = 150;
            // 
            // olvColumnProcessDataOutFormattedValue
            // 
            this.olvColumnProcessDataOutFormattedValue.Text = "Formatted Value";
            this.olvColumnProcessDataOutFormattedValue.Width = 150;
            // 
            // tabPageEvents
            // 
            this.tabPageEvents.Controls.Add(this.groupBoxEvents);
            this.tabPageEvents.Location = new System.Drawing.Point(4, 22);
            this.tabPageEvents.Name = "tabPageEvents";
            this.tabPageEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEvents.Size = new System.Drawing.Size(600, 300);
            this.tabPageEvents.TabIndex = 4;
            this.tabPageEvents.Text = "Events";
            this.tabPageEvents.UseVisualStyleBackColor = true;
            // 
            // groupBoxEvents
            // 
            this.groupBoxEvents.Controls.Add(this.tableLayoutEvents);
            this.groupBoxEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEvents.Location = new System.Drawing.Point(3, 3);
            this.groupBoxEvents.Name = "groupBoxEvents";
            this.groupBoxEvents.Size = new System.Drawing.Size(300, 100);
            this.groupBoxEvents.TabIndex = 0;
            this.groupBoxEvents.TabStop = false;
            this.groupBoxEvents.Text = "Events";
            // 
            // tableLayoutEvents
            // 
            this.tableLayoutEvents.ColumnCount = 1;
            this.tableLayoutEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutEvents.Controls.Add(this.tableLayoutEventButtons, 0, 0);
            this.tableLayoutEvents.Controls.Add(this.objectListViewEvents, 0, 1);
            this.tableLayoutEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutEvents.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutEvents.Name = "tableLayoutEvents";
            this.tableLayoutEvents.RowCount = 2;
            this.tableLayoutEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutEvents.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutEvents.TabIndex = 0;
            // 
            // tableLayoutEventButtons
            // 
            this.tableLayoutEventButtons.ColumnCount = 3;
            this.tableLayoutEventButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutEventButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutEventButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutEventButtons.Controls.Add(this.generateEventButton, 0, 0);
            this.tableLayoutEventButtons.Controls.Add(this.clearEventsButton, 1, 0);
            this.tableLayoutEventButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutEventButtons.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutEventButtons.Name = "tableLayoutEventButtons";
            this.tableLayoutEventButtons.RowCount = 1;
            this.tableLayoutEventButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutEventButtons.Size = new System.Drawing.Size(400, 200);
            this.tableLayoutEventButtons.TabIndex = 0;
            // 
            // generateEventButton
            // 
            this.generateEventButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generateEventButton.Location = new System.Drawing.Point(3, 3);
            this.generateEventButton.Name = "generateEventButton";
            this.generateEventButton.Size = new System.Drawing.Size(124, 27);
            this.generateEventButton.TabIndex = 0;
            this.generateEventButton.Text = "Generate event";
            this.generateEventButton.UseVisualStyleBackColor = true;
            this.generateEventButton.Click += new System.EventHandler(this.generateEventButton_Click);
            // 
            // clearEventsButton
            // 
            this.clearEventsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearEventsButton.Location = new System.Drawing.Point(3, 3);
            this.clearEventsButton.Name = "clearEventsButton";
            this.clearEventsButton.Size = new System.Drawing.Size(124, 27);
            this.clearEventsButton.TabIndex = 1;
            this.clearEventsButton.Text = "Clear events";
            this.clearEventsButton.UseVisualStyleBackColor = true;
            this.clearEventsButton.Click += new System.EventHandler(this.clearEventsButton_Click);
            // 
            // objectListViewEvents
            // 
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventTime);
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventCode);
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventMode);
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventType);
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventOrigin);
            this.objectListViewEvents.AllColumns.Add(this.olvColumnEventName);
            this.objectListViewEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnEventTime,
            this.olvColumnEventCode,
            this.olvColumnEventMode,
            this.olvColumnEventType,
            this.olvColumnEventOrigin,
            this.olvColumnEventName});
            this.objectListViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectListViewEvents.FullRowSelect = true;
            this.objectListViewEvents.HideSelection = false;
            this.objectListViewEvents.Location = new System.Drawing.Point(3, 39);
            this.objectListViewEvents.MultiSelect = false;
            this.objectListViewEvents.Name = "objectListViewEvents";
            this.objectListViewEvents.Size = new System.Drawing.Size(600, 250);
            this.objectListViewEvents.TabIndex = 1;
            this.objectListViewEvents.UseCompatibleStateImageBehavior = false;
            this.objectListViewEvents.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnEventTime
            // 
            this.olvColumnEventTime.AspectName = "Time";
            this.olvColumnEventTime.IsEditable = false;
            this.olvColumnEventTime.Text = "Time";
            this.olvColumnEventTime.Width = 90;
            // 
            // olvColumnEventCode
            // 
            this.olvColumnEventCode.AspectName = "Code";
            this.olvColumnEventCode.IsEditable = false;
            this.olvColumnEventCode.Text = "Code";
            this.olvColumnEventCode.Width = 60;
            // 
            // olvColumnEventMode
            // 
            this.olvColumnEventMode.AspectName = "Mode";
            this.olvColumnEventMode.IsEditable = false;
            this.olvColumnEventMode.Text = "Mode";
            this.olvColumnEventMode.Width = 90;
            // 
            // olvColumnEventType
            // 
            this.olvColumnEventType.AspectName = "Type";
            this.olvColumnEventType.IsEditable = false;
            this.olvColumnEventType.Text = "Type";
            this.olvColumnEventType.Width = 90;
            // 
            // olvColumnEventOrigin
            // 
            this.olvColumnEventOrigin.AspectName = "Source";
            this.olvColumnEventOrigin.IsEditable = false;
            this.olvColumnEventOrigin.Text = "Origin";
            this.olvColumnEventOrigin.Width = 90;
            // 
            // olvColumnEventName
            // 
            this.olvColumnEventName.AspectName = "Name";
            this.olvColumnEventName.IsEditable = false;
            this.olvColumnEventName.Text = "Name";
            this.olvColumnEventName.Width = 250;
            // 
            // bgwIdentification
            // 
            this.bgwIdentification.WorkerSupportsCancellation = true;
            // 
            // bgwCyclicData
            // 
            this.bgwCyclicData.WorkerSupportsCancellation = true;
            // 
            // ObrevexIoLinkProjectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.tableLayoutIoddToolbar);
            this.Controls.Add(this.toolStripNetworkCard);
            this.Controls.Add(this.menuStripSearch);
            this.Controls.Add(this.statusStripActions);
            this.Name = "ObrevexIoLinkProjectView";
            this.Text = "IO-Link project";
            this.Load += new System.EventHandler(this.ObrevexIoLinkProjectView_Load);
            this.menuStripSearch.ResumeLayout(false);
            this.menuStripSearch.PerformLayout();
            this.toolStripNetworkCard.ResumeLayout(false);
            this.toolStripNetworkCard.PerformLayout();
            this.statusStripActions.ResumeLayout(false);
            this.statusStripActions.PerformLayout();
            this.tableLayoutIoddToolbar.ResumeLayout(false);
            this.tableLayoutIoddToolbar.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.tabCatalogue.ResumeLayout(false);
            this.tabMaster.ResumeLayout(false);
            this.tabDevice.ResumeLayout(false);
            this.splitContainerDetail.Panel1.ResumeLayout(false);
            this.splitContainerDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).EndInit();
            this.splitContainerDetail.ResumeLayout(false);
            this.tabControlPort.ResumeLayout(false);
            this.tabPageOverview.ResumeLayout(false);
            this.gpbMaster.ResumeLayout(false);
            this.gpbMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMaster)).EndInit();
            this.tabPagePortX1.ResumeLayout(false);
            this.tableLayoutPortX1.ResumeLayout(false);
            this.tableLayoutPortX1.PerformLayout();
            this.groupBoxChannelX1A.ResumeLayout(false);
            this.groupBoxChannelX1A.PerformLayout();
            this.groupBoxChannelX1B.ResumeLayout(false);
            this.groupBoxChannelX1B.PerformLayout();
            this.tableLayoutButtonsX1.ResumeLayout(false);
            this.tabPagePortX2.ResumeLayout(false);
            this.tableLayoutPortX2.ResumeLayout(false);
            this.tableLayoutPortX2.PerformLayout();
            this.groupBoxChannelX2A.ResumeLayout(false);
            this.groupBoxChannelX2A.PerformLayout();
            this.groupBoxChannelX2B.ResumeLayout(false);
            this.groupBoxChannelX2B.PerformLayout();
            this.tableLayoutButtonsX2.ResumeLayout(false);
            this.tabPagePortX3.ResumeLayout(false);
            this.tableLayoutPortX3.ResumeLayout(false);
            this.tableLayoutPortX3.PerformLayout();
            this.groupBoxChannelX3A.ResumeLayout(false);
            this.groupBoxChannelX3A.PerformLayout();
            this.groupBoxChannelX3B.ResumeLayout(false);
            this.groupBoxChannelX3B.PerformLayout();
            this.tableLayoutButtonsX3.ResumeLayout(false);
            this.tabPagePortX4.ResumeLayout(false);
            this.tableLayoutPortX4.ResumeLayout(false);
            this.tableLayoutPortX4.PerformLayout();
            this.groupBoxChannelX4A.ResumeLayout(false);
            this.groupBoxChannelX4A.PerformLayout();
            this.groupBoxChannelX4B.ResumeLayout(false);
            this.groupBoxChannelX4B.PerformLayout();
            this.tableLayoutButtonsX4.ResumeLayout(false);
            this.tabPagePortX5.ResumeLayout(false);
            this.tableLayoutPortX5.ResumeLayout(false);
            this.tableLayoutPortX5.PerformLayout();
            this.groupBoxChannelX5A.ResumeLayout(false);
            this.groupBoxChannelX5A.PerformLayout();
            this.groupBoxChannelX5B.ResumeLayout(false);
            this.groupBoxChannelX5B.PerformLayout();
            this.tableLayoutButtonsX5.ResumeLayout(false);
            this.tabPagePortX6.ResumeLayout(false);
            this.tableLayoutPortX6.ResumeLayout(false);
            this.tableLayoutPortX6.PerformLayout();
            this.groupBoxChannelX6A.ResumeLayout(false);
            this.groupBoxChannelX6A.PerformLayout();
            this.groupBoxChannelX6B.ResumeLayout(false);
            this.groupBoxChannelX6B.PerformLayout();
            this.tableLayoutButtonsX6.ResumeLayout(false);
            this.tabPagePortX7.ResumeLayout(false);
            this.tableLayoutPortX7.ResumeLayout(false);
            this.tableLayoutPortX7.PerformLayout();
            this.groupBoxChannelX7A.ResumeLayout(false);
            this.groupBoxChannelX7A.PerformLayout();
            this.groupBoxChannelX7B.ResumeLayout(false);
            this.groupBoxChannelX7B.PerformLayout();
            this.tableLayoutButtonsX7.ResumeLayout(false);
            this.tabPagePortX8.ResumeLayout(false);
            this.tableLayoutPortX8.ResumeLayout(false);
            this.tableLayoutPortX8.PerformLayout();
            this.groupBoxChannelX8A.ResumeLayout(false);
            this.groupBoxChannelX8A.PerformLayout();
            this.groupBoxChannelX8B.ResumeLayout(false);
            this.groupBoxChannelX8B.PerformLayout();
            this.tableLayoutButtonsX8.ResumeLayout(false);
            this.tableLayoutIolink.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageDeviceBasicInfo.ResumeLayout(false);
            this.tableLayoutDeviceBasicInfoTab.ResumeLayout(false);
            this.tableLayoutBasicInfoAndLogo.ResumeLayout(false);
            this.tableLayoutPanelDeviceBasicInfo.ResumeLayout(false);
            this.tableLayoutPanelDeviceBasicInfo.PerformLayout();
            this.groupBoxVendorLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVendorLogo)).EndInit();
            this.tableLayoutDeviceVariants.ResumeLayout(false);
            this.groupBoxDeviceVariants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewDeviceVariants)).EndInit();
            this.tableLayoutSymbolAndIcon.ResumeLayout(false);
            this.groupBoxDeviceSymbol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceVariantSymbol)).EndInit();
            this.groupBoxDeviceIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceVariantIcon)).EndInit();
            this.tabPageParameters.ResumeLayout(false);
            this.groupBoxParameter.ResumeLayout(false);
            this.tableLayoutParameters.ResumeLayout(false);
            this.tableLayoutParameterButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewParameters)).EndInit();
            this.tabPageProcessDataIn.ResumeLayout(false);
            this.groupBoxPDIn.ResumeLayout(false);
            this.tableLayoutProcessDataIn.ResumeLayout(false);
            this.tableLayoutProcessDataInButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewProcessData)).EndInit();
            this.tabPageProcessDataOut.ResumeLayout(false);
            this.groupBoxPDOut.ResumeLayout(false);
            this.tableLayoutProcessDataOut.ResumeLayout(false);
            this.tableLayoutProcessDataOutToolbar.ResumeLayout(false);
            this.tableLayoutProcessDataOutButtons.ResumeLayout(false);
            this.panelGetPdOut.ResumeLayout(false);
            this.tableLayoutGetPdOut.ResumeLayout(false);
            this.tableLayoutGetPdOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewProcessDataOut)).EndInit();
            this.tabPageEvents.ResumeLayout(false);
            this.groupBoxEvents.ResumeLayout(false);
            this.tableLayoutEvents.ResumeLayout(false);
            this.tableLayoutEventButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewEvents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
