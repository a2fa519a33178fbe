/*
 * Handles the parameter and process-data tabs of an IO-Link project view. It rebuilds the
 * parameter tree for a chosen user role, fills process data input with random bytes, shows raw
 * process data output, and reads or writes parameters for the selected master and port. The single
 * read and write handlers and the read-all worker dispatch each row the same way: the row's model
 * type chooses ProcessVariableModel_t, ProcessRecordItemModel_t or ProcessArrayItemModel_t, the
 * last argument is 0 for reading and 1 for writing, and any exception is logged as its message and
 * then its stack trace. Read-all runs two BackgroundWorkers, which coordinate only through the
 * ShowProgressRunning flag. Cell editing is split between CellEditStarting and CellEditFinishing,
 * which share the needUpdate flag to decide whether ObjectListView or a combo box handler commits
 * the edited value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BrightIdeasSoftware;
using obrevex.devices.iolink;
using obrevex.protocol;
using obrevex.shared;
using obrevex.shared.auxilliary;
using obrevex.shared.exception;
using Newtonsoft.Json;
using TEConcept.IOLink;
using TEConcept.IOLink.IODD;
using TEConcept.IOLink.IODD.Datatypes;
using TEConcept.IOLink.IODD.Models;
using TEConcept.IOLink.IODD.Types;

using WeifenLuo.WinFormsUI.Docking;

using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        /// <summary>
        /// Maps the role combo index to a menu role: 0 is Observer, 1 is Maintenance and 2 is
        /// Specialist. Any other index, or a null ioddModel, leaves the tree's roots unchanged, so
        /// the tree keeps showing the menu of the previous role.
        /// </summary>
        private void comboBoxRoleSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch asks the user interface model for a new menu built for one role and
            // replaces the whole set of tree roots with it. Expansion and selection therefore
            // start over for the new roots.
            if (comboBoxRoleSelector.SelectedIndex == 0 && ioddModel != null)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Observer);
            }
            else if (comboBoxRoleSelector.SelectedIndex == 1 && ioddModel != null)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Maintenance);
            }
            else if (comboBoxRoleSelector.SelectedIndex == 2 && ioddModel != null)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Specialist);
            }
        }

        /// <summary>
        /// Simulates a device by filling process data input with random bytes, so the process data
        /// tree has values to display.
        /// </summary>
        private void buttonRefreshPdIn_Click(object sender, EventArgs e)
        {
            // A fresh Random is created on every click and used only inside this handler.
            Random randomGenerator = new Random();

            // Without a loaded description there is no process data to fill. The list is rebuilt
            // only when the length is above zero and the standard definitions are loaded.
            if (ioddModel == null) return;
            // The input length in bytes comes from the process data collection and sets the size
            // of the buffer below.
            ushort pdLen = ioddModel.ProcessDataCollection.GetProcessDataInLength();

            if (pdLen > 0 && IODDHandler_t.IsStandardDefinitionsLoaded())
            {
                // One byte is created for each byte of process data input. For example, a length
                // of 3 gives a three-byte buffer.
                byte[] byteArray = new byte[pdLen];
                for (int i = 0; i < pdLen; i++)
                {
                    // Random.Next excludes its upper bound, so each byte lies in 0 to 254. A
                    // 3-byte input could come out as 0x1F 0x00 0xFE.
                    byteArray[i] = (byte)randomGenerator.Next(0, 255);
                }
                // The bytes are stored in the model before BuildList runs, so the rebuilt tree
                // reads the new values rather than the old ones.
                ioddModel.SetProcessDataInData(byteArray);
                treeListViewProcessData.BuildList();
            }
        }

        /// <summary>
        /// Read the selected parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReadParameter_Click(object sender, EventArgs e)
        {
            // A request is sent only when a row is selected. With no selection, nothing is read
            // and the device's tree reference is not updated.
            if (treeListViewParameters.SelectedObject != null)
            {
                // The master node's Tag must hold GUID text, or Guid.Parse throws. This id is used
                // only for the tree-reference update at the end of the handler.
                Guid actualMasterId = Guid.Parse(actualMasterNode.Tag.ToString());

                // Port details come from the master at SelectedMasterIndex and from actualPortId.
                // The request goes to that indexed master, while the update at the end searches
                // for the master by the GUID from the node tag.
                MasterDevicePorts portDetails = GetPortDetails(ioLinkProject.ProjectMasterList[SelectedMasterIndex], actualPortId);

                // The row's type is checked in this order: variable, record item, array item. Rows
                // of any other type, such as menu rows, send no request but still reach the update
                // call at the end.
                if (treeListViewParameters.SelectedObject is VariableModel_t)
                {
                    // Each branch has its own try block. A failing request is logged instead of
                    // propagating out of the click handler.
                    try
                    {
                        VariableModel_t selectedElement = (VariableModel_t)treeListViewParameters.SelectedObject;
                        // The last argument 0 marks a read. The write handler makes the same call
                        // with 1.
                        ProcessVariableModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);

                    }
                    catch (Exception msgException)
                    {
                        // eventLogEntry is one shared object. The message is set and raised first,
                        // then the same object is overwritten with the stack trace and raised
                        // again. This gives two entries in order, red then dark red.
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }
                else if (treeListViewParameters.SelectedObject is RecordItemModel_t)
                {
                    try
                    {
                        RecordItemModel_t selectedElement = (RecordItemModel_t)treeListViewParameters.SelectedObject;
                        // Record items are dispatched the same way as variables, with 0 for a
                        // read.
                        ProcessRecordItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);

                    }
                    catch (Exception msgException)
                    {
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }
                else if (treeListViewParameters.SelectedObject is ArrayItemModel_t)
                {
                    try
                    {
                        ArrayItemModel_t selectedElement = (ArrayItemModel_t)treeListViewParameters.SelectedObject;
                        // Array items are dispatched the same way, with 0 for a read.
                        ProcessArrayItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);

                    }
                    catch (Exception msgException)
                    {
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }

                // Runs after whichever branch was taken, including after an exception was logged.
                // The device on that port is then pointed at this view's parameter tree.
                UpdateProcessDataTreeview(actualMasterId, portDetails.UniqueId);
            }
        }

        /// <summary>
        /// Update the Master Devices Port(s) Process Data
        /// From the new device IODD.
        /// </summary>
        /// <param name="masterUniqueId"></param>
        /// <param name="devicePortId"></param>
        private void UpdateProcessDataTreeview(Guid masterUniqueId, Guid devicePortId)
        {
            // A nested linear search. The outer loop finds the first master whose UniqueId
            // matches. The inner loop finds that master's first port with the matching id. If
            // nothing matches, nothing is changed.
            for (int i = 0; i < ioLinkProject.ProjectMasterList.Count; i++)
            {
                if (ioLinkProject.ProjectMasterList[i].UniqueId == masterUniqueId)
                {
                    for (int j = 0; j < ioLinkProject.ProjectMasterList[i].MasterDevicePorts.Count; j++)
                    {
                        // The port is matched by its own UniqueId, which the callers take from the
                        // port details they used for the request.
                        if (ioLinkProject.ProjectMasterList[i].MasterDevicePorts[j].UniqueId == devicePortId)
                        {
                            // Stores a reference to this view's parameter tree control in the
                            // device configuration on the matched port. The method then returns,
                            // so later duplicate ids are never visited.
                            ioLinkProject.ProjectMasterList[i].MasterDevicePorts[j].PortConfig.IoLinkDevice.treeListViewParameters = treeListViewParameters;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write the selected parameter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonWriteParameter_Click(object sender, EventArgs e)
        {
            // Mirrors the read handler exactly, except that every dispatch passes 1 instead of 0.
            if (treeListViewParameters.SelectedObject != null)
            {
                Guid actualMasterId = Guid.Parse(actualMasterNode.Tag.ToString());

                MasterDevicePorts portDetails = GetPortDetails(ioLinkProject.ProjectMasterList[SelectedMasterIndex], actualPortId);

                if (treeListViewParameters.SelectedObject is VariableModel_t)
                {
                    try
                    {
                        VariableModel_t selectedElement = (VariableModel_t)treeListViewParameters.SelectedObject;
                        // The last argument 1 marks a write for a variable row.
                        ProcessVariableModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 1);
                    }
                    catch (Exception msgException)
                    {
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }
                else if (treeListViewParameters.SelectedObject is RecordItemModel_t)
                {
                    try
                    {
                        RecordItemModel_t selectedElement = (RecordItemModel_t)treeListViewParameters.SelectedObject;
                        // The last argument 1 marks a write for a record item row.
                        ProcessRecordItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 1);
                    }
                    catch (Exception msgException)
                    {
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }
                else if (treeListViewParameters.SelectedObject is ArrayItemModel_t)
                {
                    try
                    {
                        ArrayItemModel_t selectedElement = (ArrayItemModel_t)treeListViewParameters.SelectedObject;
                        // The last argument 1 marks a write for an array item row.
                        ProcessArrayItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 1);

                    }
                    catch (Exception msgException)
                    {
                        eventLogEntry.Text = msgException.Message;
                        eventLogEntry.Color = Color.Red;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                        eventLogEntry.Text = msgException.StackTrace;
                        eventLogEntry.Color = Color.DarkRed;
                        FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                    }
                }

                // Runs after the write attempt whether it succeeded or was logged as a failure.
                UpdateProcessDataTreeview(actualMasterId, portDetails.UniqueId);
            }
        }

        /// <summary>
        /// Read all parameters without any user interaction.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReadParameterAll_Click(object sender, EventArgs e)
        {
            // All three parameter buttons are disabled, so no single read, single write or second
            // read-all can start while this run is active. They are enabled again only in
            // ReadAllParamWorker_RunWorkerCompleted.
            buttonReadParameter.Enabled = false;
            buttonReadParameterAll.Enabled = false;
            buttonWriteParameter.Enabled = false;

            // This worker performs the reading. Its DoWork, ProgressChanged and RunWorkerCompleted
            // handlers are attached before it starts.
            BackgroundWorker iddParseWorker = new BackgroundWorker();
            iddParseWorker.WorkerSupportsCancellation = true;
            iddParseWorker.WorkerReportsProgress = true;

            iddParseWorker.DoWork += new DoWorkEventHandler(ReadAllParamWorker_DoWork);
            iddParseWorker.ProgressChanged += new ProgressChangedEventHandler(ReadAllParamWorker_ProgressChanged);
            iddParseWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ReadAllParamWorker_RunWorkerCompleted);

            // The second worker only drives the progress display. It has no completion handler and
            // stops when ShowProgressRunning becomes false.
            BackgroundWorker paramProgress = new BackgroundWorker() { WorkerSupportsCancellation = true };
            paramProgress.DoWork += new DoWorkEventHandler(ShowParamProgressWorker_DoWork);

            // The reading worker is started before the progress worker, but both run at once. The
            // progress loop only runs while ShowProgressRunning is true, so it is set here, before
            // either worker starts.
            ShowProgressRunning = true;
            iddParseWorker.RunWorkerAsync();
            paramProgress.RunWorkerAsync();
        }

        /// <summary>
        /// Progress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadAllParamWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Calls ActionReadWriteParameter(0) once, then calls it with 1 every 250 ms while
        /// ShowProgressRunning is true. For example, a read-all that takes 2 seconds gives about
        /// eight calls with 1. The completion handler makes the final call with -1.
        /// </summary>
        private void ShowParamProgressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ActionReadWriteParameter(0);
            // This loop reads the shared flag on each pass. Clearing the flag stops it within
            // about one sleep interval.
            while (ShowProgressRunning)
            {
                ActionReadWriteParameter(1);
                System.Threading.Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Background worker completed the reading process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadAllParamWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The flag is cleared before the -1 call, so the progress loop leaves at its next
            // check and does not keep running.
            ShowProgressRunning = false;
            ActionReadWriteParameter(-1);

            // Invoke runs the block on the thread that owns the form, where the tree and buttons
            // may be touched. The tree is rebuilt and refreshed so the values just read become
            // visible, then the buttons are enabled again.
            this.Invoke(new MethodInvoker(() =>
            {
                treeListViewParameters.BuildList();
                treeListViewParameters.Refresh();
                buttonReadParameter.Enabled = true;
                buttonReadParameterAll.Enabled = true;
                buttonWriteParameter.Enabled = true;

                // This green entry is logged after every row has been processed, including rows
                // whose errors were logged.
                logEntry.Text = "Reading all parameter finished...";
                logEntry.Color = Color.Green;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
            }));
        }

        /// <summary>
        /// Do the main reading all parameter process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadAllParamWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the flag again, although the click handler already set it before starting
            // either worker.
            ShowProgressRunning = true;
            // The whole loop is marshalled to the UI thread with Invoke, so this worker thread
            // only waits. Invoke blocks until the delegate returns, so RunWorkerCompleted fires
            // only after every row has been processed.
            this.Invoke(new MethodInvoker(() =>
            {
                // The master id is parsed here, but the loop below does not use it.
                Guid actualMasterId = Guid.Parse(actualMasterNode.Tag.ToString());

                // Port details are resolved once, and every row in the loop is read from that
                // port.
                MasterDevicePorts portDetails = GetPortDetails(ioLinkProject.ProjectMasterList[SelectedMasterIndex], actualPortId);

                logEntry.Text = "Start reading the parameter...";
                logEntry.Color = Color.Green;
                FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                // ExpandAll runs before GetItemCount, so nested rows are counted and visited.
                // GetModelObject indexes rows as they are displayed, so children of collapsed
                // nodes would otherwise be skipped.
                treeListViewParameters.ExpandAll();
                treeListViewParameters.SelectAll();
                treeListViewParameters.Refresh();

                int itemCount = treeListViewParameters.GetItemCount();
                // Example: a tree with one menu holding two variables shows three rows after
                // expansion. The menu row matches no branch and is skipped, and the two variables
                // are each read with 0.
                for (int i = 0; i < itemCount; i++)
                {
                    if (treeListViewParameters.GetModelObject(i) is VariableModel_t)
                    {
                        // A failing row is logged and the loop continues with the next row, so one
                        // error does not stop the read of all parameters.
                        try
                        {
                            VariableModel_t selectedElement = (VariableModel_t)treeListViewParameters.GetModelObject(i);
                            ProcessVariableModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);
                        }
                        catch (Exception msgException)
                        {
                            eventLogEntry.Text = msgException.Message;
                            eventLogEntry.Color = Color.Red;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                            eventLogEntry.Text = msgException.StackTrace;
                            eventLogEntry.Color = Color.DarkRed;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                        }
                    }
                    else if (treeListViewParameters.GetModelObject(i) is RecordItemModel_t)
                    {
                        try
                        {
                            RecordItemModel_t selectedElement = (RecordItemModel_t)treeListViewParameters.GetModelObject(i);
                            // Record items read here follow the same rules as in the single read
                            // handler.
                            ProcessRecordItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);

                        }
                        catch (Exception msgException)
                        {
                            eventLogEntry.Text = msgException.Message;
                            eventLogEntry.Color = Color.Red;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                            eventLogEntry.Text = msgException.StackTrace;
                            eventLogEntry.Color = Color.DarkRed;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                        }
                    }
                    else if (treeListViewParameters.GetModelObject(i) is ArrayItemModel_t)
                    {
                        try
                        {
                            ArrayItemModel_t selectedElement = (ArrayItemModel_t)treeListViewParameters.GetModelObject(i);
                            // Array items are read with 0 here as well.
                            ProcessArrayItemModel_t(ioLinkProject.ProjectMasterList[SelectedMasterIndex], portDetails, selectedElement, 0);
                        }
                        catch (Exception msgException)
                        {
                            eventLogEntry.Text = msgException.Message;
                            eventLogEntry.Color = Color.Red;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                            eventLogEntry.Text = msgException.StackTrace;
                            eventLogEntry.Color = Color.DarkRed;
                            FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
                        }
                    }
                    // Application.DoEvents handles pending window messages between rows. Because
                    // this loop holds the UI thread, the window would otherwise not repaint until
                    // all rows were done.
                    Application.DoEvents();
                }


            }));
        }

        /// <summary>
        /// Parameter filter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonProcessDataInFilter_Click(object sender, EventArgs e)
        {

        }

        private void buttonRemovePdInFilter_Click(object sender, EventArgs e)
        {
            // Setting the ModelFilter to null removes the filter, so the process data input tree
            // shows every row again.
            treeListViewProcessData.ModelFilter = null;
        }

        private void buttonPdOutAddFilter_Click(object sender, EventArgs e)
        {

        }

        private void buttonPdOutRemoveFilter_Click(object sender, EventArgs e)
        {
            // Setting the ModelFilter to null likewise shows every row of the process data output
            // tree again.
            treeListViewProcessDataOut.ModelFilter = null;
        }

        /// <summary>
        /// Get raw process data output.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetPdOut_Click(object sender, EventArgs e)
        {
            // The output length is taken from DeviceBasicInfo.ProcessDataOutLength, not from the
            // process data collection.
            if (ioddModel != null && ioddModel.DeviceBasicInfo.ProcessDataOutLength > 0)
            {
                // BitConverter gives text such as "01-A2-FF". Each dash becomes " 0x", and a
                // leading "0x" is added, giving "0x01 0xA2 0xFF".
                textBoxGetPdOut.Text = "0x" + BitConverter.ToString(ioddModel.GetProcessDataOut()).Replace("-", " 0x");
            }
            else
            {
                // "-" is shown when no description is loaded or when the output length is zero.
                textBoxGetPdOut.Text = "-";
            }
        }

        /// <summary>
        /// Tab selection change event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the help text for each of the five tabs, indexes 0 to 4. Any other index leaves
            // the text as it was.
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    #region Device Basic Info
                    // Help text for the device basic info tab.
                    richTextBoxInformations.Text = "The device basic info parsed from the IO-Link Device Description file is shown in this tab.\n" +
                        "By selecting an item from the list of the device variants, the matching device symbol and icon will be displayed.";
                    break;
                #endregion
                case 1:
                    #region Parameters
                    // Help text for the parameters tab, covering the filter, read, write and
                    // editing behaviour.
                    richTextBoxInformations.Text = "The parameters parsed from the IODD file are shown in this tab (In the defined menu hierarchy).\n" +
                        "By clicking the Apply/Remove filter button you can set a condition filter to the parameters, which means that the displayed menu stucture will be based on the value of the conditional variable(s).\n" +
                        "The Read Parameter button loads a random value for the selected parameter from its value range imitating an ISDU positive read request.\n" +
                        "The Write Parameter button simulates a positive write request.\n" +
                        "By double clicking on the value/formatted value column the user can change the value of the parameter." +
                        "If the parameter's value is in modified state the element appears in blue color, the green color shows the state when the " +
                        "model has the same value as the 'device'.";
                    break;
                #endregion
                case 2:
                    #region Process Data In
                    // Help text for the process data input tab.
                    richTextBoxInformations.Text = "The process data input parsed from the IODD file is shown in this tab.\n" +
                        "If more than one process data is defined in the IODD by clicking the Apply/Remove filter button the currently set process data will be shown (which condition is 'true').\n" +
                        "The Refresh Parameter button loads random value for the process data input.";
                    break;
                #endregion
                case 3:
                    #region Process Data Out
                    // Help text for the process data output tab.
                    richTextBoxInformations.Text = "The process data output parsed from the IODD file is shown in this tab.\n" +
                        "If more than one process data is defined in the IODD by clicking the Apply/Remove filter button the currently set process data will be shown (which condition is 'true').\n" +
                        "The Get PD Out button shows how to access to the raw process data output in bytes.";
                    break;
                #endregion
                case 4:
                    #region Events
                    // Help text for the events tab.
                    richTextBoxInformations.Text = "The events are shown in this tab.\n" +
                        "A random event will be generated (selected from the IODD file) by clicking the Generate Event button, and clear the list with the Clear events button.";
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Parameter table, cell edit start.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeListViewParameters_CellEditStarting(object sender, CellEditEventArgs e)
        {
            // needUpdate is reset to true at the start of every edit. It becomes false only when a
            // combo box editor is created, and CellEditFinishing reads it to decide whether to
            // cancel the default commit.
            needUpdate = true;
            // Columns are matched by their header text, so only the Value and Formatted Value
            // columns can be edited. Every other column is cancelled in the final else branch.
            if (e.Column.Text == "Value" || e.Column.Text == "Formatted Value")
            {
                // Menu rows and top-level menu rows are never editable, in either column.
                if (e.RowObject is MenuModel_t || e.RowObject is TopLevelMenuModel_t)
                {
                    e.Cancel = true; //cell can't edited
                }
                else if (e.RowObject is VariableModel_t)
                {
                    VariableModel_t variableModel = (VariableModel_t)e.RowObject;

                    // Only the Access.R right blocks editing. Any other access value lets the edit
                    // go ahead.
                    if (variableModel.GetAccessRights() == Access.R)
                    {
                        // Can't be edited because its only readable.
                        e.Cancel = true;
                        return;
                    }

                    // The list starts empty, so a variable whose datatype is not a
                    // SimpleDatatype_t gets no choices and falls through to the text box.
                    List<SingleValueModel_t> list = new List<SingleValueModel_t>();

                    if (e.Column.Text == "Value")
                    {
                        // Get value.
                        if (variableModel.VariableRef.Variable.Datatype is SimpleDatatype_t)
                        {
                            // The Value column offers the variable's single values.
                            list = variableModel.GetSingleValues();
                        }
                    }
                    else
                    {
                        // Get formatted value.
                        if (variableModel.VariableRef.Variable.Datatype is SimpleDatatype_t)
                        {
                            // The Formatted Value column offers the formatted form of the same
                            // single values.
                            list = variableModel.GetFormattedSingleValues();
                        }
                    }

                    // A non-empty list means the value has predefined choices, so a combo box is
                    // used instead of a text box.
                    if (list.Count > 0)
                    {
                        // Clearing needUpdate tells CellEditFinishing that this combo box's own
                        // handler commits the value.
                        needUpdate = false;

                        //Create ComboBox like for enumeration datatype
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        // DropDown style lets the user type free text as well as pick an item.
                        // Typed text goes through the same TrySetValue or TrySetFormattedValue
                        // check.
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (SingleValueModel_t val in list)
                        {
                            // Each choice is shown by its ToString text. This is the text that is
                            // later passed back to the setter.
                            cb.Items.Add(val.ToString());
                        }

                        // The cell's current value is preselected, so an unchanged combo box
                        // commits the value it already had when it loses focus.
                        cb.Text = Convert.ToString(e.Value);
                        // When focus leaves, the text is committed through TrySetValue for the
                        // Value column or TrySetFormattedValue for the Formatted Value column. If
                        // the setter returns false, its error message is shown in a message box.
                        cb.LostFocus +=
                            new EventHandler((o, args) =>
                            {
                                string errorMessage = string.Empty;
                                if (e.Column.Text == "Value")
                                {
                                    if (!variableModel.TrySetValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                                else if (e.Column.Text == "Formatted Value")
                                {
                                    if (!variableModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                            });
                        // Assigning e.Control replaces ObjectListView's default editor with this
                        // combo box, placed over the cell bounds.
                        e.Control = cb;
                    }
                    else
                    {
                        // Create TextBox like for other datatype.
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        // In the text box path, needUpdate stays true, so CellEditFinishing does
                        // not cancel and ObjectListView commits the typed text itself.
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                else if (e.RowObject is RecordItemModel_t)
                {
                    // Record items follow the same rules as variables, but their lists are taken
                    // without a datatype check.
                    RecordItemModel_t recordItemModel = (RecordItemModel_t)e.RowObject;

                    if (recordItemModel.GetAccessRights() == Access.R)
                    {
                        // Can't be edited because its only readable.
                        e.Cancel = true;
                        return;
                    }

                    List<SingleValueModel_t> list;

                    if (e.Column.Text == "Value")
                    {
                        // The Value column offers the record item's single values.
                        list = recordItemModel.GetSingleValues();
                    }
                    else
                    {
                        list = recordItemModel.GetFormattedSingleValues();
                    }

                    if (list.Count > 0)
                    {
                        // As for variables, the combo box handler rather than ObjectListView
                        // commits the value.
                        needUpdate = false;

                        //Create ComboBox like for enumeration datatype
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (SingleValueModel_t val in list)
                        {
                            cb.Items.Add(val.ToString());
                        }

                        // The current cell value is preselected, so an unchanged combo box commits
                        // the value it already had.
                        cb.Text = Convert.ToString(e.Value);
                        cb.LostFocus +=
                            new EventHandler((o, args) =>
                            {
                                string errorMessage = string.Empty;
                                if (e.Column.Text == "Value")
                                {
                                    // Errors from the record item setter are shown in a message
                                    // box instead of being logged.
                                    if (!recordItemModel.TrySetValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                                else if (e.Column.Text == "Formatted Value")
                                {
                                    if (!recordItemModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                            });
                        e.Control = cb;
                    }
                    else
                    {
                        //Create TextBox like for other datatype
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        // The text box starts with the cell's current value as text.
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                else if (e.RowObject is ArrayItemModel_t)
                {
                    // Array items follow the same rules as record items, with single or formatted
                    // values offered depending on the column.
                    ArrayItemModel_t arrayItemModel = (ArrayItemModel_t)e.RowObject;

                    if (arrayItemModel.GetAccessRights() == Access.R)
                    {
                        // Can't be edited because its only readable.
                        e.Cancel = true;
                        return;
                    }

                    List<SingleValueModel_t> list;

                    if (e.Column.Text == "Value")
                    {
                        list = arrayItemModel.GetSingleValues();
                    }
                    else
                    {
                        list = arrayItemModel.GetFormattedSingleValues();
                    }

                    if (list.Count > 0)
                    {
                        // As for the other row types, the combo box handler commits the value, not
                        // ObjectListView.
                        needUpdate = false;

                        //Create ComboBox like for enumeration datatype
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (SingleValueModel_t val in list)
                        {
                            cb.Items.Add(val.ToString());
                        }

                        cb.Text = Convert.ToString(e.Value);
                        cb.LostFocus +=
                            new EventHandler((o, args) =>
                            {
                                string errorMessage = string.Empty;
                                if (e.Column.Text == "Value")
                                {
                                    // Errors from the array item setter are shown in a message
                                    // box.
                                    if (!arrayItemModel.TrySetValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                                else if (e.Column.Text == "Formatted Value")
                                {
                                    if (!arrayItemModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                    {
                                        MessageBox.Show(errorMessage);
                                    }
                                }
                            });
                        e.Control = cb;
                    }
                    else
                    {
                        //Create TextBox like for other datatype
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                else
                {
                    //Create TextBox like for other datatype
                    TextBox tb = new TextBox();
                    // Row types not handled above always get a plain text box and are never
                    // cancelled here.
                    tb.Bounds = e.CellBounds;
                    tb.Font = ((ObjectListView)sender).Font;
                    tb.BorderStyle = BorderStyle.Fixed3D;
                    tb.Text = e.Value.ToString();
                    e.Control = tb;
                }
            }
            else
            {
                // Columns other than Value and Formatted Value cannot be edited for any row type.
                e.Cancel = true; //cell can't edited
            }
        }
        /// <summary>
        /// Parameter table, cell edit finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeListViewParameters_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            // Only the two editable columns need handling when an edit finishes.
            if (e.Column.Text == "Formatted Value" || e.Column.Text == "Value")
            {
                ((ObjectListView)sender).RefreshItem(e.ListViewItem);
                // When a combo box handled the edit (needUpdate is false), Cancel is set so
                // ObjectListView does not write the editor's value into the model itself. The
                // value then reaches the model only through the LostFocus handler. Text box edits
                // leave Cancel unset.
                if (!needUpdate)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
