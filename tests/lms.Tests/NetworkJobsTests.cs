/*
 * Runs the project view's network features the way a user does: choosing a card and searching,
 * selecting tree nodes, reading and writing port configuration, login prompts, writing all ports
 * at once, and reading and writing device parameters. The master is the MasterNetwork fixture's,
 * and the IODDfinder is the IoddFinderService class fixture. Start puts the example IODD into an
 * empty device catalogue, clears the last chosen card, records application log entries in log and
 * returns the single project view of a new Framework. Searched adds a search on the master's card.
 * Tests that change port modes restore them in finally blocks to the layout the assertions assume:
 * port 1 IO-Link autostart and ports 2 to 8 digital input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using fentavo.UI;
using Timer = System.Windows.Forms.Timer;
using obrevex.app;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.shared;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace lms.Tests
{
    /// <summary>The project view's network jobs as a user runs them, against the master stand-in.</summary>
    [Collection("master")]
    public class NetworkJobsTests : IClassFixture<IoddFinderService>
    {
        private readonly MasterNetwork net;
        /// <summary>
        /// Holds text and colour of application entries. xUnit creates a new instance for each
        /// test, so each test starts with an empty list.
        /// </summary>
        private readonly List<Tuple<string, Color>> log = new List<Tuple<string, Color>>();

        /// <summary>
        /// Asking for the IoddFinderService fixture makes xUnit create it for this class, even
        /// though the constructor keeps no reference to it.
        /// </summary>
        public NetworkJobsTests(MasterNetwork net, IoddFinderService finder) { this.net = net; }

        /// <summary>The main window with its first project's view, the made-up IODD in devicecat.</summary>
        private ObrevexIoLinkProjectView Start()
        {
            IOLinkProjectList.listOfIolinkProjects.Clear();
            // The folder path uses vendor id and name, device id and IO-Link revision, the same
            // values written to driverobject.json below. The view later shows "ExampleVendor" and
            // "4711" from this entry.
            string folder = Path.Combine(Paths.EmptyDeviceCatalogue(), "1999_ExampleVendor", "4711", "1.1");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Paths.ExampleIodd)))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "driverobject.json"), "{\"VendorId\":1999,\"VendorName\":\"ExampleVendor\",\"DeviceId\":4711,\"ProductId\":\"EXD-100\",\"ProductName\":\"Example Distance Sensor\",\"IoLinkRevision\":\"1.1\"}");
            // An empty LastSelectedInterface means no card is preselected, which the no-card
            // search case relies on.
            IoddFinderService.Settings["LastSelectedInterface"] = "";
            // Records only application entries. The cast fails if the sender is not an
            // AppLogEntry.
            FentavoEventHandler.OnNewApplicationEntry += (s, e) => log.Add(Tuple.Create(((AppLogEntry)s).Text, ((AppLogEntry)s).Color));
            var framework = new Framework();
            framework.Show();
            Ui.WaitFor(() => framework.Visible && Ui.Field<DockPanel>(framework, "DockPanel").Documents.Any());
            return Ui.Field<DockPanel>(framework, "DockPanel").Documents.OfType<ObrevexIoLinkProjectView>().Single();
        }

        /// <summary>Chooses the card (null: none, as at the first start) and clicks search, as the user does.</summary>
        private void Search(ObrevexIoLinkProjectView view, string card)
        {
            // With null the combo box keeps whatever it holds, so the search runs with no card
            // chosen.
            if (card != null) Ui.Field<ToolStripComboBox>(view, "cmbInterFaceList").SelectedItem = card;
            Ui.Field<ToolStripMenuItem>(view, "buttonSearchMasterOnNetwork").PerformClick();
            // Returns once the view is enabled again, waiting at most 60000.
            Ui.WaitFor(() => view.Enabled, 60000);
        }

        /// <summary>Started and searched on the master's card.</summary>
        private ObrevexIoLinkProjectView Searched()
        {
            var view = Start();
            Search(view, net.NicName);
            Assert.Single(view.IOLinkProject.ProjectMasterList);
            return view;
        }

        /// <summary>Selects the tree node, as a click on it does.</summary>
        private static void Select(ObrevexIoLinkProjectView view, string node)
        {
            var tree = Ui.Field<TreeView>(view, "tvProject");
            // Finds the node by key through all levels of the tree. First throws when no node has
            // that key.
            tree.SelectedNode = tree.Nodes.Find(node, true).First();
            Ui.Pump(100);
        }

        private static void Click(ObrevexIoLinkProjectView view, string button)
        {
            Ui.Field<Button>(view, button).PerformClick();
            Ui.Pump(100);
        }

        /// <summary>
        /// Unlike the master in MasterTests this one carries the login, so WritePort can change the
        /// configuration.
        /// </summary>
        private IolinkMaster Master() => new IolinkMaster { ip = net.MasterIp, MasterUserName = MasterNetwork.User, MasterPassword = MasterNetwork.Password };

        private FentavoMasterPortConfiguration ReadPort(int port)
        {
            var config = new FentavoMasterPortConfiguration();
            // The result of the read is ignored. If it fails, the returned object keeps its
            // defaults and the caller's assertion shows the difference.
            config.GetPortConfiguration(Master(), port);
            return config;
        }

        private void WritePort(int port, string mode, string iq) =>
            new FentavoMasterPortConfiguration { Mode = mode, IqConfiguration = iq }.SetPortConfiguration(Master(), port);

        /// <summary>
        /// Arranges the answer to the next login dialog. When a message callback is given, the
        /// message box is arranged from inside the dialog callback, before OK closes the dialog,
        /// and its timer is kept in the static box field.
        /// </summary>
        private static Timer Login(string password, Action<string> message = null) => Ui.Answer<CredentialAdmin>(d =>
        {
            d.UserName = MasterNetwork.User;
            d.Password = password;
            if (message != null)
                box = Ui.AnswerMessageBox(message);
            d.DialogResult = DialogResult.OK;
        });

        private static Timer box;

        /// <summary>
        /// Disposes the main window that holds the view's dock panel, which ends the test's window.
        /// </summary>
        private static void Close(ObrevexIoLinkProjectView view) => view.DockPanel.FindForm().Dispose();

        [Fact]
        public void SearchFindsTheMasterOnTheChosenCardAndNoCardGivesARedEntry()
        {
            Ui.Run(() =>
            {
                var view = Start();
                // With no card chosen the search only logs a red entry. InitializeNewMasterDevice
                // returns null for an address where no master answers.
                Search(view, null);
                Assert.Contains(log, l => l.Item1.StartsWith("Please select an interface") && l.Item2 == Color.Red);
                Assert.Null(Ui.Call(view, "InitializeNewMasterDevice", "127.0.0.1:1"));

                Search(view, net.NicName);
                var master = view.IOLinkProject.ProjectMasterList.Single();
                Assert.Equal(net.MasterIp, master.ip);
                Assert.Equal("EXM-800", master.key);
                // A found master has 8 ports. The device on port 1 is identified, and port X1's
                // selector shows IO-Link.
                Assert.Equal(8, master.MasterDevicePorts.Count);
                Assert.Equal("EXD-100", master.MasterDevicePorts[0].PortConfig.IoLinkDevice.ProductId);
                var tree = Ui.Field<TreeView>(view, "tvProject");
                Assert.Equal("EXM-800", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal(net.MasterIp, Ui.Field<TextBox>(view, "txtIp").Text);
                Assert.Equal("IO-Link", Ui.Field<ComboBox>(view, "comboBoxConfigX1A").SelectedItem);

                // With the IODDfinder out of reach the master is still found, its device without a description.
                string url = IoddFinderService.Setting;
                // The finder URL points where nothing answers and is restored in finally, so a
                // failing search cannot leave it changed for other tests.
                IoddFinderService.Setting = "http://127.0.0.1:1/api/";
                try { Search(view, net.NicName); }
                finally { IoddFinderService.Setting = url; }
                Assert.Equal("EXD-100", view.IOLinkProject.ProjectMasterList.Single().MasterDevicePorts[0].PortConfig.IoLinkDevice.ProductId);
                Close(view);
            });
        }

        [Fact]
        public void SelectingAPortShowsTheDeviceIoddAndSelectingTheMasterItsDetails()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                Select(view, "portnode_1");
                // Selecting a port with an IO-Link device opens tab index 1 and fills vendor,
                // device id and the parameter tree from the catalogue entry.
                Assert.Equal(1, Ui.Field<TabControl>(view, "tabControlPort").SelectedIndex);
                Assert.True(Ui.Field<TableLayoutPanel>(view, "tableLayoutIolink").Visible);
                Assert.Equal("ExampleVendor", Ui.Field<Label>(view, "labelVendorNameStr").Text);
                Assert.Equal("4711", Ui.Field<Label>(view, "labelDeviceIdStr").Text);
                Assert.NotEmpty(Ui.Field<BrightIdeasSoftware.TreeListView>(view, "treeListViewParameters").Roots.Cast<object>());

                // Port X8 in IO-Link mode, processed last, shows the IO-Link panel as every port in that mode does.
                var master = view.IOLinkProject.ProjectMasterList[0];
                // Only the model changes; InitGraphicalMasterViewWithData redraws from it. The
                // mode is set back afterwards so later assertions see the usual port layout.
                master.MasterDevicePorts[7].PortConfig.Mode = "IOLINK_AUTOSTART";
                Ui.Call(view, "InitGraphicalMasterViewWithData");
                Assert.True(Ui.Field<TableLayoutPanel>(view, "tableLayoutIolink").Visible);
                master.MasterDevicePorts[7].PortConfig.Mode = "DIGITAL_INPUT";

                Select(view, "master_0");
                // Selecting the master node opens tab index 0 with the master's product name.
                Assert.Equal(0, Ui.Field<TabControl>(view, "tabControlPort").SelectedIndex);
                Assert.Equal("Example IO-Link Master 8 Ports", Ui.Field<TextBox>(view, "txtProductName").Text);

                // A description folder without an XML file: the port is shown, nothing is loaded.
                string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(empty);
                // The device now points at a folder with no XML file. The port tab still opens and
                // the device id is still shown.
                master.MasterDevicePorts[0].PortConfig.IoLinkDevice.IODDPath = empty;
                Select(view, "portnode_1");
                Assert.Equal(1, Ui.Field<TabControl>(view, "tabControlPort").SelectedIndex);
                Assert.Equal("4711", Ui.Field<Label>(view, "labelDeviceIdStr").Text);

                // A device dropped on the master node instead of a port node is ignored.
                var tree = Ui.Field<TreeView>(view, "tvProject");
                var node = tree.Nodes.Find("master_0", true).First();
                // The drop point is two pixels inside the master node, converted to screen
                // coordinates because DragEventArgs carries screen positions.
                var at = tree.PointToScreen(new Point(node.Bounds.X + 2, node.Bounds.Y + 2));
                var dropped = new IolinkDevice();
                Ui.Call(view, "tvProject_DragDrop", tree, new DragEventArgs(new DataObject(dropped), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                // No port may end up holding the dropped device, which shows that a drop on the
                // master node changes nothing.
                Assert.DoesNotContain(master.MasterDevicePorts, p => p.PortConfig.IoLinkDevice == dropped);
                Close(view);
            });
        }

        [Fact]
        public void ReadPortConfigurationAndStateShowWhatTheMasterHolds()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                // The login is stored on the project's own master, so the buttons below do not ask
                // for it.
                view.IOLinkProject.ProjectMasterList[0].MasterUserName = MasterNetwork.User;
                view.IOLinkProject.ProjectMasterList[0].MasterPassword = MasterNetwork.Password;
                Select(view, "portnode_3");
                // The master is changed behind the view's back. Reading the configuration must
                // then show the new mode in both selectors, in the model and on the master.
                WritePort(3, "DIGITAL_OUTPUT", "DIGITAL_OUTPUT");
                try
                {
                    Click(view, "buttonGetConfigX3");
                    Assert.Equal("Digital Output", Ui.Field<ComboBox>(view, "comboBoxConfigX3A").SelectedItem);
                    Assert.Equal("Digital Output", Ui.Field<ComboBox>(view, "comboBoxConfigX3B").SelectedItem);
                    Assert.Equal("DIGITAL_OUTPUT", view.IOLinkProject.ProjectMasterList[0].MasterDevicePorts[2].PortConfig.Mode);
                    Assert.Equal("DIGITAL_OUTPUT", ReadPort(3).IqConfiguration);
                }
                finally { WritePort(3, "DIGITAL_INPUT", "DIGITAL_INPUT"); }

                // An IO-Link port with nothing plugged in: the master has no identification for it.
                Select(view, "portnode_2");
                // IO-Link mode with no device attached: the read still finishes and logs its final
                // entry. Selecting the port again then opens tab index 2 instead of the device
                // tab.
                WritePort(2, "IOLINK_AUTOSTART", "DIGITAL_INPUT");
                try
                {
                    Click(view, "buttonGetConfigX2");
                    Assert.Equal("IO-Link", Ui.Field<ComboBox>(view, "comboBoxConfigX2A").SelectedItem);
                    Assert.Equal("Get configuration finished...", log.Last().Item1);
                    Select(view, "portnode_2");
                    Assert.Equal(2, Ui.Field<TabControl>(view, "tabControlPort").SelectedIndex);
                }
                finally { WritePort(2, "DIGITAL_INPUT", "DIGITAL_INPUT"); }

                Select(view, "portnode_1");
                Click(view, "buttonGetStateX1");
                // Reading the state of port 1 shows the master's status text in txtStateX1A.
                Assert.Equal("DEVICE_ONLINE", Ui.Field<TextBox>(view, "txtStateX1A").Text);
                Close(view);
            });
        }

        /// <summary>A new choice in a port's selector is written at once (buttonSetConfig_Click).</summary>
        [Fact]
        public void WritePortConfigurationAsksForTheLoginAndRefusesAWrongOne()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                Select(view, "portnode_2");
                try
                {
                    string message = null;
                    // Changing the selector writes at once and asks for a login. With a wrong one
                    // the message is shown, the master keeps digital input and the selector goes
                    // back to "Digital Input".
                    var dialog = Login("wrong", m => message = m);
                    Ui.Field<ComboBox>(view, "comboBoxConfigX2A").SelectedItem = "Digital Output";
                    Assert.Equal("The username and/or password is wrong!", message);
                    Assert.Equal("DIGITAL_INPUT", ReadPort(2).Mode);
                    Assert.Equal("Digital Input", Ui.Field<ComboBox>(view, "comboBoxConfigX2A").SelectedItem);

                    // With the right login the same change reaches the master and the selector
                    // keeps it.
                    dialog = Login(MasterNetwork.Password);
                    Ui.Field<ComboBox>(view, "comboBoxConfigX2A").SelectedItem = "Digital Output";
                    Assert.Equal("DIGITAL_OUTPUT", ReadPort(2).Mode);
                    Assert.Equal("Digital Output", Ui.Field<ComboBox>(view, "comboBoxConfigX2A").SelectedItem);
                }
                finally { WritePort(2, "DIGITAL_INPUT", "DIGITAL_INPUT"); }
                Close(view);
            });
        }

        [Fact]
        public void WriteAllPortsSetsEveryPortOfTheMaster()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                try
                {
                    // Channel A of every port is set to "Deactivated" and channel B to "Digital
                    // Output". After one click every port must report DEACTIVATED and
                    // DIGITAL_OUTPUT, with no red entry logged.
                    Ui.Field<ComboBox>(view, "cmbChannelAall").SelectedItem = "Deactivated";
                    Ui.Field<ComboBox>(view, "cmbChannelBall").SelectedItem = "Digital Output";
                    var dialog = Login(MasterNetwork.Password);
                    Click(view, "buttonSetAllPorts");
                    for (int port = 1; port <= 8; port++)
                    {
                        Assert.Equal("DEACTIVATED", ReadPort(port).Mode);
                        Assert.Equal("DIGITAL_OUTPUT", ReadPort(port).IqConfiguration);
                    }
                    Assert.DoesNotContain(log, l => l.Item2 == Color.Red);
                }
                finally
                {
                    // Puts back port 1 as IO-Link autostart and ports 2 to 8 as digital input, the
                    // layout the other tests start from.
                    WritePort(1, "IOLINK_AUTOSTART", "DIGITAL_INPUT");
                    for (int port = 2; port <= 8; port++) WritePort(port, "DIGITAL_INPUT", "DIGITAL_INPUT");
                }
                Close(view);
            });
        }

        [Fact]
        public void SetCredentialsAsksAgainEvenWhenALoginIsStored()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                var master = view.IOLinkProject.ProjectMasterList[0];
                // A login is already stored, yet the button opens the dialog again and replaces
                // both values with what was typed.
                master.MasterUserName = "old";
                master.MasterPassword = "old";
                var dialog = Login(MasterNetwork.Password);
                Click(view, "buttonSetCredentials");
                Assert.Equal(MasterNetwork.User, master.MasterUserName);
                Assert.Equal(MasterNetwork.Password, master.MasterPassword);
                Close(view);
            });
        }

        /// <summary>Port X1 selected, the parameter page shown, all rows expanded.</summary>
        private static BrightIdeasSoftware.TreeListView Parameters(ObrevexIoLinkProjectView view)
        {
            Select(view, "portnode_1");
            var tabs = Ui.Field<TabControl>(view, "tabControl");
            tabs.SelectedTab = Ui.Field<TabPage>(view, "tabPageParameters");
            var parameters = Ui.Field<BrightIdeasSoftware.TreeListView>(view, "treeListViewParameters");
            // ExpandAll makes nested parameter rows into list items, so Row can find them by item
            // index.
            parameters.ExpandAll();
            return parameters;
        }

        /// <summary>
        /// Returns the item index of the first row whose model is a variable with the given IODD
        /// index. First throws if none is shown.
        /// </summary>
        private static int Row(BrightIdeasSoftware.TreeListView parameters, int index) =>
            Enumerable.Range(0, parameters.GetItemCount()).First(i => parameters.GetModelObject(i) is TEConcept.IOLink.IODD.Models.VariableModel_t v && v.Index == index);

        /// <summary>
        /// Reads the displayed text of the row's cell in the parameter value column.
        /// </summary>
        private static string Value(ObrevexIoLinkProjectView view, BrightIdeasSoftware.TreeListView parameters, int index) =>
            parameters.Items[Row(parameters, index)].SubItems[Ui.Field<BrightIdeasSoftware.OLVColumn>(view, "olvColumnParameterValue").Index].Text;

        [Fact]
        public void ReadOneParameterAndReadAllParameters()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                var parameters = Parameters(view);
                var system = new List<string>();
                // Collects system log entries. The test requires none to appear while parameters
                // are read.
                FentavoEventHandler.OnNewSystemLogEntry += (s, e) => system.Add(((obrevex.shared.EventLogEntry)s).Text);
                // Reading the selected row fills index 21 only. Index 23 still lacks the value
                // that Read all fills in below.
                parameters.SelectedIndex = Row(parameters, 21);
                Click(view, "buttonReadParameter");
                Assert.Equal("SN000123", Value(view, parameters, 21));
                Assert.NotEqual("1.0.0", Value(view, parameters, 23));

                Click(view, "buttonReadParameterAll");
                // Read all disables its button while it runs, so the test waits until the button
                // is enabled again before checking values.
                Ui.WaitFor(() => Ui.Field<Button>(view, "buttonReadParameterAll").Enabled);
                Assert.Equal("1.0.0", Value(view, parameters, 23));
                Assert.Equal("0x07 0xD1", Value(view, parameters, 40));
                Assert.Empty(system);
                Close(view);
            });
        }

        [Fact]
        public void WriteAParameterAndReadItBack()
        {
            Ui.Run(() =>
            {
                var view = Searched();
                var dialog = Login(MasterNetwork.Password);
                // The login is stored first so the parameter write does not stop at a dialog.
                Click(view, "buttonSetCredentials");
                var parameters = Parameters(view);
                int row = Row(parameters, 64);
                parameters.SelectedIndex = row;
                // Opens the value cell's editor, types into the TextBox it creates and commits the
                // edit, as a user would.
                parameters.StartCellEdit((BrightIdeasSoftware.OLVListItem)parameters.Items[row], Ui.Field<BrightIdeasSoftware.OLVColumn>(view, "olvColumnParameterValue").Index);
                ((TextBox)parameters.Controls.OfType<TextBox>().Single()).Text = "750";
                parameters.FinishCellEdit();
                Click(view, "buttonWriteParameter");
                Assert.Equal("750", Value(view, parameters, 64));
                using (var client = new WebClient())
                    Assert.Equal("{\"value\":[2,238]}", client.DownloadString("http://" + net.MasterIp + "/iolink/v1/devices/Master1Port1/parameters/64/value"));
                Close(view);
            });
        }
    }
}
