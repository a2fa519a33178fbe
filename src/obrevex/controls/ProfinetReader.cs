/*
 * Discovers PROFINET devices over DCP on one network interface and can set a device's station
 * name. The constructor opens the packet capture device matching the interface and subscribes to
 * DCP messages; Read broadcasts an identify request, and each identify response from a MAC in the
 * given device list is stored in m_device_infos and counted in devicesRead.
 */
using obrevex.protocol;
using SharpPcap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace obrevex.controls
{
    public class ProfinetReader
    {
        private ProfinetEthernetTransport m_device = null;
        /// <summary>
        /// Keyed by the responder's source address text; a repeated response from the same device
        /// replaces its earlier blocks.
        /// </summary>
        public Dictionary<string, Dictionary<DCP.BlockOptions, object>> m_device_infos = new Dictionary<string, Dictionary<DCP.BlockOptions, object>>();
        /// <summary>
        /// Counts accepted responses, not distinct devices, so a device answering twice is counted
        /// twice.
        /// </summary>
        public int devicesRead;
        private List<String> macs;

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
                foreach (var dev in CaptureDeviceList.Instance)
                {
                    var description = dev.ToString();
                    // The capture device is found by its description containing the interface name
                    // after "FriendlyName: "; the first match is used.
                    if (description.Contains("FriendlyName: " + intf.Name))
                    {
                        captureDevice = dev;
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
                    MessageBox.Show(string.Format(updateTableUi.rm.GetString("69"), intf.Name));
                    // With no capture device, m_device stays null, and later Read or
                    // SetStationName calls send nothing.
                    return;
                }
            }
            m_device.OnDcpMessage += M_device_OnDcpMessage;

            // With a null device list, macs stays null and every identify response is ignored.
            if(devices != null)
                macs = devices.Select(d => d.MAC).ToList();
        }

        public void Read()
        {
            m_device?.SendIdentifyBroadcast();
        }

        private void M_device_OnDcpMessage(ConnectionInfoEthernet sender, DCP.ServiceIds service_id, uint xid, ushort response_delay_factor, Dictionary<DCP.BlockOptions, object> blocks)
        {
            if (service_id == DCP.ServiceIds.Identify_Response)
            {
                string src = sender.Source.ToString();
                // The source address text is compared exactly with the listed MACs, so those
                // strings must have the same format as the printed address.
                if (macs != null && macs.Contains(src))
                {
                    if (m_device_infos.ContainsKey(src))
                        m_device_infos.Remove(src);
                    m_device_infos.Add(src, blocks); 
                    devicesRead++;
                }
            }
        }

        /// <summary>
        /// PhysicalAddress.Parse throws FormatException for text it cannot read, before anything is
        /// sent.
        /// </summary>
        public void SetStationName(string mac, string name)
        {
            // send set DCP-name request
            PhysicalAddress dst = PhysicalAddress.Parse(mac);
            m_device?.SendSetNameRequest(dst, 10000, 3, name);
        }
    }
}
