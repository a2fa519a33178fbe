/*
 * Calls the master and device classes directly against the master at the MasterNetwork fixture's
 * address, with no window except the login dialog. The tests cover NetIdent discovery on a chosen
 * network card, REST reads of master data, port configuration, port state and device
 * identification, authenticated configuration writes, and the login check run by
 * SetMasterCredentials. The fixture comes from the xUnit "master" collection, so every class in
 * that collection shares one MasterNetwork, and xUnit does not run those classes in parallel with
 * each other. Port 8 is rewritten and then set back to digital input, the state other tests
 * expect.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using obrevex.devices;
using obrevex.devices.iolink;
using obrevex.protocol;
using obrevex.shared.auxilliary;
using Xunit;

namespace lms.Tests
{
    /// <summary>The 003 master and device classes and the netIdent search against the master stand-in.</summary>
    [Collection("master")]
    public class MasterTests
    {
        /// <summary>
        /// The collection fixture supplies the master's address, the name of the card it sits on,
        /// and a valid login.
        /// </summary>
        private readonly MasterNetwork net;
        public MasterTests(MasterNetwork net) { this.net = net; }

        /// <summary>
        /// Each call builds a new master with the fixture address and the key the master reports,
        /// and no login stored.
        /// </summary>
        private IolinkMaster Master() => new IolinkMaster { ip = net.MasterIp, key = "EXM-800" };

        [Fact]
        public void NetIdentFindsTheMasterOnItsCardOnlyAndUnreachableMasterGivesNull()
        {
            // Sends the identify request on the fixture's card only. Single requires exactly one
            // answer within the 2000 timeout.
            var telegram = new NetIdentFunction().IdentifyRequest(NetworkInterface.GetAllNetworkInterfaces().Single(n => n.Name == net.NicName), 2000).Single();
            uint ip = 0;
            string text = null, name = null;
            // The IP address in the telegram is byte-swapped before it is turned into dotted text
            // for the comparison.
            ObrevexMisc.SwapUIntToUInt(telegram.ulIpAddress, ref ip);
            ObrevexString.ConvertIpAsLongToString(ip, ref text);
            telegram.szDeviceName.ConvertAsciiByteArrayToString(ref name);
            Assert.Equal(net.MasterIp, text);
            Assert.Equal("EXM-800", name);
            // Only the first four bytes of the hardware address are compared with a fixed prefix.
            Assert.Equal(new byte[] { 0x02, 0x4C, 0x4D, 0x53 }, telegram.abEthernetAddress.Take(4));

            // On the loopback interface no telegram arrives, so the master is found on its own
            // card only. An address where nothing answers makes GetMasterData return null.
            Assert.Empty(new NetIdentFunction().IdentifyRequest(NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback), 500));
            Assert.Null(new IolinkMaster().GetMasterData("127.0.0.1:1"));
        }

        [Fact]
        public void MasterDataPortConfigurationStateAndDeviceIdentificationAreRead()
        {
            // GetMasterData takes the address as an argument and returns a new object filled from
            // the master.
            var data = new IolinkMaster().GetMasterData(net.MasterIp);
            Assert.Equal("EXM-800", data.productId);
            Assert.Equal(1999, data.vendorId);

            var config = new FentavoMasterPortConfiguration();
            // GetPortConfiguration returns true on success and fills the object's own properties.
            // Port numbers start at 1.
            Assert.True(config.GetPortConfiguration(Master(), 1));
            Assert.Equal("IOLINK_AUTOSTART", config.Mode);
            Assert.Equal(4711, config.DeviceId);
            Assert.Equal("Master1Port1", config.DeviceAlias);

            var status = new obrevex.devices.iolink.PortStatus();
            Assert.True(status.GetPortState(Master(), 1));
            Assert.Equal("DEVICE_ONLINE", status.StatusInfo);
            Assert.Equal("COM2", status.TransmissionRate);

            // The device is identified through the port alias read from the configuration,
            // "Master1Port1". Port 2 has no device, so the lookup gives null.
            var device = new IolinkDevice().GetPortIdentification(net.MasterIp, "Master1Port1");
            Assert.Equal("EXD-100", device.ProductId);
            Assert.Equal(4711, device.DeviceId);
            Assert.Equal("SN000123", device.SerialNumber);
            Assert.Null(new IolinkDevice().GetPortIdentification(net.MasterIp, "Master1Port2"));
        }

        [Fact]
        public void PortConfigurationIsWrittenWithTheMasterLogin()
        {
            var master = Master();
            // A stored login is needed to write. The write is checked by reading back into a
            // separate object, so no value carries over from the writer.
            master.MasterUserName = MasterNetwork.User;
            master.MasterPassword = MasterNetwork.Password;
            var config = new FentavoMasterPortConfiguration { Mode = "DIGITAL_OUTPUT", IqConfiguration = "DIGITAL_OUTPUT" };
            Assert.True(config.SetPortConfiguration(master, 8));
            var read = new FentavoMasterPortConfiguration();
            read.GetPortConfiguration(master, 8);
            Assert.Equal("DIGITAL_OUTPUT", read.Mode);
            Assert.Equal("DIGITAL_OUTPUT", read.IqConfiguration);

            // Sets port 8 back to digital input so later tests find it as before.
            new FentavoMasterPortConfiguration { Mode = "DIGITAL_INPUT", IqConfiguration = "DIGITAL_INPUT" }.SetPortConfiguration(master, 8);
            read.GetPortConfiguration(master, 8);
            Assert.Equal("DIGITAL_INPUT", read.Mode);
        }

        [Fact]
        public void SetMasterCredentialsStoresARightLoginAndRefusesAWrongOne()
        {
            Ui.Run(() =>
            {
                var master = Master();
                string message = null;
                Timer box = null;
                // The answer types a wrong password and arranges for the following message box to
                // be answered with its text captured, then closes the dialog with OK.
                var dialog = Ui.Answer<CredentialAdmin>(d =>
                {
                    d.UserName = MasterNetwork.User;
                    d.Password = "wrong";
                    box = Ui.AnswerMessageBox(m => message = m);
                    d.DialogResult = DialogResult.OK;
                });
                Assert.False(master.SetMasterCredentials());
                Assert.Equal("The username and/or password is wrong!", message);
                // After a refused login the user name stays null, so a wrong login is not stored
                // on the master.
                Assert.Null(master.MasterUserName);

                dialog = Ui.Answer<CredentialAdmin>(d => { d.UserName = MasterNetwork.User; d.Password = MasterNetwork.Password; d.DialogResult = DialogResult.OK; });
                Assert.True(master.SetMasterCredentials());
                Assert.Equal(MasterNetwork.Password, master.MasterPassword);
                // With the right login stored, the master data read returns "***" as the location
                // tag.
                Assert.Equal("***", master.GetMasterData(net.MasterIp).locationTag);

                // A master read from the network keeps its location tag through the check.
                string dump = null;
                // Sets a real location tag on the master through an authenticated REST POST, so
                // the check below can show whether it survives.
                RestFunctions.MakeHttpPostRequest("http://" + net.MasterIp + "/iolink/v1/masters/1/identification", "{\"locationTag\": \"Hall 3\"}", ref dump, false, MasterNetwork.User, MasterNetwork.Password);
                var read = master.GetMasterData(net.MasterIp);
                // The object returned by GetMasterData is given the master's address before the
                // login check runs on it.
                read.ip = net.MasterIp;
                dialog = Ui.Answer<CredentialAdmin>(d => { d.UserName = MasterNetwork.User; d.Password = MasterNetwork.Password; d.DialogResult = DialogResult.OK; });
                Assert.True(read.SetMasterCredentials());
                Assert.Equal("Hall 3", master.GetMasterData(net.MasterIp).locationTag);
            });
        }
    }
}
