/*
 * Lets the user edit output process data in a tree grid, exchanges device parameter values with an
 * IO-Link master over its HTTP interface, and refreshes the device panels when the description
 * language changes. Cell editing is split across two handlers that share the needUpdate flag. The
 * start handler sets the flag false when a combobox writes the value into the model itself on
 * LostFocus, and the finish handler then cancels the grid's own write. Parameter reads build a
 * REST URL from the master IP, device alias, index and subindex, turn the returned JSON number
 * list into bytes and hand them to ioddModel.SetIsduAnswer before the parameter tree is rebuilt.
 * Writes POST the model's raw bytes and then read the same parameter back.
 */
using BrightIdeasSoftware;
using obrevex.devices.iolink;
using obrevex.protocol;
using obrevex.shared;
using obrevex.shared.auxilliary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using TEConcept.IOLink.IODD;
using TEConcept.IOLink.IODD.Datatypes;
using TEConcept.IOLink.IODD.Models;
using TEConcept.IOLink.IODD.Parameters;
using TEConcept.IOLink.IODD.Types;
using WeifenLuo.WinFormsUI.Docking;


namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        /// <summary>
        /// Chooses the editor for a cell in the output process data tree. Only the "Value" and
        /// "Formatted Value" columns can be edited, and menu rows never can. A row whose model has
        /// a list of single values gets a combobox that writes into the model itself. Every other
        /// row gets a text box whose text the grid writes back when the edit finishes.
        /// </summary>
        private void TreeListViewProcessDataOut_CellEditStarting(object sender, CellEditEventArgs e)
        {
            // Set to true at the start of every edit so a text box edit is written back by the
            // grid. Only the combobox branches clear it, because they write the value themselves.
            needUpdate = true;

            //Only give edit controls for the value columns
            if (e.Column.Text == "Value" || e.Column.Text == "Formatted Value")
            {

                //Test if it is is a menu or a top level menu, then do not give any edit controls
                if (e.RowObject is MenuModel_t || e.RowObject is TopLevelMenuModel_t)
                {
                    // Cancelling before any editor is created keeps menu rows display-only, and
                    // the return skips the type checks below.
                    e.Cancel = true;
                    return;
                }

                else if (e.RowObject is ProcessDataModel_t)
                {
                    ProcessDataModel_t processDataModel= ((ProcessDataModel_t)e.RowObject);

                    // Starts empty so that a non-simple datatype leaves Count at 0 and falls
                    // through to the text box branch.
                    List<SingleValueModel_t> singleValueModels = new List<SingleValueModel_t>();

                    if (e.Column.Text == "Value")
                    {
                        // Only simple datatypes offer a value list. A process data entry of any
                        // other datatype keeps the empty list and is edited as free text.
                        if (processDataModel.ProcessDataInOut.Datatype is SimpleDatatype_t)
                        {
                            singleValueModels = processDataModel.GetSingleValues();
                        }
                    }
                    else if(processDataModel.ProcessDataInOut.Datatype is SimpleDatatype_t)
                    {
                        singleValueModels = processDataModel.GetFormattedSingleValues();
                    }

                    // One or more defined single values are enough to switch to the combobox
                    // editor.
                    if (singleValueModels.Count > 0)
                    {
                        // The combobox writes the value on LostFocus, so the finish handler must
                        // cancel the grid's own write for this edit.
                        needUpdate = false;

                        // Give editable combobox if simpledatatype with single values
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        // DropDown style lets the user type text that is not in the list. Whatever
                        // is typed still goes through TrySetValue or TrySetFormattedValue, which
                        // decide whether it is accepted.
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (var singleValue in singleValueModels)
                        {
                            // Items show each single value's ToString text, and that is the text
                            // later passed to the model's setters when it is picked.
                            cb.Items.Add(singleValue.ToString());
                        }

                        // The cell's current value is preselected; leaving the box without
                        // changing it writes that same value back.
                        cb.Text = Convert.ToString(e.Value);

                        // The lambda captures this edit's event args and model, so e.Column.Text
                        // picks the setter for the column being edited. The "Value" column parses
                        // cb.Text as a raw value and "Formatted Value" parses it as a formatted
                        // value. A rejected text only shows the setter's error message in a box.
                        cb.LostFocus += (o, args) =>
                        {
                            string errorMessage;

                            if (e.Column.Text == "Value")
                            {
                                if (!processDataModel.TrySetValue(cb.Text, out errorMessage))
                                { 
                                    MessageBox.Show(errorMessage);               
                                }
                            }
                            else if (e.Column.Text == "Formatted Value")
                            {
                                if (!processDataModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                {
                                    MessageBox.Show(errorMessage);
                                }
                            }
                        };
                        // Handing the control to the grid makes it the cell's editor for this edit
                        // session.
                        e.Control = cb;
                    }
                    //Default with any datatypes
                    else
                    {
                        // Give editable textbox
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        // The text box starts with the cell's current value as text. The grid
                        // writes it back on finish because needUpdate is still true.
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                else if(e.RowObject is ProcessRecordItemDataModel_t)
                {
                    // Unlike process data entries, record items are not checked for a simple
                    // datatype, so only the item's own value lists decide between combobox and
                    // text box.
                    ProcessRecordItemDataModel_t processRecordItemDataModel = ((ProcessRecordItemDataModel_t)e.RowObject);

                    List<SingleValueModel_t> singleValueModels;
                    // Any column that reaches here is either "Value" or "Formatted Value", so the
                    // else branch means the formatted list.
                    if(e.Column.Text == "Value")
                    {
                        singleValueModels = processRecordItemDataModel.GetSingleValues();
                    }
                    else
                    {
                        singleValueModels = processRecordItemDataModel.GetFormattedSingleValues();
                    }

                    // Same rule as for process data entries: one or more single values means a
                    // combobox, which clears needUpdate so the finish handler skips the grid's
                    // write.
                    if (singleValueModels.Count > 0)
                    {
                        needUpdate = false;

                        // Give editable combobox if simpledatatype with single values
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (var singleValue in singleValueModels)
                        {
                            cb.Items.Add(singleValue.ToString());
                        }

                        cb.Text = Convert.ToString(e.Value);

                        // Writes the chosen or typed text into the record item when focus leaves.
                        // The setter is picked by column in the same way as for process data
                        // entries.
                        cb.LostFocus += (o, args) =>
                        {
                            string errorMessage;

                            if (e.Column.Text == "Value")
                            {
                                if (!processRecordItemDataModel.TrySetValue(cb.Text, out errorMessage))
                                {
                                    MessageBox.Show(errorMessage);
                                }
                            }
                            else if (e.Column.Text == "Formatted Value")
                            {
                                if (!processRecordItemDataModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                {
                                    MessageBox.Show(errorMessage);
                                }
                            }
                        };
                        // The combobox becomes the cell editor. From here on the value reaches the
                        // model only through the LostFocus handler above.
                        e.Control = cb;
                    }
                    //Default with any datatypes
                    else
                    {
                        // Give editable textbox
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        // Record items without single values are edited as plain text, and the
                        // grid writes the result back when the edit finishes.
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                else if(e.RowObject is ProcessArrayItemDataModel_t)
                {
                    // Array items follow the same rules as record items: no datatype check, and
                    // the value lists alone decide which editor is used.
                    ProcessArrayItemDataModel_t processArrayItemDataModel = ((ProcessArrayItemDataModel_t)e.RowObject);

                    List<SingleValueModel_t> singleValueModels;
                    if(e.Column.Text == "Value")
                    {
                        singleValueModels = processArrayItemDataModel.GetSingleValues();
                    }
                    else
                    {
                        singleValueModels = processArrayItemDataModel.GetFormattedSingleValues();
                    }

                    // A non-empty list gives a combobox and clears needUpdate, because the
                    // LostFocus handler writes the value into the array item.
                    if (singleValueModels.Count > 0)
                    {
                        needUpdate = false;
                        // Give editable combobox if simpledatatype with single values
                        ComboBox cb = new ComboBox();
                        cb.Bounds = e.CellBounds;
                        cb.Font = ((ObjectListView)sender).Font;
                        cb.DropDownStyle = ComboBoxStyle.DropDown;

                        foreach (var singleValue in singleValueModels)
                        {
                            cb.Items.Add(singleValue.ToString());
                        }

                        cb.Text = Convert.ToString(e.Value);

                        // On LostFocus the text goes to TrySetValue or TrySetFormattedValue
                        // depending on the captured column, and any error text is shown in a
                        // message box.
                        cb.LostFocus += (o, args) =>
                        {
                            string errorMessage;

                            if (e.Column.Text == "Value")
                            {
                                if (!processArrayItemDataModel.TrySetValue(cb.Text, out errorMessage))
                                {
                                    MessageBox.Show(errorMessage);
                                }
                            }
                            else if (e.Column.Text == "Formatted Value")
                            {
                                if (!processArrayItemDataModel.TrySetFormattedValue(cb.Text, out errorMessage))
                                {
                                    MessageBox.Show(errorMessage);
                                }
                            }
                        };
                        e.Control = cb;
                    }
                    //Default with any datatypes
                    else
                    {
                        // Give editable textbox
                        TextBox tb = new TextBox();
                        tb.Bounds = e.CellBounds;
                        tb.Font = ((ObjectListView)sender).Font;
                        tb.BorderStyle = BorderStyle.Fixed3D;
                        // Array items without single values get a text box seeded with the current
                        // cell value.
                        tb.Text = e.Value.ToString();
                        e.Control = tb;
                    }
                }
                //OTHER TYPE OF OBJECT, PROVIDE SIMPLE TEXBOX
                else
                {
                    // Give editable textbox
                    TextBox tb = new TextBox();
                    // Row types not matched above still get a text box. needUpdate stays true, so
                    // the grid writes the typed text back on finish.
                    tb.Bounds = e.CellBounds;
                    tb.Font = ((ObjectListView)sender).Font;
                    tb.BorderStyle = BorderStyle.Fixed3D;
                    tb.Text = e.Value.ToString();
                    e.Control = tb;
                }
            }
            // Prevent editing of any other cell
            else
            {
                // Columns other than the two value columns never get an editor.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Completes an edit in the output process data tree. Example: after a combobox edit
        /// needUpdate is false, so e.Cancel is set and the grid does not write the control's value,
        /// leaving the LostFocus write as the only one. After a text box edit needUpdate is true
        /// and the grid's normal write goes ahead.
        /// </summary>
        private void TreeListViewProcessDataOut_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            // Edits on other columns were cancelled at start, so only the two value columns need
            // handling here.
            if (e.Column.Text == "Formatted Value" || e.Column.Text == "Value")
            {
                // Refresh list so that changed value is shown
                ((ObjectListView)sender).RefreshItem(e.ListViewItem);

                // Do not set the value if it was already set by the combobox
                if(needUpdate != true)
                {
                    // Cancelling stops a second write of the same value over the one the combobox
                    // already made.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Reads or writes the value of a variable of the device through the master
        /// and updates the device description model with the answer.
        /// </summary>
        /// <param name="master"></param>
        /// <param name="devicePort"></param>
        private void ProcessVariableModel_t(IolinkMaster master, MasterDevicePorts devicePort, VariableModel_t variableModel, int action = 0)
        {
            // Reads a variable when action is 0 and writes it when action is 1; any other action
            // value does nothing. Every exception, including HTTP, JSON and conversion errors, is
            // caught and sent to the system log as the message in red, then the stack trace in
            // dark red. Nothing is rethrown.
            try
            {
                string httpResponse = string.Empty;

                if(action == 0)
                {
                    // Subindex 0 reads the whole index through the parameter URL, and any other
                    // subindex goes through the subindices URL.
                    if(variableModel.Subindex == 0)
                    {
                        // logEntry is a shared field that is overwritten before each event, so the
                        // text and color must be set right before the event is raised.
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + variableModel.Index.ToString() + "/value";
                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        // The master's JSON carries the data as a list of integers in the value
                        // field, one per byte.
                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            // The byte cast keeps only the low eight bits in the default unchecked
                            // context, so 255 stays 255 while 300 would become 44.
                            bytes[i] = (byte)answer.value[i];
                        }

                        // Stores the bytes in the device description model as a successful ISDU
                        // answer for this index and subindex, which updates the model's value for
                        // that variable.
                        ioddModel.SetIsduAnswer(variableModel.Index, variableModel.Subindex,IsduResponse.OK,bytes,0,0);
                    }
                    else
                    {
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        // The port number is the last character of the port name, so "X1" gives 1.
                        // A name ending in a non-digit makes Convert.ToInt16 throw, and the catch
                        // below logs it.
                        int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));

                        // Example: index 24 and subindex 2 give
                        // .../devices/dev1/parameters/24/subindices/2/value.
                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + variableModel.Index.ToString() + "/subindices/" + variableModel.Subindex.ToString() + "/value";

                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            bytes[i] = (byte)answer.value[i];
                        }

                        //Create a new answer
                        ioddModel.SetIsduAnswer(variableModel.Index, variableModel.Subindex, IsduResponse.OK, bytes, 0, 0);
                    }

                    logEntry.Text = string.Format("Read index {0} and subindex {1}", variableModel.Index, variableModel.Subindex);
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                    // Rebuilding the parameter tree makes the grid show the value just stored by
                    // SetIsduAnswer.
                    treeListViewParameters.BuildList();
                }
                else if(action == 1)
                {
                    logEntry.Text = "Send write request to master...";
                    logEntry.Color = Color.Green;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                    int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));

                    // The write path always uses the subindices form, so a subindex of 0 gives
                    // .../parameters/24/subindices/0/value.
                    var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias+ "/parameters/" + variableModel.Index.ToString() + "/subindices/" + variableModel.Subindex.ToString() + "/value";

                    // Each raw byte is widened to an int for the JSON list, so bytes 0x01 and 0xFF
                    // are sent as the numbers 1 and 255.
                    byte[] rawValue = variableModel.GetRawValue();

                    WriteIndex writeIndex = new WriteIndex();

                    writeIndex.value = new List<int>(); 

                    for(int counter = 0; counter < rawValue.Length; counter++)
                    {
                        writeIndex.value.Add(rawValue[counter]);
                    }

                    string payload = JsonConvert.SerializeObject(writeIndex);

                    // The user name and password come from the project master at
                    // SelectedMasterIndex, not from the master argument, so the two must refer to
                    // the same master for the request to authenticate.
                    RestFunctions.MakeHttpPostRequest(url, payload, ref httpResponse, true, ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterUserName, ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterPassword);

                    // Reads the same parameter back with the default read action, so the model and
                    // the rebuilt tree show what the device now holds. If the POST throws, the
                    // catch skips this read.
                    ProcessVariableModel_t(master, devicePort, variableModel);

                    logEntry.Text = string.Format("Read index {0} and subindex {1}", variableModel.Index, variableModel.Subindex);
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                }

            }
            catch(Exception exc)
            {
                //Discover the problem and leave
                eventLogEntry.Text = exc.Message;
                eventLogEntry.Color = Color.Red;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                eventLogEntry.Text = exc.StackTrace;
                eventLogEntry.Color = Color.DarkRed;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads or writes a record item. It uses the same URL scheme, byte conversion and error
        /// logging as the variable method, with action 0 for a read and 1 for a write. Unlike the
        /// variable method, the parameter tree is rebuilt once after either branch.
        /// </summary>
        private void ProcessRecordItemModel_t(IolinkMaster master, MasterDevicePorts devicePort, RecordItemModel_t recordItemModel, int action = 0)
        {
            try
            {
                string httpResponse = string.Empty;

                if (action == 0)
                {
                    // Subindex 0 means the whole record, which is read through the parameter URL.
                    // A non-zero subindex reads that single item.
                    if(recordItemModel.Subindex == 0)
                    {
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + recordItemModel.Index.ToString() + "/value";
                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        // The JSON value list is turned into one byte per entry, keeping the low
                        // eight bits of each number.
                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            bytes[i] = (byte)answer.value[i];
                        }

                        // The record's bytes are stored as a successful ISDU answer under its
                        // index and subindex.
                        ioddModel.SetIsduAnswer(recordItemModel.Index, recordItemModel.Subindex, IsduResponse.OK, bytes, 0, 0);
                    }
                    else
                    {
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));

                        // Example: index 60 and subindex 3 give
                        // .../parameters/60/subindices/3/value.
                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + recordItemModel.Index.ToString() + "/subindices/" + recordItemModel.Subindex.ToString() + "/value";

                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            bytes[i] = (byte)answer.value[i];
                        }

                        //Create a new answer
                        ioddModel.SetIsduAnswer(recordItemModel.Index, recordItemModel.Subindex, IsduResponse.OK, bytes, 0, 0);
                    }
                }
                else if (action == 1)
                {
                    logEntry.Text = "Send write request to master...";
                    logEntry.Color = Color.Green;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                    int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));

                    // Writes always target the subindex URL, even when the subindex is 0.
                    var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + recordItemModel.Index.ToString() + "/subindices/" + recordItemModel.Subindex.ToString() + "/value";

                    // The item's current raw value from the model is the payload, serialized as a
                    // JSON list of numbers.
                    byte[] rawValue = recordItemModel.GetRawValue();

                    WriteIndex writeIndex = new WriteIndex();

                    writeIndex.value = new List<int>();

                    for (int counter = 0; counter < rawValue.Length; counter++)
                    {
                        writeIndex.value.Add(rawValue[counter]);
                    }

                    string payload = JsonConvert.SerializeObject(writeIndex);

                    // Credentials come from the master selected by SelectedMasterIndex in the
                    // project list.
                    RestFunctions.MakeHttpPostRequest(url, payload, ref httpResponse, true, ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterUserName, ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterPassword);

                    // Reading back with action 0 stores the device's reply in the model, and that
                    // read also rebuilds the tree.
                    ProcessRecordItemModel_t(master, devicePort, recordItemModel, 0);

                    logEntry.Text = string.Format("Read index {0} and subindex {1}", recordItemModel.Index, recordItemModel.Subindex);
                    logEntry.Color = Color.Black;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);
                }

                // Runs after both read and write, so a write rebuilds the tree twice: once in the
                // nested read and once here.
                treeListViewParameters.BuildList();
            }
            catch (Exception exc)
            {
                //Discover the problem and leave
                eventLogEntry.Text = exc.Message;
                eventLogEntry.Color = Color.Red;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                eventLogEntry.Text = exc.StackTrace;
                eventLogEntry.Color = Color.DarkRed;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads an array item from the device using the same URL scheme, byte conversion and ISDU
        /// storage as the record item method. The parameter tree is rebuilt afterwards, and any
        /// exception is written to the system log.
        /// </summary>
        private void ProcessArrayItemModel_t(IolinkMaster master, MasterDevicePorts devicePort, ArrayItemModel_t arrayItemModel, int action = 0)
        {
            try
            {
                string httpResponse = string.Empty;

                if (action == 0)
                {
                    // Subindex 0 addresses the whole array and a non-zero subindex addresses a
                    // single element.
                    if (arrayItemModel.Subindex == 0)
                    {
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        // Example: index 70 on alias "dev1" gives
                        // .../devices/dev1/parameters/70/value.
                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + arrayItemModel.Index.ToString() + "/value";
                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            bytes[i] = (byte)answer.value[i];
                        }

                        // The bytes become a successful ISDU answer for the array's index and
                        // subindex.
                        ioddModel.SetIsduAnswer(arrayItemModel.Index, arrayItemModel.Subindex, IsduResponse.OK, bytes, 0, 0);
                    }
                    else
                    {
                        logEntry.Text = "Send read request to master...";
                        logEntry.Color = Color.Green;
                        FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                        int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));

                        // Example: index 70 and subindex 4 give
                        // .../parameters/70/subindices/4/value.
                        var url = "http://" + master.ip + "/iolink/v1/devices/" + devicePort.PortConfig.DeviceAlias + "/parameters/" + arrayItemModel.Index.ToString() + "/subindices/" + arrayItemModel.Subindex.ToString() + "/value";

                        httpResponse = RestFunctions.MakeHttpGetRequest(url);

                        ReadIndex answer = JsonConvert.DeserializeObject<ReadIndex>(httpResponse);

                        byte[] bytes = new byte[answer.value.Count];

                        for (int i = 0; i < answer.value.Count; i++)
                        {
                            bytes[i] = (byte)answer.value[i];
                        }

                        //Create a new answer
                        ioddModel.SetIsduAnswer(arrayItemModel.Index, arrayItemModel.Subindex, IsduResponse.OK, bytes, 0, 0);
                    }
                }
                else if (action == 1)
                {
                    logEntry.Text = "Send write request to master...";
                    logEntry.Color = Color.Green;
                    FentavoEventHandler.NewApplicationEntryEvent(logEntry, EventArgs.Empty);

                    int devicePortNumber = Convert.ToInt16(devicePort.Name.Substring(devicePort.Name.Length - 1));
                }

                // Rebuilds the parameter tree so the stored array value is shown.
                treeListViewParameters.BuildList();
            }
            catch (Exception exc)
            {
                //Discover the problem and leave
                eventLogEntry.Text = exc.Message;
                eventLogEntry.Color = Color.Red;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);

                eventLogEntry.Text = exc.StackTrace;
                eventLogEntry.Color = Color.DarkRed;
                FentavoEventHandler.NewSystemLogEntryEvent(eventLogEntry, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Fills the interface combobox with the names of Ethernet adapters only, so wireless and
        /// loopback adapters are left out. The last saved interface name is selected again when it
        /// is still present. If it is absent, nothing is selected.
        /// </summary>
        private void SetInterfaceList()
        {
            string lastSelectedInterface = Properties.Settings.Default.LastSelectedInterface;
            cmbInterFaceList.Items.Clear();
            // The adapter array is kept in the interfaces field, so other code can look up the
            // adapter behind a chosen name.
            interfaces = NetworkInterface.GetAllNetworkInterfaces();

            if (interfaces != null && interfaces.Length > 0)
            {
                foreach (NetworkInterface item in interfaces)
                {
                    if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        cmbInterFaceList.Items.Add(item.Name.ToString());
                        // Matching is by exact adapter name against the saved setting.
                        if (item.Name == lastSelectedInterface)
                        {
                            cmbInterFaceList.SelectedItem = lastSelectedInterface;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the device description in the chosen language and rebuilds every view from the
        /// new model. The combobox text is upper-cased before it is parsed as a Languages member,
        /// so "de" is looked up as "DE". Text that matches no member makes Enum.Parse throw.
        /// </summary>
        private void comboBoxLanguageSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            //Sets a new language in the ioddparser
            ioddModel= IODDHandler_t.SetNewLanguage((Languages)Enum.Parse(typeof(Languages),comboBoxLanguageSelector.Items[comboBoxLanguageSelector.SelectedIndex].ToString().ToUpper()),out errorMessage);

            // On failure the views keep showing the previous data; only the error message is
            // displayed.
            if(ioddModel == null)
            {
                MessageBox.Show(errorMessage);
                return;
            }

            //Fill the user interface of the parameter grid
            if (this.comboBoxRoleSelector.SelectedIndex == 0)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Observer);
            }
            else if (this.comboBoxRoleSelector.SelectedIndex == 1)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Maintenance);
            }
            else if (this.comboBoxRoleSelector.SelectedIndex == 2)
            {
                treeListViewParameters.Roots = ioddModel.UserInterface.BuildMenuRole(UserRole.Specialist);
            }

            //Fill the user interface of the process data grid
            treeListViewProcessData.Roots = ioddModel.UserInterface.BuildProcessDataInModels(ioddModel.ProcessDataCollection);
            treeListViewProcessDataOut.Roots = ioddModel.UserInterface.BuildProcessDataOutModels(ioddModel.ProcessDataCollection);

            //Subscribe to events
            ioddModel.ConditionalVariableChanged += IoddModel_ConditionalvariableChanged;
            ioddModel.ProcessDataConditionChanged += IoddModel_ProcessDataConditionChanged;

            //Fill the generic definition panel with correct propeties
            objectListViewDeviceVariants.ClearObjects();
            objectListViewEvents.ClearObjects();
            foreach (DeviceVariant_t item in ioddModel.DeviceBasicInfo.DeviceVariantCollection.DeviceVariants)
            {
                // Each variant is shown through a new object, so an empty name or description can
                // be displayed as "-" without changing the variant held by the model.
                DeviceVariant_t device = new DeviceVariant_t();
                device.ProductId = item.ProductId;
                device.DeviceSymbol = item.DeviceSymbol;
                device.DeviceIcon = item.DeviceIcon;

                if(string.IsNullOrEmpty(item.Name.Value))
                {
                    device.Name.Value = "-";
                }
                else
                {
                    device.Name = item.Name;
                }
                
                if(string.IsNullOrEmpty(item.Description.Value))
                {
                    device.Description.Value = "-";
                }
                else
                {
                    device.Description = item.Description;
                }
                
                objectListViewDeviceVariants.AddObject(device);
            }

            // Header labels show the basic device information of the model loaded in the new
            // language.
            labelVendorIdStr.Text = ioddModel.DeviceBasicInfo.VendorId.ToString();
            labelVendorNameStr.Text = ioddModel.DeviceBasicInfo.VendorName.ToString();
            labelDeviceIdStr.Text = ioddModel.DeviceBasicInfo.DeviceId.ToString();
            labelVendorTextStr.Text = ioddModel.DeviceBasicInfo.VendorText.ToString();
            labelVendorUrlStr.Text= ioddModel.DeviceBasicInfo.VendorUrl.ToString();
            labelDeviceNameStr.Text = ioddModel.DeviceBasicInfo.DeviceName.ToString();
            labelDeviceFamilyStr.Text = ioddModel.DeviceBasicInfo.DeviceFamily.ToString();
            labelIsduSupportedStr.Text= ioddModel.DeviceBasicInfo.IsduSupported.ToString();
            labelPdInLengthStr.Text = ioddModel.DeviceBasicInfo.ProcessDataInLength.ToString();
            labelPdOutLengthStr.Text = ioddModel.DeviceBasicInfo.ProcessDataOutLength.ToString();

            // The logo path is directoryName joined directly to the file name, so directoryName
            // must already end with a path separator. Any failure, such as a missing file or
            // unreadable image data, leaves the picture box empty.
            try
            {
                // The image is copied, so it does not need the stream, which is closed on every path.
                using (FileStream fileStream = new FileStream(directoryName + ioddModel.DeviceBasicInfo.VendorLogo, FileMode.Open, FileAccess.Read))
                using (Image logo = Image.FromStream(fileStream))
                    pictureBoxVendorLogo.Image = new Bitmap(logo);
            }
            catch
            {
                pictureBoxVendorLogo.Image = null;
            }

            //Select first row
            objectListViewDeviceVariants.SelectedIndex = 0;

            // Clears the output process data text, since it belonged to the data shown before the
            // reload.
            textBoxGetPdOut.Text = "";
        }

        private void FentavoEventHandler_OnIoddDownloadFinished(object sender, EventArgs e)
        {
        }

        private void SetToolTips()
        {
        }
    }
}
