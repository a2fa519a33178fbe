/*
 * Tests the static IOLinkProjectList: adding, renaming, removing, saving and deleting projects,
 * and loading the device and master catalogues into WinForms trees. The tests that touch the list
 * run on the UI thread through Ui.Run. Each first clears the shared list and its event subscribers
 * with Ui.ResetProjectList and empties the device catalogue folder, so earlier tests leave no
 * trace. Saves that open a file dialog are answered by a timer from Ui.AnswerFileDialog or
 * Ui.Answer, started before the call that opens the modal dialog. Errors the list reports through
 * the shared exception event, instead of throwing, are collected with Reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.devices.iolink.Exceptions;
using obrevex.shared.exception;
using Xunit;

namespace lms.Tests
{
    public class ProjectListTests
    {
        /// <summary>
        /// A new folder under the temp path, named by a fresh GUID so that runs never share files;
        /// nothing removes it afterwards.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs action and returns what it reported through the shared exception event.</summary>
        private static List<object> Reported(Action action)
        {
            var reported = new List<object>();
            // The sender is what was reported, so callers can assert its exception type; an action
            // that reports nothing yields an empty list.
            ObrevexSharedCommonExceptionEvent.OnNewExceptionEvent handler = (s, e) => reported.Add(s);
            // The handler is removed in finally, so later reports do not land in this list even
            // when the action throws.
            ObrevexSharedCommonExceptionEvent.OnNewException += handler;
            try { action(); }
            finally { ObrevexSharedCommonExceptionEvent.OnNewException -= handler; }
            return reported;
        }

        [Fact]
        public void ListAddsRenamesAndRemovesProjects()
        {
            Ui.Run(() =>
            {
                Ui.ResetProjectList();
                Paths.EmptyDeviceCatalogue();
                var added = new List<object>();
                var removed = new List<object>();
                // These subscriptions stay on the static events until the next Ui.ResetProjectList
                // drops them.
                IOLinkProjectList.OnIolinkProjectAddedToProjectList += (s, e) => added.Add(s);
                IOLinkProjectList.OnIolinkProjectRemovedFromProjectList += (s, e) => removed.Add(s);

                IOLinkProjectList.AddNewIolinkProject("Line A");
                IOLinkProjectList.AddNewIolinkProject("Line B");
                // This is the live list, not a copy: the removal further down shows in it.
                var list = IOLinkProjectList.listOfIolinkProjects;
                var a = list[0];
                Assert.Equal(new object[] { list[0], list[1] }, added);
                Assert.Equal("Line A", a.ProjectName);
                Assert.True(a.DocumentIsNew);
                // Single fails unless the master catalogue of a new project holds exactly one
                // master.
                Assert.Equal("EXM-800", a.MasterDeviceCatalogue.FentavoMaster.IolinkMaster.Single().key);
                Assert.NotNull(a.VendorDeviceCatalogue.IolinkDeviceTreeNode);

                string renamed = null;
                a.OnIolinkProjectRenamed += (s, e) => renamed = ((IOLinkProject)s).ProjectName;
                a.RenameProject(a, "Pump line");
                Assert.Equal("Pump line", renamed);
                // An empty name is reported, not thrown; Single also fails if it is reported
                // twice. The name stays as it was.
                Assert.IsType<IolinkProjectNoNameFoundException>(Reported(() => a.RenameProject(a, "")).Single());
                Assert.Equal("Pump line", a.ProjectName);

                // A real file at ProjectPath lets the test see that removing the project deletes
                // it; its content is irrelevant.
                string file = Path.Combine(NewFolder(), "Pump line.lmp");
                File.WriteAllText(file, "{}");
                a.ProjectPath = file;
                object deleted = null;
                a.OnIolinkProjectDeleted += (s, e) => deleted = s;
                IOLinkProjectList.RemoveIolinkProject(a);
                Assert.False(File.Exists(file));
                Assert.Equal(new[] { "Line B" }, list.Select(p => p.ProjectName));
                Assert.Same(a, deleted);
                Assert.Equal(new object[] { a }, removed);
            });
        }

        [Fact]
        public void ProjectsAreSavedNewExistingAllAndAsAndDeletedAndACancelledSaveIsReported()
        {
            Ui.Run(() =>
            {
                Ui.ResetProjectList();
                Paths.EmptyDeviceCatalogue();
                string folder = NewFolder();
                IOLinkProjectList.AddNewIolinkProject("Line A");
                IOLinkProjectList.AddNewIolinkProject("Line B");
                var a = IOLinkProjectList.listOfIolinkProjects[0];
                var b = IOLinkProjectList.listOfIolinkProjects[1];
                IOLinkProject Read(string name) => JsonConvert.DeserializeObject<IOLinkProject>(File.ReadAllText(Path.Combine(folder, name)));

                // The first save is cancelled: the timer finds Mono's DialogForm, reaches its
                // CommonDialog through the private owner field and clicks Cancel. One failure is
                // expected, and the project keeps no path.
                var answer = Ui.Answer<Form>(form => Ui.Field<Button>(Ui.Field<CommonDialog>(form, "owner"), "cancelButton").PerformClick(), form => form.GetType().Name == "DialogForm");
                Assert.IsType<SaveIolinkProjectFailedException>(Reported(() => IOLinkProjectList.SaveNewIolinkProject(ref a)).Single());
                Assert.Null(a.ProjectPath);

                // Only a folder is given here; the test expects the file inside it to be named
                // after the project, as Line A.lmp.
                answer = Ui.AnswerFileDialog(folder);
                IOLinkProjectList.SaveNewIolinkProject(ref a);
                Assert.Equal("Line A", Read("Line A.lmp").ProjectName);
                Assert.False(a.DocumentIsNew);

                a.ProjectMasterList.Add(new IolinkMaster { key = "EXM-800" });
                // The project is no longer new, so it is rewritten in place with no dialog; the
                // earlier timer already stopped after its one answer.
                IOLinkProjectList.SaveNewIolinkProject(ref a);
                Assert.Equal("EXM-800", Read("Line A.lmp").ProjectMasterList.Single().key);

                a.ProjectMasterList.Clear();
                a.DocumentIsChanged = true;
                // SaveAll saves a, which is changed, to its own file, and b, which is still new,
                // through the one dialog answered here with the full path b.lmp.
                answer = Ui.AnswerFileDialog(Path.Combine(folder, "b.lmp"));
                IOLinkProjectList.SaveAllIolinkProjects();
                Assert.Empty(Read("Line A.lmp").ProjectMasterList);
                Assert.Equal("Line B", Read("b.lmp").ProjectName);
                Assert.False(a.DocumentIsChanged || b.DocumentIsNew);

                b.ProjectMasterList.Add(new IolinkMaster { key = "EXM-800" });
                // Save as writes a copy named after the file, with the same UniqueId and masters,
                // and leaves b's ProjectPath set to the folder.
                b.SaveAsProject(Path.Combine(folder, "Copy.lmp"));
                Assert.Equal(folder, b.ProjectPath);
                var copy = Read("Copy.lmp");
                Assert.Equal(new object[] { "Copy", b.UniqueId, "EXM-800" }, new object[] { copy.ProjectName, copy.UniqueId, copy.ProjectMasterList.Single().key });

                object deleted = null;
                b.OnIolinkProjectDeleted += (s, e) => deleted = s;
                // The file expected gone is Copy.lmp, the last one written for b.
                IOLinkProjectList.DeleteIolinkProject(b.UniqueId);
                Assert.False(File.Exists(Path.Combine(folder, "Copy.lmp")));
                Assert.Same(b, deleted);

                // a was saved through the list, so its path is the file itself; a new project has none.
                IOLinkProjectList.DeleteIolinkProject(a.UniqueId);
                Assert.False(File.Exists(Path.Combine(folder, "Line A.lmp")));
                IOLinkProjectList.AddNewIolinkProject("Line C");
                // Index 2 holds Line C only if the deletes above left a and b in the list; Line C
                // was never saved, so deleting it must report nothing.
                Assert.Empty(Reported(() => IOLinkProjectList.DeleteIolinkProject(IOLinkProjectList.listOfIolinkProjects[2].UniqueId)));
            });
        }

        [Fact]
        public void CataloguesLoadMastersAndVendorDevicesAsTrees()
        {
            string folder = Paths.EmptyDeviceCatalogue();
            // The vendor folder is named id_name; the tree is expected to show only the part after
            // the underscore.
            string device = Path.Combine(folder, "1999_ExampleVendor", "EXD100");
            Directory.CreateDirectory(device);
            // A device folder without driverobject.json must not become a node: the vendor's
            // Single child is EXD100.
            Directory.CreateDirectory(Path.Combine(folder, "1999_ExampleVendor", "no driver"));
            File.WriteAllText(Path.Combine(device, "driverobject.json"), JsonConvert.SerializeObject(new IolinkDevice
                { ProductName = "EXD100", VendorId = 1999, VersionString = "V1.0", IoLinkRevision = "1.1", ProductId = "EXD-100", ProductVariantId = 1, IoddStatus = "ok" }));
            File.Copy(Path.Combine(Path.GetDirectoryName(Paths.ExampleIodd), "ExampleVendor-EXD100-icon.png"), Path.Combine(device, "ExampleVendor-EXD100-icon.png"));

            var devices = new DeviceCatalogue();
            devices.LoadCatalogue();
            var vendor = devices.IolinkDeviceTreeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("ExampleVendor", vendor.Text);
            var node = vendor.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("EXD100", node.Text);
            // Each device node carries its IolinkDevice as Tag, with IODDPath set to the folder it
            // was read from.
            Assert.Equal(device, ((IolinkDevice)node.Tag).IODDPath);
            // The detail child nodes are expected in this fixed order, with these label texts.
            Assert.Equal(new[] { "Vendor ID: 1999", "Version: V1.0", "IO-Link rev.: 1.1", "Product ID: EXD-100", "Variant ID: 1", "IODD status: ok" },
                node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(devices.ImageList.Images.ContainsKey(node.ImageKey));

            var masters = new MasterDeviceCatalogue();
            masters.LoadCatalogue();
            var master = masters.GetCatalogueAsTreeNode().Nodes.Cast<TreeNode>().Single();
            Assert.Equal("EXM-800", master.Text);
            // The tree node's Tag is the catalogue's own master object, not a copy.
            Assert.Same(masters.FentavoMaster.IolinkMaster[0], master.Tag);
            Assert.Equal(new[] { "EXM-800", "Ethernet" }, master.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
