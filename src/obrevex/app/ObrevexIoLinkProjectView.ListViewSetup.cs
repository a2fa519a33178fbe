/*
 * Connects the tree and list controls of an IO-Link project window to the device-description model
 * objects, and handles window title updates, port tab switches and configuration log messages.
 * Each Initialize method installs delegates that the list control calls per row: CanExpandGetter
 * and ChildrenGetter walk ITreeElement nodes, AspectGetters pick a cell's text by the row's model
 * type, and AspectPutters pass edited text to TrySetValue or TrySetFormattedValue and show the
 * returned error message when it is rejected. Selecting a port tab looks up the matching port of
 * the selected master in ioLinkProject, shows or hides the IO-Link panel, loads the port's
 * description file through HandleIodd, then rebuilds the project tree. Configuration phases are
 * turned into coloured log entries and raised through the shared FentavoEventHandler.
 */
using BrightIdeasSoftware;
using obrevex.devices.iolink;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using TEConcept.IOLink.IODD;
using TEConcept.IOLink.IODD.Models;
using TEConcept.IOLink.IODD.Types;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using obrevex.shared;
using System.IO;
using System.IO.Compression;
using obrevex.devices;
using obrevex.protocol;

namespace obrevex.app
{
    public partial class ObrevexIoLinkProjectView : DockContent
    {
        /// <summary>
        /// Builds a local IolinkDevice from an online lookup result by copying each descriptive
        /// field one to one. UniqueId is a fresh Guid on every call, so copying the same source
        /// twice gives two devices with different identities. MasterUniqueId and PortUniqueId are
        /// carried over, so the copy stays tied to the same master and port.
        /// </summary>
        private IolinkDevice CopyOnlineDataToLocalData(IODDFinderObject ioddObject)
        {
            return new IolinkDevice()
            {
                DeviceId = ioddObject.deviceId,
                HasMoreVersions = ioddObject.hasMoreVersions,
                IndicationOfSource = ioddObject.indicationOfSource,
                IoddId = ioddObject.ioddId,
                IoddStatus = ioddObject.ioddStatus,
                IoLinkRevision = ioddObject.ioLinkRev,
                ProductId = ioddObject.productId,
                ProductName = ioddObject.productName,
                ProductVariantId = ioddObject.productVariantId,
                VendorId = ioddObject.vendorId,
                VendorName = ioddObject.vendorName,
                VersionString = ioddObject.versionString,
                UniqueId = Guid.NewGuid(),
                MasterUniqueId = ioddObject.MasterUniqueId,
                PortUniqueId = ioddObject.PortUniqueId
            };
        }

        /// <summary>
        /// Handles project renames. The exact type check lets only IOLinkProject itself through,
        /// not derived types. The UniqueId comparison means a rename of any other project leaves
        /// this window's caption untouched.
        /// </summary>
        private void IoLinkProject_OnIolinkProjectRenamed(object sender, EventArgs e)
        {
            if (sender.GetType() != typeof(obrevex.devices.iolink.IOLinkProject)) return;
            obrevex.devices.iolink.IOLinkProject renamedProject = sender as obrevex.devices.iolink.IOLinkProject;
            // Text is the dock window caption, so it follows the project name only for the project
            // this view shows.
            if (ioLinkProject.UniqueId == renamedProject.UniqueId)
                Text = renamedProject.ProjectName;
        }

        /// <summary>
        /// Loads MAC address ranges into addressRange from a JSON file in the application's startup
        /// folder. When the file is absent nothing is read, and addressRange keeps whatever value
        /// it had. A file that exists but holds malformed JSON lets the JsonConvert exception
        /// propagate, because nothing here catches it.
        /// </summary>
        private void LoadMacAddressRange()
        {
            // The path is built by plain concatenation with a backslash separator rather than
            // Path.Combine.
            string macAddresses = Application.StartupPath + @"\MacAddressRanges.json";
            if (System.IO.File.Exists(macAddresses))
            {
                string json = System.IO.File.ReadAllText(macAddresses);
                addressRange = JsonConvert.DeserializeObject<MacAddressRange>(json);
            }
        }

        /// <summary>
        /// Refreshes the device identity stored in a port configuration by querying the master at
        /// masterIp for the port named by config.DeviceAlias. An empty IolinkDevice is created
        /// first, so GetPortIdentification has an instance to be called on. Its result replaces the
        /// stored device and gets a new UniqueId, so each call gives the port a new device
        /// identity. The same config object is changed in place and also returned.
        /// </summary>
        private obrevex.devices.iolink.FentavoMasterPortConfiguration CheckForIolinkPortIdentification(obrevex.devices.iolink.FentavoMasterPortConfiguration config,string masterIp)
        {
            if (config.IoLinkDevice == null) config.IoLinkDevice = new obrevex.devices.IolinkDevice();
            config.IoLinkDevice = config.IoLinkDevice.GetPortIdentification(masterIp, config.DeviceAlias);
            config.IoLinkDevice.UniqueId = Guid.NewGuid();
            return config;
        }

        /// <summary>
        /// Configures the parameter tree: how rows expand, what each column shows, which columns
        /// reject edits, and the tooltips that list allowed value ranges.
        /// </summary>
        private void InitializeParameterListView()
        {
            // errorMessage is captured by both AspectPutter closures below. Each TrySet call
            // overwrites it before it is shown, so the shared variable carries nothing from one
            // edit to the next.
            string errorMessage;
            treeListViewParameters.UseCellFormatEvents = true;

            // The tree's structure comes entirely from the model objects. Every row must implement
            // ITreeElement, or the cast throws when the control asks whether a row can expand or
            // requests its children.
            treeListViewParameters.CanExpandGetter = delegate (object x)
            {
                return ((ITreeElement)x).CanExpand();
            };
            treeListViewParameters.ChildrenGetter = delegate (object x)
            {
                return ((ITreeElement)x).Childs();
            };
            // These handlers are attached with +=, so running this method twice would attach them
            // twice.
            treeListViewParameters.CellEditStarting += TreeListViewParameters_CellEditStarting;
            treeListViewParameters.CellEditFinished += TreeListViewParameters_CellEditFinishing;
            treeListViewParameters.FormatRow += TreeListViewParameters_FormatRow;
            // Tooltips are chosen by the column's header text, so only columns titled exactly
            // "Value" or "Formatted Value" get one; renaming those headers turns the tooltips off.
            // Menu rows, whether top-level or nested, never get a tooltip.
            treeListViewParameters.CellToolTipGetter = delegate (OLVColumn col, Object x)
            {
                if (col.Text == "Value" || col.Text == "Formatted Value")
                {
                    if (!(x is TopLevelMenuModel_t) && !(x is MenuModel_t))
                    {
                        // The list starts empty, so a row of any type other than the three handled
                        // below falls through to the Count check and returns an empty string.
                        List<ValueRangeModel_t> valueRange = new List<ValueRangeModel_t>();
                        if (x is VariableModel_t)
                        {
                            VariableModel_t variable = (VariableModel_t)x;

                            // Read-only parameters return an empty tooltip, so range hints appear
                            // only on writable cells.
                            if (variable.GetAccessRights() == TEConcept.IOLink.IODD.Types.Access.ro)
                                return string.Empty;

                            // The Value column lists the raw ranges and the Formatted Value column
                            // the formatted ones, matching what each column displays.
                            if (col.Text == "Value")
                            {
                                valueRange = variable.GetValueRanges();
                            }
                            else
                            {
                                valueRange = variable.GetFormattedValueRanges();
                            }

                        }
                        else if (x is RecordItemModel_t)
                        {
                            // Record items, and array items below, follow the same read-only and
                            // column rules as plain variables.
                            RecordItemModel_t variable = (RecordItemModel_t)x;

                            if (variable.GetAccessRights() == TEConcept.IOLink.IODD.Types.Access.ro)
                                return string.Empty;

                            if (col.Text == "Value")
                            {
                                valueRange = variable.GetValueRanges();
                            }
                            else
                            {
                                valueRange = variable.GetFormattedValueRanges();
                            }
                        }
                        else if (x is ArrayItemModel_t)
                        {
                            ArrayItemModel_t variable = (ArrayItemModel_t)x;

                            if (variable.GetAccessRights() == TEConcept.IOLink.IODD.Types.Access.ro)
                                return string.Empty;

                            if (col.Text == "Value")
                            {
                                valueRange = variable.GetValueRanges();
                            }
                            else
                            {
                                valueRange = variable.GetFormattedValueRanges();
                            }
                        }

                        // Each range becomes one line of the tooltip. For example, two ranges
                        // whose ToString texts are r1 and r2 give "r1\nr2\n", with a trailing
                        // newline. An empty list returns string.Empty.
                        if (valueRange.Count > 0)
                        {
                            string tooltip = string.Empty;
                            foreach (ValueRangeModel_t range in valueRange)
                            {
                                tooltip += string.Format("{0}\n", range.ToString());
                            }
                            return tooltip;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }

                return string.Empty;
            };

            // The name column casts every row to AbstractModelBase_t, so all row types, menus
            // included, must derive from it. The column is read-only.
            this.olvColumnParameterName.AspectGetter = delegate (object x)
            {
                return ((AbstractModelBase_t)x).GetName();
            };
            this.olvColumnParameterName.IsEditable = false;
            // Index is read directly from the four addressable row types. The exact type matches
            // mean a type derived from one of them falls to the else branch. Menus and any other
            // rows show an empty cell, so this column holds numbers for some rows and strings for
            // others.
            this.olvColumnParameterIndex.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(VariableModel_t))
                {
                    return ((VariableModel_t)rowObject).Index;
                }
                else if (rowObject.GetType() == typeof(RecordItemModel_t))
                {
                    return ((RecordItemModel_t)rowObject).Index;
                }
                else if (rowObject.GetType() == typeof(ArrayItemModel_t))
                {
                    return ((ArrayItemModel_t)rowObject).Index;
                }
                else if (rowObject.GetType() == typeof(ButtonModel_t))
                {
                    return ((ButtonModel_t)rowObject).Index;
                }
                else
                {
                    return string.Empty;
                }
                
            };
            this.olvColumnParameterIndex.IsEditable = false;
            // Subindex follows the same exact type matching as Index, with an empty cell for every
            // other row.
            this.olvColumnParameterSubindex.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(VariableModel_t))
                {
                    return ((VariableModel_t)rowObject).Subindex;
                }
                else if (rowObject.GetType() == typeof(RecordItemModel_t))
                {
                    return ((RecordItemModel_t)rowObject).Subindex;
                }
                else if (rowObject.GetType() == typeof(ArrayItemModel_t))
                {
                    return ((ArrayItemModel_t)rowObject).Subindex;
                }
                else if (rowObject.GetType() == typeof(ButtonModel_t))
                {
                    return ((ButtonModel_t)rowObject).Subindex;
                }
                else
                {
                    return string.Empty;
                }

            };
            this.olvColumnParameterSubindex.IsEditable = false;
            // Menus show no type and buttons show the literal "Button". Every other row must be an
            // AbstractParameterBase_t, whose GetTypeInfo supplies the text.
            this.olvColumnParameterType.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(MenuModel_t) || rowObject.GetType() == typeof(TopLevelMenuModel_t))
                {
                    return string.Empty;
                }
                else if (rowObject.GetType() == typeof(ButtonModel_t))
                {
                    return "Button";
                }
                else
                {
                    return ((AbstractParameterBase_t)rowObject).GetTypeInfo();
                }

            };
            this.olvColumnParameterType.IsEditable = false;
            // Menus and buttons are excluded before the cast, so only parameter rows report access
            // rights.
            this.olvColumnParameterRights.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(MenuModel_t) || rowObject.GetType() == typeof(TopLevelMenuModel_t) || rowObject.GetType() == typeof(ButtonModel_t))
                {
                    return string.Empty;
                }
                else
                {
                    return ((AbstractParameterBase_t)rowObject).GetAccessRights();
                }
            };
            this.olvColumnParameterRights.IsEditable = false;
            // A button row displays its name in both value columns, where parameter rows show
            // their value.
            this.olvColumnParameterValue.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(MenuModel_t) || rowObject.GetType() == typeof(TopLevelMenuModel_t))
                {
                    return string.Empty;
                }
                else if (rowObject.GetType() == typeof(ButtonModel_t))
                {
                    ButtonModel_t button = (ButtonModel_t)rowObject;
                    return button.GetName();
                }
                else
                {
                    return ((AbstractParameterBase_t)rowObject).GetValue();
                }
                
            };

            this.olvColumnParameterFormattedValue.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(MenuModel_t) || rowObject.GetType() == typeof(TopLevelMenuModel_t))
                {
                    return string.Empty;
                }
                else if (rowObject.GetType() == typeof(ButtonModel_t))
                {
                    ButtonModel_t button = (ButtonModel_t)rowObject;
                    return button.GetName();
                }
                else
                {
                    return ((AbstractParameterBase_t)rowObject).GetFormattedValue();
                }
                
            };

            // The unit comes through IDisplayFormat, so every row type that reaches the else
            // branch must implement that interface as well as the model base types.
            this.olvColumnParameterUnit.AspectGetter = delegate (object rowObject)
            {
                if (rowObject.GetType() == typeof(MenuModel_t) || rowObject.GetType() == typeof(TopLevelMenuModel_t) || rowObject.GetType() == typeof(ButtonModel_t))
                {
                    return string.Empty;
                }
                else
                {
                    return ((IDisplayFormat)rowObject).GetUnit();
                }

            };
            // Every column except Value and Formatted Value has now been set read-only, so those
            // two are the only columns this method leaves editable.
            this.olvColumnParameterUnit.IsEditable = false;

            // Edits to the raw value go through TrySetValue, which decides whether the text is
            // accepted. When it is rejected, its message is shown in a modal message box. A null
            // newValue is ignored, and button rows never write anything.
            this.olvColumnParameterValue.AspectPutter = delegate (object rowObject, object newValue)
            {
                if (rowObject.GetType() != typeof(ButtonModel_t))
                {
                    if (newValue != null)
                    {
                        if (!((AbstractParameterBase_t)rowObject).TrySetValue(newValue.ToString(), out errorMessage))
                        {
                            System.Windows.Forms.MessageBox.Show(errorMessage);
                        }
                    }
                }
            };
            // This works like the raw value putter above, but the text is interpreted as a
            // formatted value through TrySetFormattedValue.
            this.olvColumnParameterFormattedValue.AspectPutter = delegate (object rowObject, object newValue)
            {
                if (rowObject.GetType() != typeof(ButtonModel_t))
                {
                    if (newValue != null)
                    {
                        if (!((AbstractParameterBase_t)rowObject).TrySetFormattedValue(newValue.ToString(), out errorMessage))
                        {
                            System.Windows.Forms.MessageBox.Show(errorMessage);
                        }
                    }
                }
            };

        }

        /// <summary>
        /// Sets up the read-only tree for incoming process data. No row type is filtered here, so
        /// every row must be both an ITreeElement and an AbstractParameterBase_t, or the casts
        /// throw. There are no AspectPutters, so cells cannot write values back to the model.
        /// </summary>
        private void InitializeProcessDataListView()
        {
            treeListViewProcessData.CanExpandGetter = delegate (object x)
            {
                return ((ITreeElement)x).CanExpand();
            };
            treeListViewProcessData.ChildrenGetter = delegate (object x)
            {
                return ((ITreeElement)x).Childs();
            };
            this.olvColumnProcessDataName.AspectGetter = delegate (object x)
            {
                return ((AbstractModelBase_t)x).GetName();
            };
            this.olvColumnProcessDataValue.AspectGetter = delegate (object rowObject)
            {
                return ((AbstractParameterBase_t)rowObject).GetValue();
            };

            this.olvColumnProcessDataFormattedValue.AspectGetter = delegate (object rowObject)
            {
                return ((AbstractParameterBase_t)rowObject).GetFormattedValue();
            };
        }

        /// <summary>
        /// Sets up the tree for outgoing process data, whose values can be edited. Unlike the
        /// parameter tree, the putters have no button guard, and every row is cast to
        /// AbstractParameterBase_t.
        /// </summary>
        private void InitializeProcessDataOutListView()
        {
            // Both putter closures share this variable, as in the parameter tree.
            string errorMessage;
            treeListViewProcessDataOut.CanExpandGetter = delegate (object x)
            {
                return ((ITreeElement)x).CanExpand();
            };
            treeListViewProcessDataOut.ChildrenGetter = delegate (object x)
            {
                return ((ITreeElement)x).Childs();
            };
            treeListViewProcessDataOut.CellEditStarting += TreeListViewProcessDataOut_CellEditStarting;
            treeListViewProcessDataOut.CellEditFinished += TreeListViewProcessDataOut_CellEditFinishing;
            // Tooltips follow the parameter tree's header rules, except that there is no read-only
            // check. ProcessDataModel_t, ProcessRecordItemDataModel_t and
            // ProcessArrayItemDataModel_t rows list their ranges, one per line with a trailing
            // newline, and any other row type gets an empty string.
            treeListViewProcessDataOut.CellToolTipGetter = delegate (OLVColumn col, Object x)
            {
                if (col.Text == "Value" || col.Text == "Formatted Value")
                {
                    if (!(x is TopLevelMenuModel_t) && !(x is MenuModel_t))
                    {
                        if (x is ProcessDataModel_t)
                        {
                            ProcessDataModel_t processDataOut = (ProcessDataModel_t)x;
                            List<ValueRangeModel_t> valueRange = new List<ValueRangeModel_t>();
                            if (col.Text == "Value")
                            {
                                valueRange = processDataOut.GetValueRanges();
                            }
                            else
                            {
                                valueRange = processDataOut.GetFormattedValueRanges();
                            }

                            if (valueRange.Count > 0)
                            {
                                string tooltip = string.Empty;
                                foreach (ValueRangeModel_t range in valueRange)
                                {
                                    tooltip += string.Format("{0}\n", range.ToString());
                                }
                                return tooltip;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else if (x is ProcessRecordItemDataModel_t)
                        {
                            ProcessRecordItemDataModel_t processDataOut = (ProcessRecordItemDataModel_t)x;
                            List<ValueRangeModel_t> valueRange = new List<ValueRangeModel_t>();
                            if (col.Text == "Value")
                            {
                                valueRange = processDataOut.GetValueRanges();
                            }
                            else
                            {
                                valueRange = processDataOut.GetFormattedValueRanges();
                            }

                            if (valueRange.Count > 0)
                            {
                                string tooltip = string.Empty;
                                foreach (ValueRangeModel_t range in valueRange)
                                {
                                    tooltip += string.Format("{0}\n", range.ToString());
                                }
                                return tooltip;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else if (x is ProcessArrayItemDataModel_t)
                        {
                            ProcessArrayItemDataModel_t processDataOut = (ProcessArrayItemDataModel_t)x;
                            List<ValueRangeModel_t> valueRange = new List<ValueRangeModel_t>();
                            if (col.Text == "Value")
                            {
                                valueRange = processDataOut.GetValueRanges();
                            }
                            else
                            {
                                valueRange = processDataOut.GetFormattedValueRanges();
                            }

                            if (valueRange.Count > 0)
                            {
                                string tooltip = string.Empty;
                                foreach (ValueRangeModel_t range in valueRange)
                                {
                                    tooltip += string.Format("{0}\n", range.ToString());
                                }
                                return tooltip;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        } else
                        {
                            return string.Empty;
                        }
                    }
                }

                return string.Empty;
            };
            this.olvColumnProcessDataOutName.AspectGetter = delegate (object x)
            {
                return ((AbstractModelBase_t)x).GetName();
            };
            // Only the name column is locked, so both value columns stay editable.
            this.olvColumnProcessDataOutName.IsEditable = false;
            this.olvColumnProcessDataOutValue.AspectGetter = delegate (object rowObject)
            {
                return ((AbstractParameterBase_t)rowObject).GetValue();
            };

            this.olvColumnProcessDataOutFormattedValue.AspectGetter = delegate (object rowObject)
            {
                return ((AbstractParameterBase_t)rowObject).GetFormattedValue();
            };

            // Writes an edited raw value into the process data model. A rejected value reports its
            // error in a message box, and a null value is skipped.
            this.olvColumnProcessDataOutValue.AspectPutter = delegate (object rowObject, object newValue)
            {
                if (newValue != null)
                {
                    if (!((AbstractParameterBase_t)rowObject).TrySetValue(newValue.ToString(), out errorMessage))
                    {
                        System.Windows.Forms.MessageBox.Show(errorMessage);
                    }
                }
            };

            // This is the formatted counterpart of the putter above and uses TrySetFormattedValue.
            this.olvColumnProcessDataOutFormattedValue.AspectPutter = delegate (object rowObject, object newValue)
            {
                if (newValue != null)
                {
                    if (!((AbstractParameterBase_t)rowObject).TrySetFormattedValue(newValue.ToString(), out errorMessage))
                    {
                        System.Windows.Forms.MessageBox.Show(errorMessage);
                    }
                }
            };
        }

        /// <summary>
        /// Binds the six event columns to EventModel_t properties. Every row in this list must be
        /// an EventModel_t, or the casts throw. Time, Code, Mode, Type, Source and Name are shown
        /// as returned, with no formatting applied here.
        /// </summary>
        private void InitializeEventView()
        {
            this.olvColumnEventTime.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Time;
            };
            this.olvColumnEventCode.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Code;
            };
            this.olvColumnEventMode.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Mode;
            };
            this.olvColumnEventType.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Type;
            };
            this.olvColumnEventOrigin.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Source;
            };
            this.olvColumnEventName.AspectGetter = delegate (object x)
            {
                return ((EventModel_t)x).Name;
            };
        }

        /// <summary>
        /// Binds the device variant columns. Name and Description are read through their Value
        /// members, so a variant whose Name or Description is null makes its getter throw.
        /// </summary>
        private void InitializeDeviceVariantView()
        {
            this.olvColumnDeviceVariantProductId.AspectGetter = delegate (object x)
            {
                return ((DeviceVariant_t)x).ProductId;
            };
            this.olvColumnDeviceVariantName.AspectGetter = delegate (object x)
            {
                return ((DeviceVariant_t)x).Name.Value;
            };
            this.olvColumnDeviceVariantDescription.AspectGetter = delegate (object x)
            {
                return ((DeviceVariant_t)x).Description.Value;
            };
        }

        /// <summary>
        /// Handles a change of port tab for the selected master. Tab 0 hides the IO-Link panel, and
        /// tab n stands for port n - 1; for example, tab 3 addresses MasterDevicePorts[2]. For an
        /// IO-Link port with a connected device, the panel is shown and the device's description
        /// file is loaded. The project tree is then rebuilt, the port's id is stored and the master
        /// node is highlighted.
        /// </summary>
        private void tabControlPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            // actualMasterNode.Tag must hold a GUID string. Guid.Parse throws FormatException
            // otherwise, before any other check runs.
            Guid masterGuid = Guid.Parse(actualMasterNode.Tag.ToString());
            // A missing master returns here without changing the panel's visibility.
            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex] == null) return;
            // Returning from the tab 0 branch also skips the tree rebuild and leaves actualPortId
            // at its previous value.
            if (tabControl.SelectedIndex == 0)
            {
                tableLayoutIolink.Visible = false;
                return;
            }
            int index = tabControl.SelectedIndex - 1;
            // With no tab selected, SelectedIndex is -1 and index becomes -2, so this return
            // handles that case.
            if (index < 0) return;
            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index] == null) return;
            // Only ports whose mode text starts with "IOLINK" can show the IO-Link panel; a port
            // in any other mode hides it.
            if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortConfig.Mode.StartsWith("IOLINK"))
            {
                // The panel stays hidden when the port has no device, no status yet, or the status
                // text "COMMUNICATION_LOST".
                if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortConfig.IoLinkDevice == null ||
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortStatus == null ||
                    ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortStatus.StatusInfo == "COMMUNICATION_LOST")
                {
                    tableLayoutIolink.Visible = false;
                }
                else
                {
                    tableLayoutIolink.Visible = true;
                    // A device without an IODDPath shows the panel but loads no description.
                    if (ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortConfig.IoLinkDevice.IODDPath != null)
                    {
                        string path = ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortConfig.IoLinkDevice.IODDPath;
                        // The first XML file found in the device's description folder is taken as
                        // its description; a folder without one loads nothing. directoryName is set
                        // before HandleIodd so that later lookups resolve relative to this folder.
                        string[] filenames = System.IO.Directory.GetFiles(path, "*.xml");
                        directoryName = path;
                        if (filenames.Length > 0)
                            HandleIodd(filenames[0], ioLinkProject.ProjectMasterList[SelectedMasterIndex], ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].PortConfig);
                    }

                }
            } else
            {
                tableLayoutIolink.Visible = false;
            }
            // This runs for any port tab that passed the null checks, whether it is an IO-Link
            // port or not.
            CreateProjectTree();
            // actualPortId stores the UniqueId of the port behind the selected tab.
            actualPortId = ioLinkProject.ProjectMasterList[SelectedMasterIndex].MasterDevicePorts[index].UniqueId;
            // The highlight pass starts from the first root node of tvProject.
            HighLightMasterNode(tvProject.Nodes[0]);
        }

        /// <summary>
        /// Turns a configuration phase name into an application log entry and raises it through
        /// FentavoEventHandler.NewApplicationEntryEvent. What sender carries depends on the phase:
        /// a string of fields joined by '|', a master name, or nothing that is used. Phase names
        /// are compared exactly, so an unknown phase logs nothing. Green marks starts and
        /// successes, red a cancellation, and black the request and read steps.
        /// </summary>
        private void SetLogOutputConfigChange(object sender, string phase)
        {
            AppLogEntry log = new AppLogEntry();
            if (phase == "start_config")
            {
                log.Text = "Start port configuration...";
                log.Color = Color.Green;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "start_set_config")
            {
                // sender must be a string of at least four fields separated by '|'. For example,
                // "A|2|X|Y" logs configuration A for port 2, with X for channel A and Y for
                // channel B. Fewer fields throw IndexOutOfRangeException, and a sender that is not
                // a string becomes null, so Split throws NullReferenceException.
                string[] masterDeviceData = (sender as string).Split('|');
                log.Text = string.Format("Set port configuration {0} for port: {1} channel A: {2} and channel B: {3}", masterDeviceData[0], masterDeviceData[1], masterDeviceData[2], masterDeviceData[3]);
                log.Color = Color.Green;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "set_credentials_ok")
            {
                // sender is taken as the master name. A sender that is not a string becomes null,
                // which string.Format renders as empty text.
                string masterName = sender as string;
                log.Text = string.Format("Credentials for master: {0} set", masterName);
                log.Color = Color.Green;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "set_credentials_cancel")
            {
                string masterName = sender as string;
                log.Text = string.Format("Setting the credentials for master: {0} cancelled", masterName);
                log.Color = Color.Red;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "send_config_request")
            {
                // The request and read phases ignore sender and log fixed text.
                log.Text = "Send configuration request to device!";
                log.Color = Color.Black;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "read_port_config")
            {
                log.Text = "Read actual configuration from device!";
                log.Color = Color.Black;
                shared.FentavoEventHandler.NewApplicationEntryEvent(log, new EventArgs());
            }
            else if (phase == "compare_result_channel_a")
            {
                bool valueIsCorrect = (bool)sender;
            }
            else if (phase == "compare_result_channel_b")
            {
                bool valueIsCorrect = (bool)sender;
            }
        }
    }
}
