/*
 * Keeps the application's open IO-Link projects in one shared static list and handles creating,
 * removing, deleting and saving them. AddNewIolinkProject builds a project with freshly loaded
 * catalogues and appends it, while RemoveIolinkProject and DeleteIolinkProject find entries by
 * UniqueId. SaveNewIolinkProject asks for a folder when ProjectPath is null, stores the full file
 * path in ProjectPath and hands over to SaveExistingProject, which writes the JSON.
 * SaveAllIolinkProjects instead uses a save-file dialog for new projects. The add, remove, save
 * and delete methods catch their own exceptions and pass them to the shared exception event, so
 * callers get neither an exception nor a result flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using obrevex.devices.iolink.Exceptions;
using obrevex.shared;
using Newtonsoft.Json;

namespace obrevex.devices.iolink

{
    public static class IOLinkProjectList
    {
        private enum saveType
        {
            saveNew = 0,
            saveExisting = 1,
        };

        /// <summary>
        /// Entries are matched by UniqueId, and each search loop stops at the first match, so a
        /// later entry with a duplicate id is never reached.
        /// </summary>
        public static List<IOLinkProject> listOfIolinkProjects = new List<IOLinkProject>();

        public static event OnIolinkProjectRemovedFromProjectListEvent OnIolinkProjectRemovedFromProjectList;
        public delegate void OnIolinkProjectRemovedFromProjectListEvent(object sender, EventArgs e);
        public static void IolinkProjectRemovedFromProjectListEvent(object sender, EventArgs e)
        {
            OnIolinkProjectRemovedFromProjectList?.Invoke(sender, e);
        }

        public static event OnIolinkProjectAddedToProjectListEvent OnIolinkProjectAddedToProjectList;
        public delegate void OnIolinkProjectAddedToProjectListEvent(object sender, EventArgs e);
        public static void IolinkProjectAddedToProjectListEvent(object sender, EventArgs e)
        {
            OnIolinkProjectAddedToProjectList?.Invoke(sender, e);
        }

        /// <summary>
        /// The catalogues load before the project is added, so if LoadCatalogue throws, the list is
        /// unchanged and no added event fires. DocumentIsNew makes later saves ask for a location.
        /// </summary>
        public static void AddNewIolinkProject(string projectName = "IO-Link project 1")
        {
            try
            {
                IOLinkProject iOLinkProject = new IOLinkProject();
                iOLinkProject.UniqueId = Guid.NewGuid();
                iOLinkProject.ProjectName = projectName;
                iOLinkProject.DocumentIsNew = true;
                iOLinkProject.ProjectExtension = ".lmp";
                iOLinkProject.ProjectMasterList = new List<IolinkMaster>();
                iOLinkProject.MasterDeviceCatalogue = new MasterDeviceCatalogue();
                iOLinkProject.MasterDeviceCatalogue.LoadCatalogue();
                iOLinkProject.VendorDeviceCatalogue = new DeviceCatalogue();
                iOLinkProject.VendorDeviceCatalogue.LoadCatalogue();
                listOfIolinkProjects.Add(iOLinkProject);
                IolinkProjectAddedToProjectListEvent(iOLinkProject, EventArgs.Empty);
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Matches by UniqueId, not by reference. A non-empty ProjectPath is first passed to
        /// ObrevexFile.DeleteFile; if that returns false, the thrown exception skips RemoveAt and
        /// the project stays in the list.
        /// </summary>
        public static void RemoveIolinkProject(IOLinkProject project)
        {
            try
            {
                if (listOfIolinkProjects == null)
                    throw new IolinkProjectListNotFoundException("Project list not created!");

                for (int i = 0; i < listOfIolinkProjects.Count; i++)
                {
                    if (listOfIolinkProjects[i].UniqueId == project.UniqueId)
                    {
                        IOLinkProject deletedProject = listOfIolinkProjects[i];
                        if (listOfIolinkProjects[i].ProjectPath != null && listOfIolinkProjects[i].ProjectPath != string.Empty)
                        {
                            if (ObrevexFile.DeleteFile(deletedProject.ProjectPath) == false)
                                throw new IolinkProjectDeleteFailedException();
                        }
                        listOfIolinkProjects.RemoveAt(i);
                        // The deleted event is raised on the passed object and the list event on
                        // the stored one; they share an id but may be different instances.
                        project.IolinkProjectDeletedEvent(deletedProject, EventArgs.Empty);
                        IolinkProjectRemovedFromProjectListEvent(deletedProject, EventArgs.Empty);
                        // Leaving right after RemoveAt also stops the loop from running on with
                        // shifted indexes.
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null ProjectPath prompts for a folder, while an empty string falls to the final else
        /// and nothing is saved. Cancelling the dialog throws, so the cancel is reported through
        /// the shared exception event.
        /// </summary>
        public static void SaveNewIolinkProject(ref IOLinkProject project)
        {
            try
            {
                if (project.ProjectPath == null)
                {
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        string path = folderBrowserDialog.SelectedPath;
                        if (!Directory.Exists(path))
                            throw new SaveIolinkProjectFailedException("The specified path " + path + " does not exist!");

                        if (path.EndsWith("\\") == false)
                            path += "\\";

                        // Example: folder C:\Projects with name Line1 becomes
                        // C:\Projects\Line1.lmp. That is stored in ProjectPath, so ProjectPath
                        // names the file from here on.
                        path = path + project.ProjectName + project.ProjectExtension;
                        project.ProjectPath = path;
                        SaveExistingProject(ref project);

                    }
                    else
                    {
                        throw new SaveIolinkProjectFailedException("The path specified!");
                    }
                }

                else if (project.ProjectPath != string.Empty && project.ProjectPath != null)
                {
                    SaveExistingProject(ref project);
                }
                else
                    return;


            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Serializes the project and passes ProjectPath, expected to be the full file name, to
        /// ObrevexFile.SaveFileFromString. A false result throws before the flags are cleared, so
        /// the project still counts as unsaved.
        /// </summary>
        private static void SaveExistingProject(ref IOLinkProject project)
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(project);
                string filePath = Path.Combine(project.ProjectPath, project.ProjectName + project.ProjectExtension);
                if (ObrevexFile.SaveFileFromString(project.ProjectPath, jsonString) == false)
                    throw new SaveIolinkProjectFailedException();

                project.DocumentIsChanged = false;
                project.DocumentIsNew = false;
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike RemoveIolinkProject, this deletes the file directly, leaves the project in the
        /// list and raises only the project's own deleted event.
        /// </summary>
        public static void DeleteIolinkProject(Guid projectIdentifier)
        {
            try
            {
                for (int i = 0; i < listOfIolinkProjects.Count; i++)
                {
                    if (listOfIolinkProjects[i].UniqueId == projectIdentifier)
                    {
                        // ProjectPath is the file after a save through this list, its folder after SaveAsProject
                        string path = listOfIolinkProjects[i].ProjectPath;
                        // Example: a folder path C:\Projects for project Line1 is not a file, so
                        // C:\Projects\Line1.lmp is tried instead; if that is missing too, deletion
                        // is skipped.
                        if (path != null && !System.IO.File.Exists(path))
                            path = Path.Combine(path, listOfIolinkProjects[i].ProjectName + listOfIolinkProjects[i].ProjectExtension);
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }

                        // Raised whether or not a file was found and deleted.
                        listOfIolinkProjects[i].IolinkProjectDeletedEvent(listOfIolinkProjects[i], EventArgs.Empty);

                        return;
                    }
                }
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }

        /// <summary>
        /// New projects are saved one by one through a save-file dialog, and cancelling skips that
        /// project and moves on. Changed projects with a ProjectPath are written straight to that
        /// path. An exception ends the loop, so the projects after it are not saved.
        /// </summary>
        public static void SaveAllIolinkProjects()
        {
            try
            {
                for (int i = 0; i < listOfIolinkProjects.Count; i++)
                {
                    if (listOfIolinkProjects[i].DocumentIsNew)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "LMS project files (*.bip)|*.bip|All files (*.*)|*.*";
                        // FilterIndex is 1-based, so 2 preselects "All files (*.*)" rather than
                        // the *.bip entry.
                        saveFileDialog.FilterIndex = 2;
                        saveFileDialog.RestoreDirectory = true;

                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (saveFileDialog.FileName != null)
                            {
                                // ProjectPath becomes the chosen file name, the same file-path
                                // form SaveNewIolinkProject stores.
                                listOfIolinkProjects[i].ProjectPath = saveFileDialog.FileName;
                                string jsonString = JsonConvert.SerializeObject(listOfIolinkProjects[i]);
                                File.WriteAllText(saveFileDialog.FileName, jsonString);
                                listOfIolinkProjects[i].DocumentIsNew = false;
                                listOfIolinkProjects[i].DocumentIsChanged = false;
                            }
                        }

                    }
                    else if (listOfIolinkProjects[i].DocumentIsChanged)
                    {
                        // ProjectPath is used directly as the target file name here.
                        if (listOfIolinkProjects[i].ProjectPath != null)
                        {
                            string jsonString = JsonConvert.SerializeObject(listOfIolinkProjects[i]);
                            File.WriteAllText(listOfIolinkProjects[i].ProjectPath, jsonString);
                            listOfIolinkProjects[i].DocumentIsNew = false;
                            listOfIolinkProjects[i].DocumentIsChanged = false;
                        }

                    }
                }
            }
            catch (Exception err)
            {
                shared.exception.ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
            }
        }
    }
}
