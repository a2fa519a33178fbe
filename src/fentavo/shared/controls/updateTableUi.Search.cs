/*
 * Checks an IPv4 range typed by the user against the subnet of an address chosen on a network
 * interface, then scans for devices and works out each device's next firmware update step.
 * CheckIpValues runs whenever focus leaves either range box. It calls checkIpValue and IpCompare
 * and colours the boxes, and only when both ends fall in the subnet does it store the range in
 * SettingsData and enable Search. The Search click hides the cursor, and SearchDevices resets the
 * device lists and grid, locks the controls and starts a background worker.
 * HttpReadSystemInfo_DoWork reads each device's system info page over HTTP, matches its firmware
 * against JsonGlobalInfo.Versions, asks IsIoLink for its type and chooses an UpdateAction from the
 * current state and from the previous scan kept in OldDevices. MyDevices, deviceTable and
 * dgDeviceData rows are addressed by the same index throughout, and
 * HttpReadSystemInfo_RunWorkerCompleted restores the controls afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Debug = System.Diagnostics.Debug;
using NetTools;


using fentavo.shared;
using obrevex.shared.auxilliary;
using obrevex.shared.controls.udt;
using UpdateToolJsonFileUtils;
using HttpFunction = fentavo.shared.HttpFunction;
using s = obrevex.shared.auxilliary.ObrevexString;
using System.Net.Sockets;
using obrevex.shared.netident;

namespace fentavo.shared.controls
{
    public partial class updateTableUi : UserControl
    {
        /// <summary>
        /// Validates the three addresses and returns the mask of selIp on iface plus whether
        /// startIp and endIp each lie inside that subnet. Malformed input, or a range that is not
        /// strictly ascending, throws ArgumentException. A null iface, or a selIp not assigned to
        /// iface, returns a null mask and two false flags without throwing.
        /// </summary>
        public static Tuple<string, bool, bool> checkIpValue(string selIp, NetworkInterface iface, 
            string startIp, string endIp)
        {
            // The dot count is checked as well as TryParse because IPAddress.TryParse also accepts
            // short forms such as "10.1" as an address. Requiring exactly three dots also
            // guarantees the four parts that IpCompare indexes. The out variable only receives the
            // parse results and is not used afterwards.
            if (string.IsNullOrEmpty(selIp)
               || string.IsNullOrEmpty(startIp) 
               || string.IsNullOrEmpty(endIp)
                || selIp.Count(c => c == '.') != 3
                || startIp.Count(c => c == '.') != 3
                || endIp.Count(c => c == '.') != 3
                || !IPAddress.TryParse(selIp, out IPAddress address)
                || !IPAddress.TryParse(startIp, out address)
                || !IPAddress.TryParse(endIp, out address))
            {
                throw new ArgumentException(rm.GetString("30"));
            }

            if (IpCompare(startIp, endIp) >= 0)
            {
                throw new ArgumentException(rm.GetString("31"));
            }

            string subnetMask = null;
            bool start = false;
            bool end = false;
            string ip = string.Empty;
            if (iface != null)
            {
                var properties = iface.GetIPProperties();
                // If selIp is not among the interface's unicast addresses, ip stays empty and the
                // range test below is skipped, leaving both flags false.
                foreach (UnicastIPAddressInformation info in properties.UnicastAddresses)
                {
                    if (info.Address.ToString() == selIp)
                    {
                        var split = selIp.Split('.');
                        ip = $"{split[0]}.{split[1]}.{split[2]}.{split[3]}/{info.IPv4Mask}";
                        subnetMask = info.IPv4Mask.ToString();
                    }
                }

                if (!string.IsNullOrEmpty(ip))
                {
                    var range = IPAddressRange.Parse(ip);
                    if (range.Contains(IPAddress.Parse(startIp)))
                        start = true;

                    if (range.Contains(IPAddress.Parse(endIp)))
                        end = true;
                }
            }

            return new Tuple<string, bool, bool>(subnetMask, start, end);
        }

        public static int IpCompare(string ip1, string ip2)
        {
            var parts1 = ip1.Split('.');
            var parts2 = ip2.Split('.');

            var p1 = new int[4];
            var p2 = new int[4];

            for (int i = 0; i < 4; i++)
            {
                p1[i] = Int32.Parse(parts1[i]);
                p2[i] = Int32.Parse(parts2[i]);
            }

            for (int i = 0; i < 4; i++)
            {
                if (p1[i] > p2[i])
                    return 1;

                if (p1[i] < p2[i])
                    return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns the unicast address entry of the interface whose text equals ip exactly, or null
        /// when the interface is null or has no such address.
        /// </summary>
        private UnicastIPAddressInformation GetUnicastIP(string ip, NetworkInterface @interface)
        {
            if (@interface == null)
                return null;

            var properties = @interface.GetIPProperties();
            foreach (UnicastIPAddressInformation info in properties.UnicastAddresses)
            {
                if (info.Address.ToString() == ip)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Re-validates the range against the selected interface and address, then updates the
        /// colours, the Search button and SettingsData to match. Any exception, including the
        /// ArgumentException from checkIpValue for malformed or descending input, lands in the
        /// catch, which reports it and keeps Search disabled.
        /// </summary>
        private void CheckIpValues()
        {
            try
            {
                NetworkInterface networkInterface = null;

                // With no address chosen nothing is checked, and the controls keep their current
                // state.
                if (cmbIpSelection.SelectedItem == null)
                    return;

                string selIp = cmbIpSelection.SelectedItem.ToString();
                string startIp = ipStartIp.Text;
                string endIp = ipEndIp.Text;

                /*get selected network interface*/
                for (int i = 0; i < interfaces.Length; i++)
                {
                    // The interface is matched by its name against the combo box text; if none
                    // matches, networkInterface stays null and checkIpValue reports both ends as
                    // outside.
                    if (interfaces[i].Name == cmbInterface.SelectedItem.ToString())
                    {
                        networkInterface = interfaces[i];
                        break;
                    }
                }

                // This runs before the range check, so UnicastIP is refreshed even if validation
                // then throws; SearchDevices refuses to scan while it is null. The address is
                // looked up on SettingsData.Interface, not on the interface matched above.
                SettingsData.UnicastIP = GetUnicastIP(selIp, SettingsData.Interface);

                var result = checkIpValue(selIp, networkInterface, startIp, endIp);
                string subnetMask = result.Item1;
                bool start = result.Item2;
                bool end = result.Item3;
                

                // When no mask was found, the mask box keeps its previous text and colour.
                if (!string.IsNullOrEmpty(subnetMask))
                {
                    ipSubnetMask.Text = subnetMask;
                    ipSubnetMask.BackColor = Color.LightGreen;
                }

                if (start)
                    ipStartIp.BackColor = Color.LightGreen;
                else
                    ipStartIp.BackColor = Color.Red;

                if (end)
                    ipEndIp.BackColor = Color.LightGreen;
                else
                    ipEndIp.BackColor = Color.Red;

                // The range is written to SettingsData only when both ends are inside the subnet,
                // so a range stored by an earlier check stays in place after a failed one.
                if (start && end)
                {
                    btnSearch.Enabled = true;
                    SettingsData.IpRangeStart = IPAddress.Parse(startIp);
                    SettingsData.IpRangeEnd = IPAddress.Parse(endIp);
                    labelIpRangeInstructions.Visible = false;
                }
                else
                {
                    btnSearch.Enabled = false;
                    labelIpRangeInstructions.Visible = true;
                    labelIpRangeInstructions.Text = rm.GetString("32");
                    labelIpRangeInstructions.ForeColor = Color.DarkRed;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(rm.GetString("71"), ex.Message));
                btnSearch.Enabled = false;
                labelIpRangeInstructions.Visible = true;
                labelIpRangeInstructions.Text = rm.GetString("32");
                labelIpRangeInstructions.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Both range boxes run the same check on leaving, so each edit is validated against the
        /// current values of both boxes.
        /// </summary>
        private void ipStartIp_Leave(object sender, EventArgs e)
        {
            CheckIpValues();
        }

        private void ipEndIp_Leave(object sender, EventArgs e)
        {
            CheckIpValues();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The cursor is hidden for the whole scan and shown again in
            // HttpReadSystemInfo_RunWorkerCompleted, or by an early return of SearchDevices.
            Cursor.Hide();
            SearchDevices();
        }

        /// <summary>
        /// Starts a new scan. It keeps the previous device list, clears the current one and the
        /// table, and locks the protocol, interface, export and download controls until the worker
        /// finishes.
        /// </summary>
        private void SearchDevices()
        {
            // OldDevices keeps the previous scan's entries so HttpReadSystemInfo_DoWork can carry
            // each IP's wanted version, restart flag and last action into the new scan.
            OldDevices = MyDevices;
            MyDevices = new List<DeviceData>();
            toolStrip1.Enabled = false;
            deviceTable.Clear();

            profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnExport.Enabled = btnDownload.Enabled =
                cmbInterface.Enabled = cmbIpSelection.Enabled = false;

            // These columns stay hidden during the scan and are shown again in
            // HttpReadSystemInfo_RunWorkerCompleted.
            dgDeviceData.Columns["Details"].Visible = false;
            dgDeviceData.Columns["Select version"].Visible = false;
            dgDeviceData.Columns["Update"].Visible = false;

            dgDeviceData.Columns["Update Status"].HeaderText = rm.GetString("16");

            // The early returns re-enable the tool strip and the controls disabled above, and show
            // the cursor that the Search click hid.
            if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.unknown)
            {
                MessageBox.Show(rm.GetString("72"));
                toolStrip1.Enabled = true;
                profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnExport.Enabled = btnDownload.Enabled =
                    cmbInterface.Enabled = cmbIpSelection.Enabled = true;
                Cursor.Show();
                return;
            }

            // Both values come from the interface selection and from CheckIpValues; without them
            // there is no local address to scan from.
            if (SettingsData.Interface == null || SettingsData.UnicastIP == null)
            {
                MessageBox.Show(rm.GetString("73"));
                toolStrip1.Enabled = true;
                profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = btnExport.Enabled = btnDownload.Enabled =
                    cmbInterface.Enabled = cmbIpSelection.Enabled = true;
                Cursor.Show();
                return;
            }

            var info = new UpdateLog
            {
                LogDate = DateTime.Now,
                IP = null,
                Message = rm.GetString("33"),
                MsgColor = Color.Black
            };

            // Logs the start of the scan through FentavoEventHandler, with no device IP attached.
            this.FentavoEventHandler.UpdateToolLogEntryEvent(info, new EventArgs());

            rtfDescription.Text = "Reading devices... please wait until further instructions!";

            // The scan runs on a worker thread through NetIdentSearch_DoWork and
            // NetIdentSearch_RunWorkerCompleted, so the UI stays responsive while the controls
            // above remain locked.
            var NetIdentSearch = new BackgroundWorker();
            NetIdentSearch.WorkerReportsProgress = true;
            NetIdentSearch.DoWork += NetIdentSearch_DoWork;
            NetIdentSearch.RunWorkerCompleted += NetIdentSearch_RunWorkerCompleted;
            NetIdentSearch.RunWorkerAsync();
        }

        /// <summary>
        /// determine if device is an IOL device and wheter its type is IOLink or DIO.
        /// </summary>
        /// <returns>true if device is IO-Link; false if device is DIO; null if device is not an IO-Link or DIO device</returns>
        private bool? IsIoLink(int idx)
        {
            // Classifies the device at index idx by reading its fwup.htm page. It returns true for
            // IO-Link and false for DIO, and null when the page is unreachable, the request fails
            // or the type is in neither list. TypeIndicator is stored whenever the marker is
            // found, even when null is then returned.
            var IP = MyDevices[idx].IP;
            var url = string.Format(@"http://{0}/{1}", IP, "fwup.htm");
            if (HtmlPattern.TryAccess(url))
            {
                var pwRequest = new HttpSendDataReq
                {
                    uri = new Uri(url),
                    username = null,
                    password = null,
                    method = "get"
                };

                var result = HttpFunction.HttpRequest(ref pwRequest);
                if (result == 0) /*http ok*/
                {
                    string content;
                    using (var sr = new StreamReader(pwRequest.response, System.Text.Encoding.Default))
                    {
                        content = sr.ReadToEnd();
                    }

                    string findme = "C_FWUP_TARGET";
                    // The value is taken to start two characters after the marker and run to the
                    // next double quote; a page without the marker gives no device type.
                    if (content.IndexOf(findme) < 0)
                        return null;
                    // For example, with the marker at index 100 the value starts at 100 + 13 + 2 =
                    // 115 and ends just before the next double quote after that position.
                    var startPos = content.IndexOf(findme) + findme.Length + 2;
                    var lenToEnd = content.Substring(startPos).IndexOf('"');
                    var searchResult = content.Substring(startPos, lenToEnd);
                    MyDevices[idx].TypeIndicator = searchResult;
                    if (JsonGlobalInfo.IolIndicators.Contains(searchResult))
                        return true;
                    if (JsonGlobalInfo.DioIndicators.Contains(searchResult))
                        return false;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs on a worker thread for each table row, in the same order as MyDevices and the grid
        /// rows, so the index i must match in all three. Its writes to the grid and to the bound
        /// table are made on the UI thread through Invoke.
        /// </summary>
        private void HttpReadSystemInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            // A row whose URL pattern, firmware version or device type can't be found is set to
            // NoUpdate and marked "scan failed"; a row whose retry fails is set to NoUpdate and
            // left without a status. Only rows that pass every step are marked "scan success".
            for (int i = 0; i < deviceTable.Rows.Count; i++)
            {
                var row = deviceTable.Rows[i];
                // GetBestPattern picks the pattern row for this device's IP. Its "Url" value is
                // appended directly after the host, with nothing inserted between them.
                var rowhttp = JsonGlobalInfo.GetBestPattern(MyDevices[i].IP);
                if (rowhttp == null)
                {
                    MyDevices[i].UpdateAction = UpdateActions.NoUpdate;

                    this.Invoke((MethodInvoker)delegate
                    {
                        deviceTable.Rows[i]["Update Status"] = "scan failed";
                        var cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.Red;
                        dgDeviceData.Rows[i].Cells["Update action"].Style = cellStyle;
                        dgDeviceData.Rows[i].Cells["Update action"].Value = UpdateActions.NoUpdate;
                    });
                    continue;
                }

                var url = string.Format(@"http://{0}{1}", deviceTable.Rows[i]["ip"].ToString(), rowhttp["Url"]);

                var httpSystemInfo = new HttpSendDataReq
                {
                    uri = new Uri(url),
                    username = null,
                    password = null,
                    method = "get"
                };

                var result = HttpFunction.HttpRequest(ref httpSystemInfo);

                // On a non-zero result the same GET is rebuilt and sent once more. The row is
                // dropped only when the second attempt neither succeeds nor returns 401, so an
                // Unauthorized answer still falls through to read whatever response the retry left.
                if (result != 0)
                {
                    httpSystemInfo = new HttpSendDataReq
                    {
                        uri = new Uri(url),
                        username = null,
                        password = null,
                        method = "get"
                    };

                    uint retryResult = HttpFunction.HttpRequest(ref httpSystemInfo);
                    if (retryResult != 0 && retryResult != (uint) System.Net.HttpStatusCode.Unauthorized)
                    {
                        MyDevices[i].UpdateAction = UpdateActions.NoUpdate;
                        continue;
                    }
                }

                if (httpSystemInfo.response != null)
                {
                    string[] content;
                    using (var sr = new StreamReader(httpSystemInfo.response, System.Text.Encoding.Default))
                    {
                        // Newlines and tabs are removed and the text is split on carriage returns,
                        // so ProceedHtmlNew receives one string per CR-terminated line.
                        string srString = sr.ReadToEnd();
                        srString = srString.Replace("\n", "");
                        srString = srString.Replace("\t", "");
                        content = srString.Split('\r');
                    }

                    // ProceedHtmlNew fills row on the UI thread because row belongs to the table
                    // bound to the grid. Row is passed by ref, and its values are copied back into
                    // deviceTable.Rows[i] on success.
                    this.Invoke((MethodInvoker)delegate { shared.htmlFentavo.ProceedHtmlNew(content, ref row, rowhttp); });

                    // Column 6 of the filled row supplies xc, the version compared against Ioc for
                    // the ethernetIp protocol.
                    string xc = row.ItemArray[6].ToString().Trim();
                    byte[] asciiValues = Encoding.ASCII.GetBytes(xc); /*Test, First symbol oft*/

                    // A first byte below the ASCII digit '0' is treated as a leading non-digit
                    // prefix and dropped, so the version compares as bare digits. An empty trimmed
                    // value has no first byte and is kept as it is.
                    if (asciiValues.Length > 0 && asciiValues[0] < '0')
                    {
                        // Example: "#123" starts with '#' (byte 35, below 48), so the copy drops
                        // it and xc becomes "123"; a one-character value gives an empty copy.
                        var notoft = new byte[asciiValues.Length - 1];
                        Array.Copy(asciiValues, 1, notoft, 0, notoft.Length);

                        notoft.ConvertAsciiByteArrayToString(ref xc); //reuse old string
                    }

                    string netxV = deviceTable.Rows[i]["Fw No."].ToString();
                    MyDevices[i].SerialNumber = dgDeviceData.Rows[i].Cells["Serial No."].Value.ToString();
                    // The type check runs here, but its null result is handled only after the
                    // version lookup, so a row with an unknown version is marked "(invalid)"
                    // first.
                    bool? isIoLink = IsIoLink(i);
                    if (isIoLink != null)
                        MyDevices[i].IsIoLink = isIoLink.Value;

                    try
                    {
                        // Profinet, and every protocol other than ethernetIp, matches the "Fw No."
                        // value against Main, while ethernetIp matches the cleaned xc against Ioc.
                        // First throws when nothing matches, and the catch turns that into a
                        // failed row.
                        if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.profinet)
                            MyDevices[i].CurrentSwVersion =
                                JsonGlobalInfo.Versions.Where(p => p.Main == netxV).First();
                        else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethernetIp)
                            MyDevices[i].CurrentSwVersion =
                                JsonGlobalInfo.Versions.Where(p => p.Ioc == xc).First();
                        else
                        {
                            MyDevices[i].CurrentSwVersion =
                                JsonGlobalInfo.Versions.Where(p => p.Main == netxV).First();
                        }
                    }
                    catch
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            // The failed row keeps its firmware number with "(invalid)" appended,
                            // so the unmatched value stays visible.
                            deviceTable.Rows[i]["Fw No."] = netxV + "(invalid)";
                            deviceTable.Rows[i]["IOC FW"] = "couldn't find";
                            MyDevices[i].UpdateAction = UpdateActions.NoUpdate;
                        
                            deviceTable.Rows[i]["Update Status"] = "scan failed";
                            var cellStyle = new DataGridViewCellStyle();
                            cellStyle.BackColor = Color.Red;
                            dgDeviceData.Rows[i].Cells["Update action"].Style = cellStyle;
                            dgDeviceData.Rows[i].Cells["Update action"].Value = UpdateActions.NoUpdate;
                        });
                        continue;
                    }

                    if (isIoLink == null)
                    {
                        MyDevices[i].UpdateAction = UpdateActions.NoUpdate;
                        this.Invoke((MethodInvoker)delegate
                        {
                            deviceTable.Rows[i]["Update Status"] = "scan failed";
                            var cellStyle = new DataGridViewCellStyle();
                            cellStyle.BackColor = Color.Red;
                            dgDeviceData.Rows[i].Cells["Update action"].Style = cellStyle;
                            dgDeviceData.Rows[i].Cells["Update action"].Value = UpdateActions.NoUpdate;
                        });
                        continue;
                    }

                    MyDevices[i].IsIoLink = isIoLink.Value;
                    if (MyDevices[i].CurrentSwVersion != null)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            if (MyDevices[i].IsIoLink == true)
                                deviceTable.Rows[i]["IOC FW"] = "N.A.";
                            else
                                deviceTable.Rows[i]["IOC FW"] = MyDevices[i].CurrentSwVersion.Ioc;
                        });

                        // A device IP not seen in the previous scan always starts with a main
                        // firmware update.
                        if (OldDevices.Exists(p => p.IP == MyDevices[i].IP) == false)
                            MyDevices[i].UpdateAction = UpdateActions.NetXUpdate;
                        else
                        {
                            var fwVer =
                                OldDevices.Where(p => p.IP == MyDevices[i].IP).First().FwVersionWanted;
                            var bRestartRequired =
                                OldDevices.Where(p => p.IP == MyDevices[i].IP).First().RestartRequired;

                            string wanted = fwVer?.Main;

                            // With a previous entry, the step depends on the wanted version and
                            // restart flag kept from it. A missing wanted version, or a cleared
                            // restart flag, gives a fresh main update.
                            if (wanted == null || bRestartRequired == false)
                            {
                                MyDevices[i].UpdateAction = UpdateActions.NetXUpdate;
                            }
                            else if (MyDevices[i].CurrentSwVersion.Main != wanted)
                            {
                                // The device still reports a main version other than the one
                                // wanted, so the main update is offered again.
                                MyDevices[i].UpdateAction = UpdateActions.NetXUpdateRetry;
                            }
                            else
                            {
                                // The main firmware already matches. IO-Link devices are then
                                // finished, while DIO devices move through the IOC steps according
                                // to the previous action.
                                if (MyDevices[i].IsIoLink)
                                    MyDevices[i].UpdateAction = UpdateActions.UpdateDone;
                                else
                                {
                                    var lastAction = OldDevices.Where(p => p.IP == MyDevices[i].IP).First()
                                        .UpdateAction;

                                    // Example: a previous NetXUpdate, with the wanted main version
                                    // now reported, gives IocUpdate; a previous IocUpdate gives
                                    // IocUpdateRetry; a previous UpdateDone stays done; any other
                                    // previous action leaves UpdateAction unchanged here.
                                    if (lastAction == UpdateActions.UpdateDone)
                                        MyDevices[i].UpdateAction = UpdateActions.UpdateDone;

                                    if (lastAction == UpdateActions.NetXUpdate ||
                                        lastAction == UpdateActions.NetXUpdateRetry)
                                        MyDevices[i].UpdateAction = UpdateActions.IocUpdate;
                                    else if (lastAction == UpdateActions.IocUpdate ||
                                             lastAction == UpdateActions.IocUpdateRetry)
                                        MyDevices[i].UpdateAction = UpdateActions.IocUpdateRetry;
                                }
                            }
                        }

                        byte[] xImgArray = new byte[1];
                        obrevex.shared.controls.udt.Properties.Resources.Info.ConvertBitmapToByteArray(ref xImgArray);
                        this.Invoke((MethodInvoker)delegate
                        {
                            // Copies the values ProceedHtmlNew placed in row into the table row,
                            // then overwrites the status column.
                            deviceTable.Rows[i].ItemArray = row.ItemArray;

                            deviceTable.Rows[i]["Update Status"] = "scan success";
                        });
                        MyDevices[i].UpdateState = "scan success";
                        UpdateProgress(i, 100);
                    }
                }
                else
                {
                    // A request that left no response stream marks the row NoUpdate in the model
                    // and the grid, but does not change its Update Status text.
                    MyDevices[i].UpdateAction = UpdateActions.NoUpdate;

                    this.Invoke((MethodInvoker)delegate
                    {
                        var cellStyle = new DataGridViewCellStyle();
                        cellStyle.BackColor = Color.Red;
                        dgDeviceData.Rows[i].Cells["Update action"].Style = cellStyle;
                        dgDeviceData.Rows[i].Cells["Update action"].Value = UpdateActions.NoUpdate;
                    });
                }
            }

            // Runs once on the UI thread after all rows and fills the Select version and Update
            // cells from each device's UpdateAction. It indexes MyDevices by grid row, so both
            // must still hold the same count and order.
            this.Invoke((MethodInvoker)delegate
            {
                for (int i = 0; i < dgDeviceData.RowCount; i++)
                {
                    if (MyDevices[i].UpdateAction == UpdateActions.NetXUpdate)
                    {
                        string suggested = string.Empty;
                        // Max picks the greatest entry by SwVersion's own ordering, and the combo
                        // shows that entry's name for the current protocol. For a protocol outside
                        // the three listed, the combo is set to an empty string, while
                        // FwVersionWanted is still set.
                        var swVersion = JsonGlobalInfo.Versions.Max();
                        if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.profinet)
                            suggested = swVersion.Profinet;
                        else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethercat)
                            suggested = swVersion.Ethercat;
                        else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethernetIp)
                            suggested = swVersion.EthernetIp;

                        ((DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"]).Value = suggested;
                        MyDevices[i].FwVersionWanted = swVersion;
                    }
                    else if (MyDevices[i].UpdateAction == UpdateActions.NoUpdate)
                    {
                        DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"];
                        DataGridViewCheckBoxCell updateCell =
                            (DataGridViewCheckBoxCell) dgDeviceData.Rows[i].Cells["Update"];
                        // Rows that cannot be updated get a locked combo with no drop-down button
                        // and a locked Update box, and any wanted version is cleared.
                        cmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        cmb.ReadOnly = true;
                        updateCell.ReadOnly = true;
                        MyDevices[i].FwVersionWanted = null;
                    }
                    else
                    {
                        // The remaining actions reuse the version wanted in the previous scan;
                        // First throws if this IP has no entry in OldDevices.
                        SwVersion fwVer =
                            OldDevices.Where(p => p.IP == MyDevices[i].IP).First()
                                .FwVersionWanted;

                        if (fwVer != null)
                        {
                            MyDevices[i].FwVersionWanted = fwVer;
                            // Retry and done rows show the earlier choice but stay editable. The
                            // IOC steps below are pre-selected with Update ticked and locked, so
                            // they continue with the same version.
                            if (MyDevices[i].UpdateAction == UpdateActions.NetXUpdateRetry ||
                                MyDevices[i].UpdateAction == UpdateActions.UpdateDone)
                            {
                                if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.profinet)
                                    ((DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"]).Value =
                                        fwVer.Profinet;
                                else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethercat)
                                    ((DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"]).Value =
                                        fwVer.Ethercat;
                                else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethernetIp)
                                    ((DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"]).Value =
                                        fwVer.EthernetIp;
                            }
                            else
                            {
                                DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell) dgDeviceData.Rows[i].Cells["Select version"];
                                DataGridViewCheckBoxCell updateCell =
                                    (DataGridViewCheckBoxCell) dgDeviceData.Rows[i].Cells["Update"];
                                if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.profinet)
                                    cmb.Value = fwVer.Profinet;
                                else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethercat)
                                    cmb.Value = fwVer.Ethercat;
                                else if (protocol == UpdateToolJsonFileUtils.Protocol.IndustrialProtocol.ethernetIp)
                                    cmb.Value = fwVer.EthernetIp;

                                updateCell.Value = true;
                                cmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                cmb.ReadOnly = true;
                                updateCell.ReadOnly = true;
                            }
                        }
                        else
                        {
                            // There is no earlier version to continue with, so the user is told
                            // and the row's cells stay as they were.
                            MessageBox.Show(rm.GetString("74"));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Restores the UI after the scan: it refreshes the grid from MyDevices, shows the hidden
        /// columns, draws each row's action and shows the cursor again.
        /// </summary>
        private void HttpReadSystemInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ReflectStateInGrid();
            toolStrip1.Enabled = true;

            // While any device is in an IOC step, protocol and interface selection stay locked, so
            // neither can change while that step is pending.
            if (MyDevices.Exists(x =>
                x.UpdateAction == UpdateActions.IocUpdate || x.UpdateAction == UpdateActions.IocUpdateRetry))
            {
                profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = false;
                cmbInterface.Enabled = cmbIpSelection.Enabled = false;
            }
            else
            {
                profinet.Enabled = ethernetip.Enabled = ethercat.Enabled = true;
                cmbInterface.Enabled = cmbIpSelection.Enabled = true;
            }

            dgDeviceData.Columns["Details"].Visible = true;
            dgDeviceData.Columns["Select version"].Visible = true;
            dgDeviceData.Columns["Update"].Visible = true;

            for (int i = 0; i < dgDeviceData.Rows.Count; i++)
            {
                showUpdateAction(i);

                // The flag is cleared after every scan, so the next scan of a device whose flag is
                // not set again in between falls back to NetXUpdate in HttpReadSystemInfo_DoWork.
                MyDevices[i].RestartRequired = false;
            }

            btnExport.Enabled = btnDownload.Enabled = true;
            rtfDescription.Text = rm.GetString("27");
            Cursor.Show();
        }
    }
}
