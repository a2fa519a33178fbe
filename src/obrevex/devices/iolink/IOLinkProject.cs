/*
 * Holds one IO-Link project: its name, storage location, the DocumentIsNew and DocumentIsChanged
 * flags, the master and vendor device catalogues and the list of masters, and writes the whole
 * object as JSON to a .lmp file. Four events cover add, delete, rename and save, each with a
 * public method that raises it so other classes can fire it for this project. Renaming raises the
 * rename event. SaveAsProject and SaveProject serialize this instance with Json.NET and clear both
 * flags around the write. Rename errors go to the shared exception event, while the save methods
 * let file exceptions reach the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace obrevex.devices.iolink
{
    public class IOLinkProject
    {
        public event OnNewIolinkProjectAddedEvent OnNewIolinkProjectAdded;
        public delegate void OnNewIolinkProjectAddedEvent(object sender, EventArgs e);
        /// <summary>
        /// The raisers are public so IOLinkProjectList can fire these events on a project; with no
        /// handler attached they do nothing.
        /// </summary>
        public void NewIolinkProjectAddedEvent(object sender, EventArgs e)
        {
            OnNewIolinkProjectAdded?.Invoke(sender, e);
        }

        public event OnIolinkProjectDeletedEvent OnIolinkProjectDeleted;
        public delegate void OnIolinkProjectDeletedEvent(object sender, EventArgs e);
        public void IolinkProjectDeletedEvent(object sender, EventArgs e)
        {
            OnIolinkProjectDeleted?.Invoke(sender, e);
        }

        public event OnIolinkProjectRenamedEvent OnIolinkProjectRenamed;
        public delegate void OnIolinkProjectRenamedEvent(object sender, EventArgs e);
        public void IolinkProjectRenamedEvent(object sender, EventArgs e)
        {
            OnIolinkProjectRenamed?.Invoke(sender, e);
        }

        public event OnIolinkProjectSavedEvent OnIolinkProjectSaved;
        public delegate void OnIolinkProjectSavedEvent(object sender, EventArgs e);
        public void IolinkProjectSavedEvent(object sender, EventArgs e)
        {
            OnIolinkProjectSaved?.Invoke(sender, e);
        }




        #region DataMembers
        public Guid UniqueId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectPath { get; set; }
        public bool DocumentIsNew { get; set; }
        public bool DocumentIsChanged { get; set; } = false;
        public MasterDeviceCatalogue MasterDeviceCatalogue { get; set; }
        public DeviceCatalogue VendorDeviceCatalogue { get; set; }
        public List<IolinkMaster> ProjectMasterList { get; set; }
        #endregion

        #region Project methods
        /// <summary>
        /// Acts on the project passed in, not necessarily this instance. A null or empty name
        /// throws IolinkProjectNoNameFoundException, which is caught here and sent to the shared
        /// exception event, so the name stays unchanged and no rename event fires.
        /// </summary>
        public void RenameProject(IOLinkProject project, string newName)
        {
            try
            {
                if (newName != null && newName != "" && newName != string.Empty)
                {
                    project.ProjectName = newName;
                    project.IolinkProjectRenamedEvent(project, EventArgs.Empty);
                }
                else
                    throw new Exceptions.IolinkProjectNoNameFoundException();
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Always ".lmp"; the empty setter lets assignments such as the one in AddNewIolinkProject
        /// compile and leave the value unchanged.
        /// </summary>
        public string ProjectExtension { get { return ".lmp"; } set { } }

        public void IolinkProjectClose()
        {
            if (!DocumentIsChanged && !DocumentIsNew)
                return;
        }

        /// <summary>
        /// path is a full file name. If it ends in .lmp, the project is renamed to the file name
        /// with the extension removed, so C:\Projects\Line1.lmp gives Line1. Other names keep the
        /// current ProjectName, and the file is written only if the folder exists.
        /// </summary>
        public void SaveAsProject(string path)
        {
            if (path.EndsWith(".lmp"))
                RenameProject(this, Path.GetFileName(path).Replace(".lmp", ""));

            // After this, ProjectPath holds a folder, not a file name, unlike after the list's
            // save methods.
            ProjectPath = Path.GetDirectoryName(path);

            if (Directory.Exists(ProjectPath))
            {
                DocumentIsChanged = false;
                DocumentIsNew = false;
                // Each Save As gives the project a new UniqueId. The flags are cleared before
                // serializing, so the written JSON already records DocumentIsNew and
                // DocumentIsChanged as false.
                UniqueId = Guid.NewGuid();
                string jsonString = JsonConvert.SerializeObject(this);
                string filepath = Path.Combine(ProjectPath, ProjectName + ProjectExtension);
                File.WriteAllText(filepath, jsonString);
            }
        }

        /// <summary>
        /// Writes a file only for a new project with no ProjectPath, after the user picks a folder;
        /// cancelling the dialog leaves the path and both flags unchanged.
        /// </summary>
        public void SaveProject()
        {
            if (DocumentIsNew && (ProjectPath == "" || ProjectPath == null))
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    ProjectPath = folderBrowserDialog.SelectedPath;
                    if (Directory.Exists(ProjectPath))
                    {
                        string jsonString = JsonConvert.SerializeObject(this);
                        string filepath = Path.Combine(ProjectPath, ProjectName + ProjectExtension);
                        File.WriteAllText(filepath, jsonString);
                        // The flags are cleared after the write here, so they stay set if
                        // WriteAllText throws.
                        DocumentIsChanged = false;
                        DocumentIsNew = false;
                    }
                }
            }
            else if (DocumentIsChanged && ProjectPath != "" && ProjectPath != null)
            {
                return;
            }
        }
        #endregion
    }
}
