using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fentavo.UI;
using obrevex.app;
using obrevex.devices.iolink;
using obrevex.shared;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace lms.Tests
{
    public class MainWindowTests
    {
        private static Framework Start()
        {
            IOLinkProjectList.listOfIolinkProjects.Clear();
            Paths.EmptyDeviceCatalogue();
            var framework = new Framework();
            framework.Show();
            Ui.WaitFor(() => framework.Visible && Ui.Field<DockPanel>(framework, "DockPanel").Documents.Any());
            return framework;
        }

        [Fact]
        public void StartShowsDockPanelEventLogAndFirstProject()
        {
            Ui.Run(() =>
            {
                var framework = Start();
                var panel = Ui.Field<DockPanel>(framework, "DockPanel");
                var log = panel.Contents.OfType<frmEventLog>().Single();
                Assert.Equal(DockState.DockRight, log.DockState);
                var view = panel.Documents.OfType<ObrevexIoLinkProjectView>().Single();
                Assert.Equal("IO-Link project 1", view.Text);
                Assert.Same(IOLinkProjectList.listOfIolinkProjects.Single(), view.IOLinkProject);
                framework.Dispose();
            });
        }
    }
}
