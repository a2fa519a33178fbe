/*
 * Discovers PROFINET devices over DCP on one network interface and can set a device's station
 * name. The constructor finds the capture device whose description names the interface, opens a
 * transport on it and subscribes to its DCP messages. Read broadcasts an identify request. Each
 * response from a MAC in the given device list is stored in m_device_infos under the sender's
 * address text, and devicesRead is counted up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using SharpPcap;
using System.Net.NetworkInformation;
using obrevex.shared.dcp;
using fentavo.shared.controls;

namespace obrevex.shared.controls.udt
{
    public class ProfinetReader
    {
        public int devicesRead;
        private ProfinetEthernetTransport m_device = null;
        /// <summary>
        /// Holds the latest response blocks per sender address; a later reply from the same device
        /// replaces the earlier one.
        /// </summary>
        public Dictionary<string, Dictionary<DCP.BlockOptions, object>> m_device_infos = new Dictionary<string, Dictionary<DCP.BlockOptions, object>>();
        
        private List<string> macs;

        public ProfinetReader(NetworkInterface intf, List<DeviceData> devices)
        {
            devicesRead = 0;
            if (m_device != null)
            {
                m_device.Dispose();
                m_device = null;
            }
            else
            {
                ICaptureDevice captureDevice = null;
                foreach (var device in CaptureDeviceList.Instance)
                {
                    string description = device.ToString();
                    // The first device whose description contains this friendly name is used.
                    if (description.Contains("FriendlyName: " + intf.Name))
                    {
                        captureDevice = device;
                        break;
                    }
                }

                if (captureDevice != null)
                {
                    m_device = new ProfinetEthernetTransport(captureDevice);
                    m_device.Open();
                }
                else
                {
                    MessageBox.Show(updateTableUi.rm.GetString("69"));
                    // Returning here leaves m_device null and unsubscribed, so Read and
                    // SetStationName then send nothing.
                    return;
                }
            }
            m_device.OnDcpMessage += m_device_OnDcpMessage;
            if (devices != null)
                macs = devices.Select(d => d.MAC).ToList();
        }

        //Core module - Send the broadcast to all devices
        public void Read()
        {
            m_device?.SendIdentifyBroadcast();
        }

        private void m_device_OnDcpMessage(obrevex.shared.dcp.ConnectionInfoEthernet sender, DCP.ServiceIds service_id, uint xid, ushort response_delay_factor, Dictionary<DCP.BlockOptions, object> blocks)
        {
            if (service_id == DCP.ServiceIds.Response)
            {
                string src = sender.Source.ToString();

                // Only devices in the given list are recorded; with no list, none is. The MAC text
                // must match the form produced by sender.Source.ToString().
                if (macs != null && macs.Contains(src))
                {
                    if (m_device_infos.ContainsKey(src))
                        m_device_infos.Remove(src);
                    m_device_infos.Add(src, blocks);
                    // The count goes up on every accepted response, so repeated replies from one
                    // device raise it more than once.
                    devicesRead++;
                }
            }
        }

        //Core module - WriteName for one device
        public void SetStationName(string mac, string name)
        {
            // Text that PhysicalAddress cannot parse throws here, before anything is sent.
            PhysicalAddress mac_addr = PhysicalAddress.Parse(mac);

            m_device?.SendSetNameRequest(mac_addr, 10000, 3, name);
        }
    }
}
