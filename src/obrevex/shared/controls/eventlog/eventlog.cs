/*
 * Shows log lines from static events in a docked rich text box, each line in its own color.
 * InitControl picks one of four static events and subscribes to it. When that event fires, a
 * handler runs on the control's UI thread, appends the colored line and scrolls to it. Dispose
 * removes all four subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using fentavo.shared;

namespace obrevex.shared.controls.eventlog
{
    public partial class eventlog : UserControl
    {
        /// <summary>
        /// InitControl subscribes to the static events of FentavoEventHandler, not to this instance.
        /// </summary>
        public FentavoEventHandler EventListener { get; set; }
        public eventlog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each call adds one more subscription, so calling it twice with the same value shows each
        /// entry twice. A value outside the enum subscribes nothing.
        /// </summary>
        public void InitControl(int SelectedEvent ) {
            this.Invoke( new MethodInvoker(() => {
                
                switch( SelectedEvent ) {
                    case (int)SelectableEvents.LionPUpdate:
                        FentavoEventHandler.OnUpdateToolLogEntry += EventListener_OnUpdateToolLogEntry;
                    break;
                    case (int)SelectableEvents.SystemMessages:
                        FentavoEventHandler.OnNewSystemLogEntry += EventListener_OnNewLogEntry;
                        break;
                    case (int)SelectableEvents.BootWizzard:
                        FentavoEventHandler.OnBootWizzardLogEntry += EventListener_OnBootWizzardLogEntry;
                        break;
                    case (int)SelectableEvents.ApplicationMessages:
                        FentavoEventHandler.OnNewApplicationEntry += EventListener_OnNewApplicationEntry;
                        break;
                }
            }));
        }

        private void EventListener_OnUpdateToolLogEntry( object sender, EventArgs e ) {
            this.Invoke( new MethodInvoker( () => {
                var log = sender as UpdateLog;
                // The date becomes whole seconds since 1970-01-01. For example, 1970-01-01
                // 00:01:40 gives 100.
                int unixTime = ( int )log.LogDate.Subtract( new DateTime( 1970, 1, 1 ) ).TotalSeconds;
                var line = string.Empty;
                // With no IP, two extra tabs stand in for the IP column.
                if( log.IP == null )
                    line = string.Format( "{0}\t\t\t{1}", unixTime, log.Message );
                else
                line = string.Format("{0}\t{1}\t{2}", unixTime, log.IP, log.Message );
                richTextBox1.AppendText("\r\n");
                // Putting the selection at the end makes the color set next apply only to the text
                // appended after it.
                richTextBox1.SelectionStart = richTextBox1.TextLength;
                richTextBox1.SelectionLength = line.Length;
                richTextBox1.SelectionColor = log.MsgColor;
                richTextBox1.AppendText(line);
                // Resets the color so later text does not inherit this entry's color. The caret
                // then moves to the end so ScrollToCaret keeps the newest line in view.
                richTextBox1.SelectionColor = richTextBox1.ForeColor;
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();
            }));
        }
        private void EventListener_OnBootWizzardLogEntry( object sender, EventArgs e ) {
        }

        private void EventListener_OnNewLogEntry( object sender, EventArgs e ) {
            this.Invoke(new MethodInvoker(() => {
                var log = sender as EventLogEntry;
                richTextBox1.AppendText("\r\n");
                richTextBox1.SelectionStart = richTextBox1.TextLength;
                richTextBox1.SelectionLength = log.Text.Length;
                richTextBox1.SelectionColor = log.Color;
                richTextBox1.AppendText( log.Text );
                richTextBox1.SelectionColor = richTextBox1.ForeColor;
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();
            }));
        }

        private void EventListener_OnNewApplicationEntry( object sender, EventArgs e ) {
            // Turns the application entry into an EventLogEntry and reuses the system-message
            // path, which does its own Invoke.
            var entry = sender as AppLogEntry;
            EventListener_OnNewLogEntry( new EventLogEntry() { Text = entry.Text, Color = entry.Color }, e );
        }

        /// <summary>
        /// The static events hold references to this control. Removing the handlers stops calls
        /// into a disposed control, and removing one that was never added does nothing.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            FentavoEventHandler.OnUpdateToolLogEntry -= EventListener_OnUpdateToolLogEntry;
            FentavoEventHandler.OnNewSystemLogEntry -= EventListener_OnNewLogEntry;
            FentavoEventHandler.OnBootWizzardLogEntry -= EventListener_OnBootWizzardLogEntry;
            FentavoEventHandler.OnNewApplicationEntry -= EventListener_OnNewApplicationEntry;
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitControl compares against these values cast to int, which are 0 to 3 in declaration
        /// order. Reordering the members changes what callers must pass.
        /// </summary>
        public enum SelectableEvents
        {
            LionPUpdate,
            SystemMessages,
            BootWizzard,
            ApplicationMessages
        }
    }
}
