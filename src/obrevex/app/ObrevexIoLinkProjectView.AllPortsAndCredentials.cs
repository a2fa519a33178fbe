/*
 * Writes one channel A mode and one channel B mode to all eight ports of the selected master, then
 * reads each port back and logs any mismatch. The all-ports handler turns combo-box text into
 * device mode strings and calls SetMasterCredentials, stopping if that returns false. It then
 * writes each port's PortConfig through SetPortConfiguration, and finally drives the per-port
 * combo boxes and buttonGetConfig_Click so each port's view and stored config are refreshed. A
 * second handler clears the master's stored credentials. Progress goes out through the shared
 * logEntry object, which is reused and re-raised for every message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using obrevex.shared;
using obrevex.devices.iolink;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private void buttonSetAllPorts_Click(object sender, EventArgs e)
        {
            // The form stays disabled and shows the wait cursor for the whole run so no other
            // control can start a second hub operation. Every early exit below restores both.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Enabled = false;

            // logEntry is one shared instance whose Text and Color are overwritten before every
            // raise, so both must be set before each event call.
            logEntry.Text = "Start setting new portconfiguration for all ports...";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            string _ChannelA = cmbChannelAall.SelectedItem.ToString();
            string _ConfigChannelA = string.Empty;
            string _ChannelB = cmbChannelBall.SelectedItem.ToString();
            string _ConfigChannelB = string.Empty;
            int _Port = -1;
            FentavoMasterPortConfiguration tmpMasterPortConfigReadOut = new FentavoMasterPortConfiguration();
            PortStatus tmpPortStatus = new PortStatus();

            // Maps the display text to the mode string sent to the device, e.g. "IO-Link" becomes
            // "IOLINK_AUTOSTART". Any other text ends the handler without logging and without
            // touching the master.
            switch (_ChannelA)
            {
                case "Digital Input":
                    _ConfigChannelA = "DIGITAL_INPUT";
                    break;

                case "Digital Output":
                    _ConfigChannelA = "DIGITAL_OUTPUT";
                    break;

                case "IO-Link":
                    _ConfigChannelA = "IOLINK_AUTOSTART";
                    break;
                case "Deactivated":
                    _ConfigChannelA = "DEACTIVATED";
                    break;

                default:
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.Enabled = true;
                    return;
            }

            // Channel B accepts only the two digital modes. "IO-Link" or "Deactivated" selected
            // here falls to default and ends the handler before any port is written.
            switch (_ChannelB)
            {
                case "Digital Input":
                    _ConfigChannelB = "DIGITAL_INPUT";
                    break;

                case "Digital Output":
                    _ConfigChannelB = "DIGITAL_OUTPUT";
                    break;

                default:
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.Enabled = true;
                    return;
            }

            // Credentials are set once, before the port loop. If this returns false, no port is
            // written and nothing is logged.
            if (!ioLinkProject.ProjectMasterList[SelectedMasterIndex].SetMasterCredentials())
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Enabled = true;
                return;
            }

            // MasterDevicePorts is zero-based but the device and the log count from 1, so i = 0 is
            // written as port X1 and i = 7 as X8. Indexes 0 through 7 must exist in the list.
            for (int i = 0; i < 8; i++)
            {
                _Port = i + 1;
                logEntry.Text = string.Format("Set port X{0} channel A(PIN 4) to {1} and channel B (PIN 2) to {2}",_Port, _ConfigChannelA, _ConfigChannelB);
                logEntry.Color = Color.Black;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[i].PortConfig.Mode = _ConfigChannelA;
                ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[i].PortConfig.IqConfiguration = _ConfigChannelB;

                // A failed write stops the handler at once. Ports already written keep their new
                // config, later ports keep their old one, and the read-back loop below is skipped.
                if (!ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[i].PortConfig.SetPortConfiguration(ioLinkProject.ProjectMasterList[SelectedMasterIndex], _Port))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.Enabled = true;
                    return;
                }
                // The 1.5 s pause runs on the UI thread after every port, including the last, so a
                // full run blocks for at least 12 s.
                System.Threading.Thread.Sleep(1500);
            }

            // Each case puts the display text back into that port's two combo boxes and calls the
            // read-back handler with that port's button as sender, so the view matches the new
            // setting.
            for (int i = 0; i < 8; i++)
            {
                switch (i)
                {
                    case 0:
                        comboBoxConfigX1A.SelectedItem = _ChannelA;
                        comboBoxConfigX1B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX1, EventArgs.Empty);
                        break;
                    case 1:
                        comboBoxConfigX2A.SelectedItem = _ChannelA;
                        comboBoxConfigX2B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX2, EventArgs.Empty);
                        break;
                    case 2:
                        comboBoxConfigX3A.SelectedItem = _ChannelA;
                        comboBoxConfigX3B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX3, EventArgs.Empty);
                        break;
                    case 3:
                        comboBoxConfigX4A.SelectedItem = _ChannelA;
                        comboBoxConfigX4B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX4, EventArgs.Empty);
                        break;
                    case 4:
                        comboBoxConfigX5A.SelectedItem = _ChannelA;
                        comboBoxConfigX5B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX5, EventArgs.Empty);
                        break;
                    case 5:
                        comboBoxConfigX6A.SelectedItem = _ChannelA;
                        comboBoxConfigX6B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX6, EventArgs.Empty);
                        break;
                    case 6:
                        comboBoxConfigX7A.SelectedItem = _ChannelA;
                        comboBoxConfigX7B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX7, EventArgs.Empty);
                        break;
                    case 7:
                        comboBoxConfigX8A.SelectedItem = _ChannelA;
                        comboBoxConfigX8B.SelectedItem = _ChannelB;
                        buttonGetConfig_Click(buttonGetConfigX8, EventArgs.Empty);
                        break;
                }

                // These checks compare the stored PortConfig with the requested strings after the
                // read-back. A mismatch is only logged in red; it does not stop the loop or change
                // the closing green message.
                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[i].PortConfig.Mode != _ConfigChannelA)
                {
                    logEntry.Text = string.Format("Setting port X{0} channel A(PIN 4) to {1} failed!", i + 1, _ConfigChannelA);
                    logEntry.Color = Color.Red;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                }
                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[i].PortConfig.IqConfiguration != _ConfigChannelB)
                {
                    logEntry.Text = string.Format("Setting port X{0} channel B (PIN 2) to {1}", i + 1, _ConfigChannelB);
                    logEntry.Color = Color.Red;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                }
            }

            logEntry.Text = "Setting new portconfiguration for all ports finished!";
            logEntry.Color = Color.Green;
            FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Enabled = true;
        }

        private void buttonSetCredentials_Click(object sender, EventArgs e)
        {

            // Both stored credentials are replaced with empty strings before SetMasterCredentials
            // runs. Its return value is discarded, so a failure here gives no feedback and the
            // form stays enabled.
            ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterUserName = string.Empty;
            ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterPassword = string.Empty;
            ioLinkProject.ProjectMasterList[SelectedMasterIndex].SetMasterCredentials();
        }

        /// <summary>
        /// Disposes the designer's components container only when called through Dispose rather
        /// than a finalizer, then lets the base docking content release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
