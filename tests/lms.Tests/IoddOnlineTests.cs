/*
 * Drives the application's main window against a real master on the network given by the
 * MasterNetwork fixture. It checks that a device found on a port gets its IODD fetched into an
 * empty device catalogue. After the master search, the IODD must be unpacked under vendor, device
 * id and version folders, the port's variant list must show both variants and the parameter tree
 * must have roots. The catalogue is then emptied again, and the port's read-configuration button
 * must fetch the file anew and refill the variants.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using fentavo.UI;
using obrevex.app;
using obrevex.devices.iolink;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace lms.Tests
{
    /// <summary>
    /// Tests in the "master" collection share the injected MasterNetwork fixture and do not run in
    /// parallel with each other.
    /// </summary>
    [Collection("master")]
    public class IoddOnlineTests : IClassFixture<IoddFinderService>
    {
        private readonly MasterNetwork network;

        public IoddOnlineTests(MasterNetwork network) { this.network = network; }

        [Fact]
        public void SearchAndReadConfigurationFetchTheMissingIoddAndThePortShowsIt()
        {
            Ui.Run(() =>
            {
                // The project list is static, so clearing it keeps projects from earlier tests out
                // of the new framework.
                IOLinkProjectList.listOfIolinkProjects.Clear();
                // With the catalogue emptied, the IODD found afterwards can only have been
                // fetched.
                string devicecat = Paths.EmptyDeviceCatalogue();
                var framework = new Framework();
                framework.Show();
                Ui.WaitFor(() => framework.Visible && Ui.Field<DockPanel>(framework, "DockPanel").Documents.Any());
                var view = Ui.Field<DockPanel>(framework, "DockPanel").Documents.OfType<ObrevexIoLinkProjectView>().Single();

                Ui.Field<ToolStripComboBox>(view, "cmbInterFaceList").SelectedItem = network.NicName;
                Ui.Field<ToolStripMenuItem>(view, "buttonSearchMasterOnNetwork").PerformClick();
                // The view stays disabled while the search runs, so the test waits up to a minute
                // for it to be enabled again.
                Ui.WaitFor(() => view.Enabled, 60000);
                // On failure, the message shows the last five reports, newest first.
                Assert.True(view.IOLinkProject.ProjectMasterList.Count == 1, "no master: " + string.Join(" | ", Ui.Reports.Reverse().Take(5)));

                // The catalogue stores an IODD under the vendor id and name, then the device id,
                // then the IODD version.
                string folder = Path.Combine(devicecat, "1999_ExampleVendor", "4711", "1.1");
                Assert.True(File.Exists(Path.Combine(folder, "ExampleVendor-EXD100-20260101-IODD1.1.xml")), "not unpacked: " + string.Join(" | ", Ui.Reports.Reverse().Take(5)));
                var device = view.IOLinkProject.ProjectMasterList[0].MasterDevicePorts[0].PortConfig.IoLinkDevice;
                Assert.Equal("EXD-100", device.ProductId);

                var tree = Ui.Field<TreeView>(view, "tvProject");
                tree.SelectedNode = tree.Nodes.Find("portnode_1", true).Single();
                var variants = Ui.Field<ObjectListView>(view, "objectListViewDeviceVariants");
                Assert.Equal(new[] { "EXD-100", "EXD-200" }, Enumerable.Range(0, variants.GetItemCount()).Select(i => ((TEConcept.IOLink.IODD.Types.DeviceVariant_t)variants.GetModelObject(i)).ProductId));
                Assert.NotEmpty(Ui.Field<TreeListView>(view, "treeListViewParameters").Roots.Cast<object>());

                // the port's read configuration fetches it again when it is gone from disk
                Paths.EmptyDeviceCatalogue();
                // Clearing the variants first means a count of two after the click proves that
                // reading the configuration filled them again.
                variants.ClearObjects();
                Ui.Field<Button>(view, "buttonGetConfigX1").PerformClick();
                Assert.True(File.Exists(Path.Combine(folder, "ExampleVendor-EXD100-20260101-IODD1.1.xml")), "not unpacked: " + string.Join(" | ", Ui.Reports.Reverse().Take(5)));
                Assert.Equal(2, variants.GetItemCount());
                framework.Dispose();
            });
        }
    }
}
