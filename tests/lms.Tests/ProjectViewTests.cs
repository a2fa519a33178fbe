/*
 * Tests ObrevexIoLinkProjectView with no master attached: the network card list, opening an IODD
 * file, and the device, parameter, process data and event views built from it. Show hosts the view
 * as a document in a themed DockPanel on a visible form and waits until it is shown. OpenIodd then
 * loads the example IODD through the file dialog, answered by a timer. Controls and handlers are
 * private, so Ui.Field and Ui.Call reach them by name through reflection, and renaming one breaks
 * a test only at run time. Message boxes are answered by type name and their text captured. Close
 * disposes the host form, ending each test's window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using obrevex.app;
using obrevex.devices.iolink;
using TEConcept.IOLink.IODD.Models;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace lms.Tests
{
    /// <summary>The IO-Link project view with no master found: network cards and an IODD opened by hand.</summary>
    [Collection("master")]
    public class ProjectViewTests
    {
        /// <summary>
        /// The collection fixture, built once for every test in the master collection; NicName is
        /// the card on this side of the veth pair.
        /// </summary>
        private readonly MasterNetwork net;

        public ProjectViewTests(MasterNetwork net)
        {
            this.net = net;
        }

        /// <summary>The view as Framework shows it: a document in a themed dock panel, with its project.</summary>
        private static ObrevexIoLinkProjectView Show()
        {
            // Besides emptying devicecat, this copies the data files the program reads from its
            // startup folder.
            Paths.EmptyDeviceCatalogue();
            var host = new Form { Size = new Size(1280, 860) };
            var panel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow, Theme = new VS2015BlueTheme() };
            host.Controls.Add(panel);
            host.Show();
            // The project is built by hand with an empty master list, so the static project list
            // stays untouched.
            var view = new ObrevexIoLinkProjectView { IOLinkProject = new IOLinkProject { UniqueId = Guid.NewGuid(), ProjectName = "View test", ProjectMasterList = new List<IolinkMaster>() } };
            view.Show(panel, DockState.Document);
            // WaitFor pumps messages until the view is visible, failing after its default 30
            // seconds.
            Ui.WaitFor(() => view.Visible);
            return view;
        }

        /// <summary>Clicks "Open IODD..." and answers Mono's file dialog with the file.</summary>
        private static void OpenIodd(ObrevexIoLinkProjectView view, string file)
        {
            // The timer starts before the click, because the click opens a modal dialog and does
            // not return until it closes; the timer ticks inside that dialog's loop.
            var answer = Ui.AnswerFileDialog(file);
            Ui.Field<Button>(view, "buttonOpenIODD").PerformClick();
            // Keeps the timer referenced until the dialog has closed, so it cannot be collected
            // while it is still needed.
            GC.KeepAlive(answer);
        }

        /// <summary>
        /// Calls the named handler directly, with the button as sender, instead of clicking it.
        /// </summary>
        private static void Click(ObrevexIoLinkProjectView view, string handler, string button) => Ui.Call(view, handler, Ui.Field<Button>(view, button), EventArgs.Empty);

        private static string[] Rows(ObjectListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        /// <summary>
        /// The column is found by header text, first match; First throws when no header has that
        /// text.
        /// </summary>
        private static string Cell(ObjectListView list, int row, string column) => list.Items[row].SubItems[list.Columns.Cast<ColumnHeader>().First(c => c.Text == column).Index].Text;

        private static string Text(ObrevexIoLinkProjectView view, string label) => Ui.Field<Label>(view, label).Text;

        /// <summary>Edits a cell as a double click and Enter do: the editor the view's handler gives, then the end of the edit.</summary>
        private static void Edit(ObjectListView list, int row, string column, string text)
        {
            // As on a double click: the view's handler supplies the editor, expected to be the
            // only TextBox among the list's child controls.
            list.StartCellEdit((OLVListItem)list.Items[row], list.Columns.Cast<ColumnHeader>().First(c => c.Text == column).Index);
            list.Controls.OfType<TextBox>().Single().Text = text;
            // Ends the edit and commits the text, as Enter does.
            list.FinishCellEdit();
        }

        /// <summary>
        /// Disposing the host form also disposes the dock panel and the view inside it.
        /// </summary>
        private static void Close(ObrevexIoLinkProjectView view) => view.DockPanel.FindForm().Dispose();

        [Fact]
        public void NetworkCardChoiceIsKeptAndReloadListsNewCardsKeepingIt()
        {
            var settings = IoddFinderService.Settings;
            // Named with the c suffix, so it cannot clash with the a and b ends of the fixture's
            // own pair.
            string extra = "lms" + MasterNetwork.Net + "c";
            Ui.Run(() =>
            {
                // With no saved choice, the list must start with nothing selected.
                settings["LastSelectedInterface"] = "";
                var view = Show();
                var cards = Ui.Field<ToolStripComboBox>(view, "cmbInterFaceList");
                Assert.Contains(net.NicName, cards.Items.Cast<string>());
                Assert.DoesNotContain("lo", cards.Items.Cast<string>());
                Assert.Equal(-1, cards.SelectedIndex);

                cards.SelectedItem = net.NicName;
                // Reload rereads the settings from storage, so the check passes only if selecting
                // the card saved it.
                settings.Reload();
                Assert.Equal(net.NicName, settings["LastSelectedInterface"]);
                try
                {
                    // A new card appears while the view is open; reloading must list it without
                    // losing the selection.
                    MasterNetwork.Sh("ip link add " + extra + " type veth peer name lms" + MasterNetwork.Net + "d");
                    Ui.Field<ToolStripButton>(view, "buttonReloadInterfaces").PerformClick();
                    Assert.Contains(extra, cards.Items.Cast<string>());
                    Assert.Equal(net.NicName, cards.SelectedItem);
                    Close(view);

                    // A view opened later starts on the kept card.
                    view = Show();
                    Assert.Equal(net.NicName, Ui.Field<ToolStripComboBox>(view, "cmbInterFaceList").SelectedItem);
                    Close(view);
                }
                finally
                {
                    // The trailing true and the redirected error keep cleanup from throwing when
                    // the card was never created.
                    MasterNetwork.Sh("ip link del " + extra + " 2>/dev/null; true");
                    // The settings file is the test host's, shared by every run: no card stays chosen for later tests.
                    settings["LastSelectedInterface"] = "";
                    settings.Save();
                }
            });
        }

        [Fact]
        public void OpenIoddShowsDeviceInfoVariantsParametersProcessDataAndEvents()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                Assert.Equal(new[] { "1999", "ExampleVendor", "4711", "Example Distance Sensor", "Distance sensors", "16", "8" },
                    new[] { "labelVendorIdStr", "labelVendorNameStr", "labelDeviceIdStr", "labelDeviceNameStr", "labelDeviceFamilyStr", "labelPdInLengthStr", "labelPdOutLengthStr" }.Select(l => Text(view, l)));
                var variants = Ui.Field<ObjectListView>(view, "objectListViewDeviceVariants");
                Assert.Equal(new[] { "EXD-100", "EXD-200" }, Rows(variants));
                Assert.Equal("Example Distance Sensor 200", Cell(variants, 1, "Name"));
                // After an IODD opens, the third role is expected to be selected; it shows all
                // three parameter groups.
                Assert.Equal(2, Ui.Field<ComboBox>(view, "comboBoxRoleSelector").SelectedIndex);
                Assert.Equal(new[] { "Identification", "Parameter", "Observation" }, Rows(Ui.Field<TreeListView>(view, "treeListViewParameters")));
                Assert.Equal(new[] { "Process data in" }, Rows(Ui.Field<TreeListView>(view, "treeListViewProcessData")));
                Assert.Equal(new[] { "Output" }, Rows(Ui.Field<TreeListView>(view, "treeListViewProcessDataOut")));
                Assert.Empty(Ui.Field<ObjectListView>(view, "objectListViewEvents").Items);
                // Compared in upper case, so the test does not depend on how the language items
                // are cased.
                Assert.Equal(new[] { "EN", "DE" }, Ui.Field<ComboBox>(view, "comboBoxLanguageSelector").Items.Cast<object>().Select(l => l.ToString().ToUpper()));

                // A file that is no IODD is reported, and the device shown stays.
                string bad = Path.GetTempFileName();
                File.WriteAllText(bad, "<NoIodd/>");
                string message = null;
                // Registered before OpenIodd adds its own file dialog timer; each timer matches a
                // different dialog type name, so each answers only its own dialog.
                var answer = Ui.Answer("MessageBoxForm", box => { message = Ui.Field<string>(box, "msgbox_text"); box.Close(); });
                OpenIodd(view, bad);
                Assert.Contains("not an IODD", message);
                // The failed open must leave the device shown before it in place.
                Assert.Equal("4711", Text(view, "labelDeviceIdStr"));
                Close(view);
            });
        }

        [Fact]
        public void ProcessDataInRefreshesAndProcessDataOutIsEditedAndRead()
        {
            Ui.Run(() =>
            {
                var view = Show();
                // Before any IODD is open there is no process data, and refresh does nothing.
                Click(view, "buttonRefreshPdIn_Click", "buttonRefreshPdIn");
                OpenIodd(view, Paths.ExampleIodd);
                var pdIn = Ui.Field<TreeListView>(view, "treeListViewProcessData");
                string before = Cell(pdIn, 0, "Value");
                Click(view, "buttonRefreshPdIn_Click", "buttonRefreshPdIn");
                // A refresh must change the first input value, and the cell must then show what
                // the model's GetValue returns.
                Assert.NotEqual(before, Cell(pdIn, 0, "Value"));
                Assert.Equal(((ProcessDataModel_t)pdIn.GetModelObject(0)).GetValue(), Cell(pdIn, 0, "Value"));

                var pdOut = Ui.Field<TreeListView>(view, "treeListViewProcessDataOut");
                var raw = Ui.Field<TextBox>(view, "textBoxGetPdOut");
                Edit(pdOut, 0, "Value", "200");
                Assert.Equal("200", Cell(pdOut, 0, "Value"));
                Click(view, "buttonGetPdOut_Click", "buttonGetPdOut");
                // The raw output is shown in hex: 200 decimal is 0xC8.
                Assert.Equal("0xC8", raw.Text);

                // A value outside the datatype is refused with a message, and the output keeps its value.
                string message = null;
                var answer = Ui.Answer("MessageBoxForm", box => { message = Ui.Field<string>(box, "msgbox_text"); box.Close(); });
                // Editing the formatted column with 300 must bring up a message box; the raw
                // output must still read 0xC8 afterwards.
                Edit(pdOut, 0, "Formatted Value", "300");
                Assert.False(string.IsNullOrEmpty(message));
                Click(view, "buttonGetPdOut_Click", "buttonGetPdOut");
                Assert.Equal("0xC8", raw.Text);
                Close(view);
            });
        }

        [Fact]
        public void GenerateEventAddsEventsOfTheIoddAndClearEmptiesTheList()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                var events = Ui.Field<ObjectListView>(view, "objectListViewEvents");
                // Each click adds exactly one event, so four clicks give four rows.
                for (int i = 0; i < 4; i++)
                    Click(view, "generateEventButton_Click", "generateEventButton");
                Assert.Equal(4, events.Items.Count);
                for (int i = 0; i < 4; i++)
                {
                    // Code, type and name must belong together as one of the IODD's two events.
                    Assert.Contains(Cell(events, i, "Code") + " " + Cell(events, i, "Type") + " " + Cell(events, i, "Name"),
                        new[] { "36000 Warning Distance out of range", "6144 Error Sensor fault" });
                    Assert.Contains(Cell(events, i, "Mode"), new[] { "SingleShot", "Disappears", "Appears" });
                    Assert.Equal("Master", Cell(events, i, "Origin"));
                }
                Click(view, "clearEventsButton_Click", "clearEventsButton");
                Assert.Empty(events.Items);
                Close(view);
            });
        }

        [Fact]
        public void SelectingADeviceVariantShowsItsIconAndSymbol()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                var icon = Ui.Field<PictureBox>(view, "pictureBoxDeviceVariantIcon");
                var symbol = Ui.Field<PictureBox>(view, "pictureBoxDeviceVariantSymbol");
                // The ?. makes a missing image fail as a size mismatch instead of a null
                // reference.
                Assert.Equal(new Size(16, 16), icon.Image?.Size);
                Assert.Equal(new Size(16, 16), symbol.Image?.Size);
                Image first = icon.Image;
                // Selecting the second variant must replace the icon with a different Image
                // object.
                Ui.Field<ObjectListView>(view, "objectListViewDeviceVariants").SelectedIndex = 1;
                Assert.NotSame(first, icon.Image);
                Assert.NotNull(symbol.Image);
                Close(view);
            });
        }

        [Fact]
        public void RoleAndLanguageSelectionRebuildTheParameterView()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                var roles = Ui.Field<ComboBox>(view, "comboBoxRoleSelector");
                var tree = Ui.Field<TreeListView>(view, "treeListViewParameters");
                // Role 0 hides the Parameter group, role 1 shows Switch Point but not
                // Configuration items, and role 2 shows both.
                roles.SelectedIndex = 0;
                Assert.Equal(new[] { "Identification", "Observation" }, Rows(tree));
                roles.SelectedIndex = 1;
                // Rows lists only visible items, so the rebuilt tree is expanded before nested
                // names are checked.
                tree.ExpandAll();
                Assert.Contains("Switch Point", Rows(tree));
                Assert.DoesNotContain("Configuration items", Rows(tree));
                roles.SelectedIndex = 2;
                tree.ExpandAll();
                Assert.Contains("Configuration items", Rows(tree));

                // German texts, for the same role.
                var languages = Ui.Field<ComboBox>(view, "comboBoxLanguageSelector");
                // Chosen by text, not by position, because only the items' content is known, not
                // their order.
                languages.SelectedIndex = languages.Items.Cast<object>().Select(l => l.ToString().ToUpper()).ToList().IndexOf("DE");
                tree.ExpandAll();
                Assert.Contains("Konfigurationselemente", Rows(tree));
                Assert.Contains("Schaltpunkt", Rows(tree));
                // The device label and the variant names follow the selected language as well.
                Assert.Equal("Beispiel-Abstandssensor", Text(view, "labelDeviceNameStr"));
                Assert.Equal("Beispiel-Abstandssensor 200", Cell(Ui.Field<ObjectListView>(view, "objectListViewDeviceVariants"), 1, "Name"));
                Close(view);
            });
        }

        [Fact]
        public void ValueEditorOfAnEnumeratedParameterLeftUnchangedKeepsTheValue()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                var tree = Ui.Field<TreeListView>(view, "treeListViewParameters");
                tree.ExpandAll();
                // The tree is expanded first, so nested variables are items; First throws when no
                // variable has Index 65.
                int row = Enumerable.Range(0, tree.GetItemCount()).First(i => tree.GetModelObject(i) is VariableModel_t v && v.Index == 65);
                foreach (string column in new[] { "Value", "Formatted Value" })
                {
                    tree.StartCellEdit((OLVListItem)tree.Items[row], tree.Columns.Cast<ColumnHeader>().First(c => c.Text == column).Index);
                    // An enumerated parameter is edited with a ComboBox that starts on the current
                    // value: 2 raw, Auto formatted.
                    var editor = tree.Controls.OfType<ComboBox>().Single();
                    Assert.Equal(column == "Value" ? "2" : "Auto", editor.Text);
                    // Invokes the editor's lost-focus handler by reflection, as if the user left
                    // it without choosing.
                    Ui.Call(editor, "OnLostFocus", EventArgs.Empty);
                    tree.FinishCellEdit();
                    // Lets queued updates run before the cells are checked for their unchanged
                    // values.
                    Ui.Pump(100);
                    Assert.Equal("2", Cell(tree, row, "Value"));
                    Assert.Equal("Auto", Cell(tree, row, "Formatted Value"));
                }
                Close(view);
            });
        }

        /// <summary>
        /// Rejects every model, so a list using it shows no rows until its filter is removed.
        /// </summary>
        private class NoRows : IModelFilter
        {
            public bool Filter(object modelObject) => false;
        }

        [Fact]
        public void RemoveFilterButtonsShowAllRowsAgain()
        {
            Ui.Run(() =>
            {
                var view = Show();
                OpenIodd(view, Paths.ExampleIodd);
                // Each tuple pairs a tree, by field name, with its remove-filter handler and
                // button; all three are checked the same way.
                foreach (var (tree, handler, button) in new[] {
                    ("treeListViewParameters", "buttonRemoveFilter_Click", "buttonRemoveFilter"),
                    ("treeListViewProcessData", "buttonRemovePdInFilter_Click", "buttonRemovePdInFilter"),
                    ("treeListViewProcessDataOut", "buttonPdOutRemoveFilter_Click", "buttonPdOutRemoveFilter") })
                {
                    var list = Ui.Field<TreeListView>(view, tree);
                    // The rows are captured before filtering, so the button must bring back
                    // exactly these rows in the same order.
                    string[] rows = Rows(list);
                    list.ModelFilter = new NoRows();
                    Assert.Empty(list.Items);
                    Click(view, handler, button);
                    Assert.Equal(rows, Rows(list));
                }
                Close(view);
            });
        }
    }
}
