/*
 * Probes a host for open TCP ports to tell which industrial protocol it may speak, and defines the
 * enum naming those protocols.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace UpdateToolJsonFileUtils
{
    public static class Protocol
    { 
        public enum IndustrialProtocol
        {
            Profinet,
            EthernetIp,
            Ethercat,
            NotSet = -1
        }

        /// <summary>
        /// Succeeds as soon as any listed port accepts a connection. An empty list gives false, and
        /// a malformed address string throws from IPAddress.Parse.
        /// </summary>
        public static bool CheckEipPorts(string ipAddress, List<int> EipPorts)
        {
            IPAddress ip = IPAddress.Parse(ipAddress);
            IPEndPoint ipe;
            foreach (int port in EipPorts)
            {
                ipe = new IPEndPoint(ip, port);
                if (CheckPort(ipe)) return true;
            }
            return false;
        }

        /// <summary>
        /// Requires every listed port to accept a connection and stops at the first failure; an
        /// empty list gives true.
        /// </summary>
        public static bool CheckPnPorts(string ipAddress, List<int> PnPorts)
        {
            IPAddress ip = IPAddress.Parse(ipAddress);
            IPEndPoint ipe;
            foreach (int port in PnPorts)
            {
                ipe = new IPEndPoint(ip, port);
                if (!CheckPort(ipe)) return false;
            }
            return true;
        }

        /// <summary>
        /// Opens and closes a plain IPv4 TCP connection. Any connect failure counts as closed, and
        /// the socket is closed in every case.
        /// </summary>
        public static bool CheckPort(IPEndPoint ipe)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(ipe);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
            finally
            {
                socket.Close();
            }
        }

    }
}
