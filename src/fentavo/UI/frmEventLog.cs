using System;
using System.Windows.Forms;
using obrevex.shared.controls.eventlog;
using WeifenLuo.WinFormsUI.Docking;

namespace fentavo.UI
{
    /// <summary>
    /// The event log window: hosts the eventlog control and shows the system and application
    /// entries that the program raises.
    /// </summary>
    public class frmEventLog : DockContent
    {
        private eventlog eventlogControl;

        public frmEventLog()
        {
            this.eventlogControl = new eventlog();
            this.eventlogControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.eventlogControl);
            this.Text = "Event log";
            this.Load += this.FrmEventLog_Load;
        }

        private void FrmEventLog_Load(object sender, EventArgs e)
        {
            this.eventlogControl.InitControl((int)eventlog.SelectableEvents.SystemMessages);
            this.eventlogControl.InitControl((int)eventlog.SelectableEvents.ApplicationMessages);
        }
    }
}
