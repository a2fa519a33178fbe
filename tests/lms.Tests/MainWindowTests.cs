/*
 * Drives the main window through its menu items and checks the docked layout, event log colours,
 * the version dialog, exit and the life of a project from creation to reopening. Start resets the
 * shared project list and device catalogue, shows a Framework and waits until a document is
 * docked, so each in-process test begins with one project and disposes the window itself. Private
 * controls are reached by field name through Ui.Field. Dialogs are answered by callbacks set up
 * with Ui.Answer or Ui.AnswerFileDialog before the click that opens them. The exit test runs the
 * window in a separate csharp process, because it expects the click to end the process it runs in.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fentavo.UI;
using obrevex.app;
using obrevex.devices.iolink;
using obrevex.shared;
using obrevex.shared.controls.eventlog;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace lms.Tests
{
    public class MainWindowTests
    {
        private static Framework Start()
        {
            Ui.ResetProjectList();
            Paths.EmptyDeviceCatalogue();
            var framework = new Framework();
            framework.Show();
            // Waiting for a docked document as well as visibility means callers can look up the
            // first project view as soon as Start returns.
            Ui.WaitFor(() => framework.Visible && Ui.Field<DockPanel>(framework, "DockPanel").Documents.Any());
            return framework;
        }

        /// <summary>
        /// Keeps only project views, in the dock panel's document order, so index 1 is the second
        /// project.
        /// </summary>
        private static ObrevexIoLinkProjectView[] Views(Framework framework) =>
            Ui.Field<DockPanel>(framework, "DockPanel").Documents.OfType<ObrevexIoLinkProjectView>().ToArray();

        /// <summary>
        /// Looks the menu item up by its field name, then PerformClick raises its Click handler the
        /// way a user click does.
        /// </summary>
        private static void Click(Framework framework, string item) => Ui.Field<ToolStripMenuItem>(framework, item).PerformClick();

        [Fact]
        public void StartShowsDockPanelEventLogAndFirstProject()
        {
            Ui.Run(() =>
            {
                var framework = Start();
                var panel = Ui.Field<DockPanel>(framework, "DockPanel");
                // Single fails if the event log is missing from the panel or docked twice.
                var log = panel.Contents.OfType<frmEventLog>().Single();
                Assert.Equal(DockState.DockRight, log.DockState);
                var view = panel.Documents.OfType<ObrevexIoLinkProjectView>().Single();
                Assert.Equal("IO-Link project 1", view.Text);
                // Assert.Same requires the view to hold the very project object from the static
                // list.
                Assert.Same(IOLinkProjectList.listOfIolinkProjects.Single(), view.IOLinkProject);
                framework.Dispose();
            });
        }

        [Fact]
        public void EventLogShowsApplicationAndSystemEntriesInTheirColour()
        {
            Ui.Run(() =>
            {
                var framework = Start();
                var log = Ui.Field<DockPanel>(framework, "DockPanel").Contents.OfType<frmEventLog>().Single();
                // Entries appear in the RichTextBox nested inside the log form's eventlog control.
                var box = Ui.Field<RichTextBox>(Ui.Field<eventlog>(log, "eventlogControl"), "richTextBox1");
                // Both events are raised directly with their own colours, so the test checks that
                // the log keeps each entry's colour instead of applying one of its own.
                FentavoEventHandler.NewApplicationEntryEvent(new AppLogEntry { Text = "application entry", Color = Color.Red }, EventArgs.Empty);
                FentavoEventHandler.NewSystemLogEntryEvent(new obrevex.shared.EventLogEntry { Text = "system entry", Color = Color.Blue }, EventArgs.Empty);
                foreach (var (text, color) in new[] { ("application entry", Color.Red), ("system entry", Color.Blue) })
                {
                    // IndexOf and LastIndexOf must agree, so each text appears exactly once; a
                    // duplicated entry fails here.
                    int at = box.Text.IndexOf(text);
                    Assert.True(at >= 0, box.Text);
                    Assert.Equal(box.Text.LastIndexOf(text), at);
                    // Selects one character inside the entry, so SelectionColor is the colour that
                    // character was written in; ToArgb compares colour values instead of Color
                    // identities.
                    box.Select(at + 1, 1);
                    Assert.Equal(color.ToArgb(), box.SelectionColor.ToArgb());
                }
                framework.Dispose();
            });
        }

        [Fact]
        public void VersionInformationShowsTitleProductAndVersion()
        {
            Ui.Run(() =>
            {
                var framework = Start();
                string[] shown = null;
                // shown stays null if the dialog never opens, and Assert.Contains then fails. The
                // callback records the dialog title and every label text, then accepts the dialog.
                var answer = Ui.Answer<VersionInfo>(dialog =>
                {
                    shown = new[] { dialog.Text }.Concat(dialog.Controls.OfType<Label>().Select(l => l.Text)).ToArray();
                    dialog.AcceptButton.PerformClick();
                });
                Click(framework, "ToolItemVersionInformation");
                Assert.Contains("About lms", shown);
                Assert.Contains("LMS LioN Management Suite", shown);
                Assert.Contains("Version 1.0.0.0", shown);
                framework.Dispose();
            });
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            // A Guid in the name keeps script files from separate runs apart in the shared temp
            // folder.
            string script = Path.Combine(Path.GetTempPath(), "lms-exit-" + Guid.NewGuid() + ".cs");
            // The script loads lms.exe from the test output folder, creates and shows a Framework,
            // fetches its private exit item by reflection, prints "shown" when the form is
            // visible, clicks exit and only then prints "alive".
            File.WriteAllText(script,
                "var form = (System.Windows.Forms.Form)System.Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lms.exe") + "\").GetType(\"fentavo.UI.Framework\"));\n" +
                "form.Show();\n" +
                "var exit = (System.Windows.Forms.ToolStripMenuItem)form.GetType().GetField(\"exitToolStripMenuItem\", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);\n" +
                "System.Console.WriteLine(form.Visible ? \"shown\" : \"hidden\");\n" +
                "exit.PerformClick();\n" +
                "System.Console.WriteLine(\"alive\");\n");
            // Redirecting standard output requires UseShellExecute to be false. MONO_PATH makes
            // Mono search the test folder for the assemblies lms.exe needs.
            var start = new ProcessStartInfo("csharp", "-r:System.Windows.Forms \"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (var child = Process.Start(start))
            {
                // Output is read to its end before waiting, so a full pipe cannot block the child
                // while the test waits for it to exit. WaitForExit then allows at most 60000 ms.
                string output = child.StandardOutput.ReadToEnd();
                Assert.True(child.WaitForExit(60000));
                Assert.Contains("shown", output);
                // "alive" missing from the output means the process ended inside the exit click.
                Assert.DoesNotContain("alive", output);
            }
            // The script is deleted only when every assertion above passed.
            File.Delete(script);
        }

        [Fact]
        public void ProjectHandlersNewRenameSaveSaveAsCloseOpen()
        {
            Ui.Run(() =>
            {
                var framework = Start();
                // Each run saves into its own new temp folder, so files from earlier runs cannot
                // satisfy the File.Exists checks.
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(folder);

                // A new project is appended after project 1 and numbered 2, with a matching view
                // at index 1.
                Click(framework, "newProjectToolStripMenuItem");
                var list = IOLinkProjectList.listOfIolinkProjects;
                Assert.Equal(new[] { "IO-Link project 1", "IO-Link project 2" }, list.Select(p => p.ProjectName));
                var second = list[1];
                Assert.Equal(new[] { "IO-Link project 1", "IO-Link project 2" }, Views(framework).Select(v => v.Text));
                Assert.Same(second, Views(framework)[1].IOLinkProject);

                // Rename acts on project 2, the newest one. The answer fills in the new name and
                // accepts before the rename item is clicked.
                var rename = Ui.Answer<ProjectRename>(dialog => { dialog.NewProjectName = "Pump line"; dialog.AcceptButton.PerformClick(); });
                Click(framework, "renameProjectToolStripMenuItem");
                Assert.Equal("Pump line", second.ProjectName);
                Assert.Equal("Pump line", Views(framework)[1].Text);

                // A master is added straight to the model so the saved file has content that can
                // be checked after reopening.
                second.ProjectMasterList.Add(new IolinkMaster { key = "EXM-800", ip = "192.168.1.2" });
                // Save is given only the folder; the file name comes from the project name, giving
                // "Pump line.lmp". DocumentIsNew is false after a successful save.
                var save = Ui.AnswerFileDialog(folder);
                Click(framework, "saveProjectToolStripMenuItem");
                string saved = Path.Combine(folder, "Pump line.lmp");
                Assert.True(File.Exists(saved));
                Assert.False(second.DocumentIsNew);

                // Save As writes to the chosen file and retitles the view after that file's name
                // without the extension, "Copy".
                var saveAs = Ui.AnswerFileDialog(Path.Combine(folder, "Copy.lmp"));
                Click(framework, "saveProjectAsToolStripMenuItem");
                Assert.True(File.Exists(Path.Combine(folder, "Copy.lmp")));
                Assert.Equal("Copy", Views(framework)[1].Text);

                // Close removes project 2 from both the static list and the dock panel.
                Click(framework, "closeProjectToolStripMenuItem");
                Assert.Equal(new[] { "IO-Link project 1" }, list.Select(p => p.ProjectName));
                Assert.Equal(new[] { "IO-Link project 1" }, Views(framework).Select(v => v.Text));

                // Reopens the first file, written while the project was still named "Pump line".
                // The project is appended to the list, and its view holds the same object with the
                // saved master key.
                var open = Ui.AnswerFileDialog(saved);
                Click(framework, "openProjectToolStripMenuItem");
                Assert.Equal(new[] { "IO-Link project 1", "Pump line" }, list.Select(p => p.ProjectName));
                var opened = Views(framework)[1];
                Assert.Equal("Pump line", opened.Text);
                Assert.Same(list[1], opened.IOLinkProject);
                Assert.Equal("EXM-800", opened.IOLinkProject.ProjectMasterList.Single().key);
                framework.Dispose();
            });
        }
    }
}
