/*
 * Runs the main window of a desktop suite that shows IO-Link projects as tabbed documents in a
 * docking panel. Project views are created when the shared project list reports an added project,
 * and the combo box of loaded projects is rebuilt from that list after each add, remove, rename or
 * save-as. The combo box and the active document tab stay matched in both directions: picking a
 * project activates its tab, and activating a tab selects its project. Closing a project tab
 * removes the project from the list. Every exit path ends the process through AppKill instead of a
 * normal shutdown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using obrevex.app;
using obrevex.shared;

using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using obrevex.devices.iolink;
using obrevex.shared.exception;

namespace fentavo.UI
{
    public partial class Framework : System.Windows.Forms.Form
    {
        public string[] StartParam { get; set; }

        public string AssemblyTitle { get; set; }
        public string AssemblyProduct { get; set; }
        public string AssemblyVersion { get; set; }
        public string AssemblyCopyright { get; set; }
        public string AssemblyCompany { get; set; }
        public string AssemblyDescription { get; set; }
        public Image AssemblyLogo { get; set; }
        public Icon AssemblyIcon { get; set; }

        /// <summary>
        /// Paths of assembly files that the two form-loading handlers search for DockContent types
        /// to create and dock.
        /// </summary>
        private List<string> listOfForms = new List<string>();
        private MenuStrip mainMenu = new MenuStrip(); 

        private List<String> VersionCheckFailedApps = new List<string>();

        private frmEventLog eventLog = new frmEventLog();
        private AppLogEntry logEntry = new AppLogEntry();
        
        /// <summary>
        /// Builds the designer controls first, then sets the window icon from project resources,
        /// which replaces the icon InitializeComponent loads.
        /// </summary>
        public Framework()
        {
            this.InitializeComponent();
            this.Icon = lms.Properties.Resources.Hub_WF1;
        }

        /// <summary>
        /// Hides the window during setup, registers the project list handlers, docks the event log
        /// and starts one new empty project, then shows the window.
        /// </summary>
        private void Framework_Load(object sender, EventArgs e)
        {
            this.Visible = false;
            this.DoubleBuffered = true;

            // Subscribed before the project is added below, so the added event for that project,
            // when raised, reaches these handlers and opens its view.
            IOLinkProjectList.OnIolinkProjectAddedToProjectList += IoLinkProjectList_OnIolinkProjectAddedToProjectList;
            IOLinkProjectList.OnIolinkProjectRemovedFromProjectList += IoLinkProjectList_OnIolinkProjectRemovedFromProjectList;
            
            // Set before the event log and project views are shown into the panel, so all of them
            // are drawn with this theme.
            this.DockPanel.Theme = new VS2015BlueTheme();

            // Load EventLog
            frmEventLog frmEventLog = new frmEventLog();
            frmEventLog.Show(this.DockPanel, DockState.DockRight);

            // look for existing projects
            if (IOLinkProjectList.listOfIolinkProjects.Count == 0)
            {
                IOLinkProjectList.AddNewIolinkProject("IO-Link project 1");
            }
            else
            {
                //count existing projects
                int count = 1;
                // The new number is one plus the count of names starting with "IO-Link project";
                // with "IO-Link project 1" and "IO-Link project 2" loaded, count ends at 3 and the
                // new project is "IO-Link project 3".
                for(int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
                {
                    if (IOLinkProjectList.listOfIolinkProjects[i].ProjectName.StartsWith("IO-Link project")) count++;
                }
                string projectName = "IO-Link project " + count.ToString();
                IOLinkProjectList.AddNewIolinkProject(projectName);
            }
            this.Visible = true;

        }

        /// <summary>
        /// Refreshes the combo box after a project leaves the list. A sender of another type is
        /// only reported through the shared exception event, and the refresh still runs.
        /// </summary>
        private void IoLinkProjectList_OnIolinkProjectRemovedFromProjectList(object sender, EventArgs e)
        {
            if (sender.GetType() != typeof(IOLinkProject))
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent("Wrong type for event sender", EventArgs.Empty);

            UpdateProjectComboBox();

        }

        /// <summary>
        /// Opens a document tab for the added project, which arrives as the sender. The view stays
        /// hidden while it is docked and the combo box is rebuilt, and is shown only after both are
        /// done.
        /// </summary>
        private void IoLinkProjectList_OnIolinkProjectAddedToProjectList(object sender, EventArgs e)
        {
            if (sender.GetType() != typeof(IOLinkProject))
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent("Wrong type for event sender", EventArgs.Empty);

            ObrevexIoLinkProjectView projectView = new ObrevexIoLinkProjectView();
            projectView.Visible = false;
            // The "as" cast gives null when the sender is not an IOLinkProject; the type check
            // above only reports that case and does not stop here.
            projectView.IOLinkProject = sender as IOLinkProject;
            projectView.Show(this.DockPanel, DockState.Document);
            UpdateProjectComboBox();
            projectView.Visible = true;
        }

        /// <summary>
        /// Selects the combo box entry whose Guid matches; when several match, the last one wins
        /// because the loop does not stop at a hit.
        /// </summary>
        private void SelectProjectInComboBox(Guid guid)
        {
            for (int i = 0; i < cmbProjectLoaded.Items.Count; i++)
            {
                ComboboxItem item = cmbProjectLoaded.Items[i] as ComboboxItem;
                if (item.Guid == guid)
                    cmbProjectLoaded.SelectedItem = cmbProjectLoaded.Items[i];
            }
        }

        /// <summary>
        /// Rebuilds every entry from the project list, keeping name as text and UniqueId as Guid,
        /// then selects the last entry. BeginUpdate and EndUpdate keep the control from redrawing
        /// for each added item.
        /// </summary>
        private void UpdateProjectComboBox()
        {
            cmbProjectLoaded.BeginUpdate();
            cmbProjectLoaded.Items.Clear();
            int i = 0;
            for(i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
            {
                ComboboxItem item = new ComboboxItem();
                
                item.Text = IOLinkProjectList.listOfIolinkProjects[i].ProjectName;
                item.Guid = IOLinkProjectList.listOfIolinkProjects[i].UniqueId;
                cmbProjectLoaded.Items.Add(item);
            }
            cmbProjectLoaded.Text = "";
            // After the loop i equals the count, so with 3 projects index 2, the last, is
            // selected; with an empty list this is -1, which leaves nothing selected. The
            // selection change runs cmbProjectLoaded_SelectedIndexChanged, which activates that
            // project's tab.
            cmbProjectLoaded.SelectedIndex = (i-1);
            cmbProjectLoaded.EndUpdate();
        }
     
        /// <summary>
        /// The sender is expected to be the Type to create. Each file in listOfForms is loaded and
        /// scanned for a type whose direct base class is DockContent and whose full name matches; a
        /// match is created and shown at the position its DockStatePosition property gives.
        /// </summary>
        private void EventHandler_OnFormLoad(object sender, EventArgs e)
        {
            Type selectedType = sender as Type;
            foreach (string file in listOfForms)
            {
                Assembly currentAssembly = Assembly.LoadFrom(file);
                foreach (Type type in currentAssembly.GetTypes())
                {
                    //check base type class of static
                    if (type.BaseType == typeof(DockContent) && type.FullName == selectedType.FullName)
                    {
                        try
                        {
                            DockContent showForm = Activator.CreateInstance(type) as DockContent;
                            DockState position = (DockState)type.GetProperty("DockStatePosition").GetValue(showForm, null);
                            showForm.Show(DockPanel, position);
                        }
                        catch (Exception ex)
                        {
                            // Failures here go to the Windows event log under the source "LMS",
                            // not to the shared exception event used elsewhere.
                            System.Diagnostics.EventLog.WriteEntry("LMS", ex.Message);
                        }
                    }
                }
            }
        }

        private void EventHandler_OnApplicationExit1(object sender, EventArgs e)
        {
            AppKill();
        }

        private void EventHandler_OnApplicationExit()
        {
            AppKill();
        }

        private void RunStartParam()
        {
        }

        /// <summary>
        /// Like EventHandler_OnFormLoad, but first checks the docked contents for an instance of
        /// exactly this type and creates a new one only when none is found, so at most one instance
        /// is docked through this path.
        /// </summary>
        private void EventHandler_LoadFormFromMenu(object sender, EventArgs e)
        {
            bool contains = false;
            Type selectedType = sender as Type;
            for (int i = 0; i < DockPanel.Contents.Count; i++)
            {
                DockContent content = DockPanel.Contents[i] as DockContent;
                // Compares exact runtime types, so an instance of a subclass of the selected type
                // does not count as already open.
                if (content.GetType() == selectedType)
                {
                    contains = true;
                    break;
                }
            }

            if (!contains)
            {
                foreach (string file in listOfForms)
                {
                    Assembly currentAssembly = Assembly.LoadFrom(file);
                    foreach (Type type in currentAssembly.GetTypes())
                    {
                        //check base type class of static
                        if (type.BaseType == typeof(DockContent) && type.FullName == selectedType.FullName)
                        {
                            try
                            {
                                DockContent showForm = Activator.CreateInstance(type) as DockContent;
                                DockState position = (DockState)type.GetProperty("DockStatePosition").GetValue(showForm, null);
                                showForm.Show(DockPanel, position);
                            }
                            catch (Exception ex)
                            {
                                ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Docks a form that the sender already holds, at the position read from its
        /// DockStatePosition property; a form without that property makes GetProperty return null
        /// and the call fails.
        /// </summary>
        private void EventHandler_OnFormOpen(object sender, EventArgs e)
        {
            GC.Collect();
            DockContent form = (DockContent)sender;
            PropertyInfo eventListenerProp = form.GetType().GetProperty("EventListener");
            DockState position = (DockState)form.GetType().GetProperty("DockStatePosition").GetValue(form, null);
            form.Show(this.DockPanel, position);
        }

        /// <summary>
        /// Ends the process at once, so no further closing events or cleanup of the open forms run
        /// after this call.
        /// </summary>
        private void AppKill()
        {
            Process current = Process.GetCurrentProcess();
            // Under Mono every program's process is named "mono", so only this process is ended there.
            if (Type.GetType("Mono.Runtime") == null)
                Process.GetProcessesByName(current.ProcessName).Where(t => t.Id != current.Id).ToList().ForEach(t => t.Kill());
            current.Kill();
        }



        /// <summary>
        /// Hooks a dynamically built menu item to NewMenuItem_Click, which expects the item's Tag
        /// to hold the DockContent to show.
        /// </summary>
        private void SetMenuEventHandler(ToolStripItem newMenuItem)
        {
            newMenuItem.Click += NewMenuItem_Click;           
        }
        /// <summary>
        /// Shows the tagged content as a document only while the item is unchecked; a checked item
        /// does nothing.
        /// </summary>
        private void NewMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (!item.Checked)
            {
                DockContent content = item.Tag as DockContent;
                content.Show(this.DockPanel, DockState.Document);
            }
        }
        private void BtnAppExit_Click(object sender, EventArgs e)
        {
            AppKill();
        }
        private void EditorBeendenMenuItem_Click(object sender, EventArgs e)
        {
            AppKill();
        }

        /// <summary>
        /// Closing the main window ends the whole process through AppKill rather than letting the
        /// form close normally.
        /// </summary>
        private void Framework_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppKill();
        }

        /// <summary>
        /// Builds the menu, the tool strip holding the project combo box, and the docking panel.
        /// The tool strip and the IO-Link Project menu both start hidden, and the panel's
        /// ContentRemoved and ActiveDocumentChanged events keep tabs and combo box in step.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Framework));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemVersionInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmbProjectLoaded = new System.Windows.Forms.ToolStripComboBox();
            this.DockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iOLinkProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.renameProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.iOLinkProjectToolStripMenuItem,
            this.ToolItemHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1284, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.fileToolStripMenuItem.Text = "Application";
            // 
            // ToolItemHelp
            // 
            this.ToolItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemVersionInformation});
            this.ToolItemHelp.Name = "ToolItemHelp";
            this.ToolItemHelp.Size = new System.Drawing.Size(52, 20);
            this.ToolItemHelp.Text = "About";
            // 
            // ToolItemVersionInformation
            // 
            this.ToolItemVersionInformation.Name = "ToolItemVersionInformation";
            this.ToolItemVersionInformation.Size = new System.Drawing.Size(178, 22);
            this.ToolItemVersionInformation.Text = "Version Information";
            this.ToolItemVersionInformation.Click += new System.EventHandler(this.ToolItemVersionInformation_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,            
            this.cmbProjectLoaded});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1284, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // cmbProjectLoaded
            // 
            this.cmbProjectLoaded.Name = "cmbProjectLoaded";
            this.cmbProjectLoaded.Size = new System.Drawing.Size(300, 25);
            this.cmbProjectLoaded.SelectedIndexChanged += new System.EventHandler(this.cmbProjectLoaded_SelectedIndexChanged);
            // 
            // DockPanel
            // 
            this.DockPanel.BackgroundImage = global::lms.Properties.Resources.Logo_LMS_PNG;
            this.DockPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.DockPanel.Location = new System.Drawing.Point(0, 24);
            this.DockPanel.Name = "DockPanel";
            this.DockPanel.Size = new System.Drawing.Size(1284, 725);
            this.DockPanel.TabIndex = 4;
            this.DockPanel.ContentRemoved += new System.EventHandler<WeifenLuo.WinFormsUI.Docking.DockContentEventArgs>(this.DockPanel_ContentRemoved);
            this.DockPanel.ActiveDocumentChanged += new System.EventHandler(this.DockPanel_ActiveDocumentChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(114, 22);
            this.toolStripLabel1.Text = "Selected project:";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Margin = new System.Windows.Forms.Padding(1);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Padding = new System.Windows.Forms.Padding(1);
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // iOLinkProjectToolStripMenuItem
            // 
            this.iOLinkProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.newProjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveProjectToolStripMenuItem,
            this.saveProjectAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.renameProjectToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeProjectToolStripMenuItem});
            this.iOLinkProjectToolStripMenuItem.Image = global::lms.Properties.Resources.Project;
            this.iOLinkProjectToolStripMenuItem.Name = "iOLinkProjectToolStripMenuItem";
            this.iOLinkProjectToolStripMenuItem.Size = new System.Drawing.Size(118, 24);
            this.iOLinkProjectToolStripMenuItem.Text = "IO-Link Project";
            this.iOLinkProjectToolStripMenuItem.Visible = false;
            this.iOLinkProjectToolStripMenuItem.DropDownOpening += new System.EventHandler(this.iOLinkProjectToolStripMenuItem_DropDownOpening);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.openProjectToolStripMenuItem.Text = "open project";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newProjectToolStripMenuItem.Image")));
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.newProjectToolStripMenuItem.Text = "new project";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(164, 6);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveProjectToolStripMenuItem.Image")));
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.saveProjectToolStripMenuItem.Text = "save project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // saveProjectAsToolStripMenuItem
            // 
            this.saveProjectAsToolStripMenuItem.Name = "saveProjectAsToolStripMenuItem";
            this.saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.saveProjectAsToolStripMenuItem.Text = "save project as ...";
            this.saveProjectAsToolStripMenuItem.Click += new System.EventHandler(this.saveProjectAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
            // 
            // renameProjectToolStripMenuItem
            // 
            this.renameProjectToolStripMenuItem.Image = global::lms.Properties.Resources.Document_Edit;
            this.renameProjectToolStripMenuItem.Name = "renameProjectToolStripMenuItem";
            this.renameProjectToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.renameProjectToolStripMenuItem.Text = "rename project";
            this.renameProjectToolStripMenuItem.Click += new System.EventHandler(this.renameProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.closeProjectToolStripMenuItem.Text = "close project";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);
            // 
            // Framework
            // 
            this.ClientSize = new System.Drawing.Size(1284, 749);
            this.Controls.Add(this.DockPanel);
            this.Controls.Add(this.toolStrip1);                        
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Framework";
            this.Text = "LMS LioN Management Suite";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Framework_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppKill();
        }

        /// <summary>
        /// Uses the same naming rule as Framework_Load: one plus the number of projects whose names
        /// start with "IO-Link project".
        /// </summary>
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IOLinkProjectList.listOfIolinkProjects.Count == 0)
            {
                IOLinkProjectList.AddNewIolinkProject("IO-Link project 1");
            }
            else
            {
                //count existing projects
                int count = 1;
                for (int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
                {
                    if (IOLinkProjectList.listOfIolinkProjects[i].ProjectName.StartsWith("IO-Link project")) count++;
                }
                string projectName = "IO-Link project " + count.ToString();
                IOLinkProjectList.AddNewIolinkProject(projectName);
            }

        }

        /// <summary>
        /// Finds the project behind the selected combo box entry by its Guid and asks for a new
        /// name in a modal dialog, starting from the old name. On OK the project is renamed and the
        /// combo box is rebuilt, which moves the selection to the last project.
        /// </summary>
        private void renameProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No null check on the selection here; the IO-Link Project menu disables this item
            // whenever nothing is selected.
            ComboboxItem item = cmbProjectLoaded.SelectedItem as ComboboxItem;
            Guid projectGuid = item.Guid;
            for (int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
            {
                if (IOLinkProjectList.listOfIolinkProjects[i].UniqueId == projectGuid)
                {
                    ProjectRename projectRename = new ProjectRename();
                    projectRename.OldProjectName = IOLinkProjectList.listOfIolinkProjects[i].ProjectName;
                    if (projectRename.ShowDialog() == DialogResult.OK)
                    {
                        IOLinkProjectList.listOfIolinkProjects[i].RenameProject(IOLinkProjectList.listOfIolinkProjects[i], projectRename.NewProjectName);
                        UpdateProjectComboBox();
                        projectRename.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Brings the tab of the chosen project to the front by matching each project view's
        /// project Guid against the entry's Guid.
        /// </summary>
        private void cmbProjectLoaded_SelectedIndexChanged(object sender, EventArgs e)
        {
            //highlight selected project
            ComboboxItem item = cmbProjectLoaded.SelectedItem as ComboboxItem;
            // An emptied project list leaves no item selected, and then no tab is to be activated.
            if (item == null) return;
            for (int i = 0; i < DockPanel.Contents.Count; i++)
            {
                if (DockPanel.Contents[i].GetType() == typeof(ObrevexIoLinkProjectView))
                {
                    DockContentHandler handler = DockPanel.Contents[i].DockHandler;
                    Form form = handler.Form;
                    // The project is found by reflection, as the first public property of type
                    // IOLinkProject, so the view's property name does not matter. Only exact
                    // ObrevexIoLinkProjectView instances are checked.
                    PropertyInfo[] properties = form.GetType().GetProperties();
                    for(int j = 0; j < properties.Length; j++)
                    {                        
                        if(properties[j].PropertyType == typeof(IOLinkProject))
                        {
                            IOLinkProject iolProject = properties[j].GetValue(form, null) as IOLinkProject;
                            if (iolProject != null && iolProject.UniqueId == item.Guid)
                            {
                                // Activating the tab raises ActiveDocumentChanged, which sets the
                                // same index again; an unchanged index raises no new selection
                                // event, so the two handlers do not loop.
                                handler.Activate();
                                return;
                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects the combo box entry of the project shown in the newly active tab, reading the
        /// project from the first public property of type IOLinkProject.
        /// </summary>
        private void DockPanel_ActiveDocumentChanged(object sender, EventArgs e)
        {
            //select project in project combobox
            DockPanel panel = sender as DockPanel;
            try
            {
                // When no document is active, ActiveDocument is null and this call throws; the
                // empty catch below takes that and any other exception and leaves the selection as
                // it was.
                if (panel.ActiveDocument.GetType() == typeof(ObrevexIoLinkProjectView))
                {
                    DockContentHandler handler = panel.ActiveDocument.DockHandler;
                    Form form = handler.Form;
                    PropertyInfo[] properties = form.GetType().GetProperties();
                    for (int j = 0; j < properties.Length; j++)
                    {
                        if (properties[j].PropertyType == typeof(IOLinkProject))
                        {
                            IOLinkProject iolProject = properties[j].GetValue(form, null) as IOLinkProject;
                            for (int i = 0; i < cmbProjectLoaded.Items.Count; i++)
                            {
                                ComboboxItem item = cmbProjectLoaded.Items[i] as ComboboxItem;
                                if (item.Guid == iolProject.UniqueId)
                                {
                                    cmbProjectLoaded.SelectedIndex = i;
                                    break;
                                }
                            }
                            // Stops after the first IOLinkProject property, whether or not a
                            // matching entry was found.
                            break;
                        }
                    }
                }
            }catch(Exception)
            {

            }
        }

        /// <summary>
        /// Closes the selected project: marks it closed, closes its tab, removes it from the list
        /// and rebuilds the combo box.
        /// </summary>
        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            ComboboxItem item = cmbProjectLoaded.SelectedItem as ComboboxItem;
            Guid projectGuid = item.Guid;
            for (int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
            {
                if (IOLinkProjectList.listOfIolinkProjects[i].UniqueId == projectGuid)
                {
                    //set the IolinkProject to an unused state
                    IOLinkProject project = IOLinkProjectList.listOfIolinkProjects[i];
                    project.IolinkProjectClose();

                    foreach (IDockContent content in this.DockPanel.Contents)
                    {
                        DockContent dockContent = (DockContent)content;
                        // The tab is found by its title, so the first docked content whose Text
                        // equals the project name is closed, whatever its type.
                        if (dockContent.Text == IOLinkProjectList.listOfIolinkProjects[i].ProjectName)
                        {
                            dockContent.Close();
                            // Leaves the loop right after the close, so the enumeration does not
                            // go on over contents that the close may have changed.
                            break;
                        }
                    }
                    // Closing the tab may already have removed the project (DockPanel_ContentRemoved),
                    // so it is removed by reference. The return stops the scan.
                    IOLinkProjectList.listOfIolinkProjects.Remove(project);
                    UpdateProjectComboBox();
                    return;
                }
            }
        }

        /// <summary>
        /// Enables save, save as, rename and close only while a project is selected; those handlers
        /// read the selected entry's Guid without a null check, and at least rename, save as and
        /// close would fail otherwise.
        /// </summary>
        private void iOLinkProjectToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if(cmbProjectLoaded.SelectedItem == null)
            {
                saveProjectToolStripMenuItem.Enabled = false;
                saveProjectAsToolStripMenuItem.Enabled = false;
                renameProjectToolStripMenuItem.Enabled = false;
                closeProjectToolStripMenuItem.Enabled = false;
            }else if(cmbProjectLoaded.SelectedItem != null)
            {
                renameProjectToolStripMenuItem.Enabled = true;
                closeProjectToolStripMenuItem.Enabled = true;
                saveProjectToolStripMenuItem.Enabled = true;
                saveProjectAsToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Runs for any content removed from the panel, the event log included. When the removed
        /// content is a project document, the project it shows is removed from the project list.
        /// </summary>
        private void DockPanel_ContentRemoved(object sender, DockContentEventArgs e)
        {
            if(e.Content != null)
            {
                // Exact type match, so only project documents lead to a removal; other panels such
                // as the event log are ignored.
                if (e.Content.GetType() == typeof(ObrevexIoLinkProjectView))
                {
                    DockContentHandler handler = e.Content.DockHandler;
                    Form form = handler.Form;
                    PropertyInfo[] properties = form.GetType().GetProperties();
                    for (int j = 0; j < properties.Length; j++)
                    {
                        if (properties[j].PropertyType == typeof(IOLinkProject))
                        {
                            // Only the first public property of type IOLinkProject is used, and
                            // its value is passed on as is, even when null.
                            IOLinkProject iolProject = properties[j].GetValue(form, null) as IOLinkProject;
                            IOLinkProjectList.RemoveIolinkProject(iolProject);
                            break;
                        }
                    }
                }
            }
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves each listed project whose Guid matches the selected entry; with no selection
        /// nothing happens.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComboboxItem item = cmbProjectLoaded.SelectedItem as ComboboxItem;
            if(item != null)
            {
                for (int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
                {
                    if (IOLinkProjectList.listOfIolinkProjects[i].UniqueId == item.Guid)
                    {
                        IOLinkProjectList.listOfIolinkProjects[i].SaveProject();
                    }
                }
            }
            
        }

        /// <summary>
        /// Reads a chosen .lmp file as JSON into a new IOLinkProject, appends it to the list
        /// directly, and calls the added handler itself to open its tab and refresh the combo box.
        /// Read, parse or handler failures go to the shared exception event.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "LioN Management Suite files (*.lmp)|*.lmp|All files (*.*)|*.*";
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                if (File.Exists(fileName))
                {
                    try
                    {
                        // Read entire JSON file
                        string jsonContent = File.ReadAllText(fileName);

                        // Deserialize JSON data into IOLinkProject instance that we will populate
                        IOLinkProject newProject = JsonConvert.DeserializeObject<IOLinkProject>(jsonContent);

                        // add project to list of projects
                        IOLinkProjectList.listOfIolinkProjects.Add(newProject);

                        // send event that a new iolinkproject has been added
                        IoLinkProjectList_OnIolinkProjectAddedToProjectList(newProject, EventArgs.Empty);

                    }catch(Exception ex)
                    {
                        ObrevexSharedCommonExceptionEvent.NewExceptionEvent(ex, EventArgs.Empty);
                    }
                }
            }            
        }

        /// <summary>
        /// Saves the selected project under a file name picked in a dialog, then rebuilds the combo
        /// box and returns. Cancelling the dialog lets the scan go on over the remaining projects.
        /// </summary>
        private void saveProjectAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComboboxItem item = cmbProjectLoaded.SelectedItem as ComboboxItem;
            for (int i = 0; i < IOLinkProjectList.listOfIolinkProjects.Count; i++)
            {
                if (item.Guid == IOLinkProjectList.listOfIolinkProjects[i].UniqueId)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "LioN Management Suite files (*.lmp)|*.lmp|All files (*.*)|*.*";
                    if(saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = saveFileDialog.FileName;
                        IOLinkProjectList.listOfIolinkProjects[i].SaveAsProject(fileName);
                        UpdateProjectComboBox();
                        return;
                    }

                }
            }
        }

        #region MenuItems
        /// <summary>
        /// Shows the version dialog modally; the main window waits until it is closed.
        /// </summary>
        private void ToolItemVersionInformation_Click(object sender, EventArgs e)
        {
            lms.VersionInfo aboutForm = new lms.VersionInfo();
            aboutForm.ShowDialog();
        }
        #endregion 
    }
}
