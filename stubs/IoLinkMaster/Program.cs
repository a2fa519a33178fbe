// Stand-in for an IO-Link master device (8 ports, the made-up device EXD-100 on port 1): it answers
// the netIdent search that 006 NetIdentFunction sends and serves the REST paths under
// http://{ip}/iolink/v1/ that 003, 006 and 017 call. It keeps what is written until it ends.
//
//   mono IoLinkMaster.exe --ip ADDRESS
//
// --ip is the only address it binds to (HTTP on port 80, netIdent UDP on port 25383 of the same
// address and of its subnet's broadcast address). MAC 02:4C:4D:53:00:01, name EXM-800, login
// admin / private. Use a loopback address or the address of a
// veth card in a network namespace made for the run, never the machine's own network card.
//
// netIdent (UDP port 25383), the request the program sends to the subnet broadcast address:
//   0..3 "NIDT", 4 version 1, 5 command 0x01, 6..7 transaction id (big-endian)
// the answer sent back to the sender's address and port:
//   0..7 same header with command 0x81, 8..11 IPv4 address (network byte order),
//   12..17 MAC address, 18..49 device name (ASCII, zero padded to 32 bytes)
namespace IoLinkMaster
{
    using System;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public static class Program
    {
        public const int NetIdentPort = 25383;

        public static int Main(string[] args)
        {
            const int httpPort = 80;
            byte[] macBytes = { 0x02, 0x4C, 0x4D, 0x53, 0x00, 0x01 };
            const string name = "EXM-800";
            const string user = "admin";
            const string password = "private";

            string ip = args.Length == 2 && args[0] == "--ip" ? args[1] : null;

            IPAddress address;
            if (ip == null || !IPAddress.TryParse(ip, out address) || address.AddressFamily != AddressFamily.InterNetwork)
                return Usage();

            MasterState state = new MasterState();
            RestServer rest = new RestServer(state, ip, httpPort, user, password);
            rest.Start();

            IPAddress broadcast = GetBroadcastAddress(address);
            StartNetIdent(address, broadcast, macBytes, name);

            Console.WriteLine("IO-Link master stand-in: http://{0}:{1}/iolink/v1/, netIdent udp {0}:{2} and {3}:{2}, MAC {4}, name {5}, login {6}",
                ip, httpPort, NetIdentPort, broadcast, BitConverter.ToString(macBytes).Replace('-', ':'), name, user);

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: mono IoLinkMaster.exe --ip ADDRESS");
            return 2;
        }

        /// <summary>
        /// Broadcast address of the subnet of the local card that holds address; /24 when no card
        /// holds it or its mask is unknown.
        /// </summary>
        static IPAddress GetBroadcastAddress(IPAddress address)
        {
            byte[] mask = { 255, 255, 255, 0 };
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicast in nic.GetIPProperties().UnicastAddresses)
                {
                    if (unicast.Address.Equals(address) && unicast.IPv4Mask != null && !unicast.IPv4Mask.Equals(IPAddress.Any))
                        mask = unicast.IPv4Mask.GetAddressBytes();
                }
            }

            byte[] bytes = address.GetAddressBytes();
            for (int i = 0; i < 4; i++)
                bytes[i] = (byte)(bytes[i] | ~mask[i]);
            return new IPAddress(bytes);
        }

        /// <summary>
        /// One socket on address:25383 (unicast requests, and the answers go out from it) and one
        /// on broadcast:25383 (the search). Sockets bound to one address only, so nothing reaches
        /// or leaves another card.
        /// </summary>
        static void StartNetIdent(IPAddress address, IPAddress broadcast, byte[] mac, string name)
        {
            Socket unicast = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            unicast.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            unicast.Bind(new IPEndPoint(address, NetIdentPort));

            byte[] answer = new byte[8 + 4 + 6 + 32];
            Array.Copy(address.GetAddressBytes(), 0, answer, 8, 4);
            Array.Copy(mac, 0, answer, 12, 6);
            byte[] nameBytes = Encoding.ASCII.GetBytes(name);
            Array.Copy(nameBytes, 0, answer, 18, Math.Min(nameBytes.Length, 31));

            StartListener(unicast, unicast, answer);

            if (!broadcast.Equals(address))
            {
                Socket broadcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                broadcastSocket.Bind(new IPEndPoint(broadcast, NetIdentPort));
                StartListener(broadcastSocket, unicast, answer);
            }
        }

        static void StartListener(Socket receiver, Socket sender, byte[] answerTemplate)
        {
            Thread thread = new Thread(() =>
            {
                byte[] buffer = new byte[1500];
                while (true)
                {
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    int length;
                    try
                    {
                        length = receiver.ReceiveFrom(buffer, ref remote);
                    }
                    catch (SocketException)
                    {
                        continue;
                    }

                    if (length < 8 || buffer[0] != 'N' || buffer[1] != 'I' || buffer[2] != 'D' || buffer[3] != 'T'
                        || buffer[4] != 1 || buffer[5] != 0x01)
                        continue;

                    byte[] answer = (byte[])answerTemplate.Clone();
                    Array.Copy(buffer, 0, answer, 0, 8);
                    answer[5] = 0x81;
                    try
                    {
                        sender.SendTo(answer, remote);
                        Console.WriteLine("netIdent: answered {0}", remote);
                    }
                    catch (SocketException ex)
                    {
                        Console.WriteLine("netIdent: answer to {0} failed: {1}", remote, ex.Message);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
