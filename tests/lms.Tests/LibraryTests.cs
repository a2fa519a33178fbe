/*
 * Unit tests for helper classes of the shared libraries and the app. Each test stands alone with
 * its own temporary files, loopback server or in-memory data. They cover JSON import and save, XML
 * round trips of IODD collections, version and MAC range rules, HTML parsing into a device table
 * row, log lines, update sizes, device table round trips, exceptions that log their message, and
 * the grid view of a template collection. Tests that change static state, namely
 * SwVersion.protocol and the static log event, set it back before they end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using obrevex.app;
using obrevex.controls;
using obrevex.protocol;
using obrevex.shared;
using UpdateToolJsonFileUtils;
using Xunit;

namespace lms.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void InsomniaExportImportsResourcesAndMissingFileGivesNull()
        {
            // GetTempFileName creates an empty file, which the export text then overwrites.
            string file = Path.GetTempFileName();
            // One request resource carries a header and digest authentication, so the nested lists
            // and objects of the export are all checked.
            File.WriteAllText(file, "{\"_type\":\"export\",\"__export_format\":4,\"resources\":[{\"_id\":\"req_1\",\"_type\":\"request\",\"method\":\"GET\",\"url\":\"http://{{ip}}/iolink/v1/masters/1/identification\",\"headers\":[{\"name\":\"Accept\",\"value\":\"application/json\"}],\"authentication\":{\"type\":\"digest\",\"username\":\"admin\"}}]}");
            var export = new InsomniaTestCases().ImportInsomniaExportData(file);
            Assert.Equal(4, export.__export_format);
            Assert.Equal("GET", export.resources[0].method);
            Assert.Equal("Accept", export.resources[0].headers[0].name);
            Assert.Equal("digest", export.resources[0].authentication.type);
            // A missing file gives null rather than an exception.
            Assert.Null(new InsomniaTestCases().ImportInsomniaExportData(file + ".missing"));
        }

        [Fact]
        public void IoddCollectionsKeepEveryVariantAndDatatype()
        {
            string ns = " xmlns=\"http://www.io-link.com/IODD/2010/10\"";
            // Deserializes the XML and serializes it again. A collection that kept only one
            // element would lose the other id in the output, so both ids are checked.
            string RoundTrip<T>(string xml)
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                var text = new StringWriter();
                serializer.Serialize(text, serializer.Deserialize(new StringReader(xml)));
                return text.ToString();
            }
            string variants = RoundTrip<obrevex.shared.Xml2CSharp.DeviceVariantCollection>("<DeviceVariantCollection" + ns +
                "><DeviceVariant productId=\"EXD-100\"/><DeviceVariant productId=\"EXD-200\"/></DeviceVariantCollection>");
            Assert.True(variants.Contains("EXD-100") && variants.Contains("EXD-200"), variants);
            string datatypes = RoundTrip<obrevex.shared.Xml2CSharp.DatatypeCollection>("<DatatypeCollection" + ns +
                "><Datatype id=\"D_Mode\" bitLength=\"8\"/><Datatype id=\"D_Thresholds\" count=\"4\"/></DatatypeCollection>");
            Assert.True(datatypes.Contains("D_Mode") && datatypes.Contains("D_Thresholds"), datatypes);
        }

        [Fact]
        public void ProtocolClassesSerializeAsPlainJsonObjects()
        {
            var id = new GatewayIdentification { macAddress = "00:11:22:33:44:55", productId = "P1" };
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(id);
            // The class exposes properties through its type converter, as checked below. It must
            // still serialize as a JSON object and read back.
            Assert.StartsWith("{", json);
            Assert.Equal("P1", Newtonsoft.Json.JsonConvert.DeserializeObject<GatewayIdentification>(json).productId);
            Assert.True(TypeDescriptor.GetConverter(id).GetPropertiesSupported());
        }

        [Fact]
        public void AppLanguageSavesLoadsAndLooksUpTexts()
        {
            var languages = new AppLanguage { Languages = new List<Language> {
                new Language { LanguageId = "de", LanguageName = "Deutsch", ItemCollections = new List<ItemCollection> {
                    new ItemCollection { ItemCollectionId = "menu", LanguageItems = new List<LanguageItem> { new LanguageItem { ItemId = "exit", ItemText = "Beenden" } } } } } } };
            string file = Path.GetTempFileName();
            Assert.True(AppLanguage.SaveLanguages(file, ref languages));
            var loaded = AppLanguage.LoadLanguages(file);
            // The language name is matched after trimming and ignoring case, so " deutsch " finds
            // "Deutsch".
            Assert.Equal("Beenden", AppLanguage.GetLanguageText(" deutsch ", "exit", "menu", ref loaded));
            // An absent item id gives the text "missing" instead of null.
            Assert.Equal("missing", AppLanguage.GetLanguageText("Deutsch", "save", "menu", ref loaded));
            // The named argument picks the direction: a language text gives its id, and an id
            // gives its name.
            Assert.Equal("de", AppLanguage.GetLanguageIdOrText(ref loaded, languageText: "DEUTSCH"));
            Assert.Equal("Deutsch", AppLanguage.GetLanguageIdOrText(ref loaded, languageId: "de"));
            // Both a missing file and malformed JSON load as null.
            Assert.Null(AppLanguage.LoadLanguages(file + ".missing"));
            File.WriteAllText(file, "{ not json");
            Assert.Null(AppLanguage.LoadLanguages(file));
        }

        [Fact]
        public void SwVersionValidatesAndComparesBySelectedProtocol()
        {
            // Version strings such as a non-numeric "x", or all empty ones, are rejected in the
            // constructor.
            Assert.Throws<ArgumentException>(() => new SwVersion("1.0", "1.2.3", "x", "1", "2"));
            Assert.Throws<ArgumentException>(() => new SwVersion("1.0", "", "", "", ""));
            var older = new SwVersion("1.0", "2.1.0.9", "3.0.0.1", "", "");
            var newer = new SwVersion("1.1", "2.1.0.10-S2", "1.0.0.0", "", "");
            SwVersion.protocol = Protocol.IndustrialProtocol.Profinet;
            Assert.Equal(-1, older.CompareTo(newer));
            SwVersion.protocol = Protocol.IndustrialProtocol.Ethercat;
            Assert.Equal(1, older.CompareTo(newer));
            // protocol is static, so it is put back to Profinet for other tests.
            SwVersion.protocol = Protocol.IndustrialProtocol.Profinet;
        }

        [Fact]
        public void MacRangeChecksFormatOrderAndBounds()
        {
            // A start with only five octets, or a start above the end, is rejected.
            Assert.Throws<ArgumentException>(() => new MacRange("00:11:22:33:44", "00:11:22:33:44:ff"));
            Assert.Throws<ArgumentException>(() => new MacRange("00:11:22:33:44:ff", "00:11:22:33:44:00"));
            var range = new MacRange("00:11:22:33:44:00", "00:11:22:33:44:ff");
            // Both ends lie inside the range, while 33:45:00 lies one past 33:44:ff.
            Assert.True(range.IsMacInRange("00:11:22:33:44:00"));
            Assert.True(range.IsMacInRange("00:11:22:33:44:ff"));
            Assert.False(range.IsMacInRange("00:11:22:33:45:00"));
            // A MAC written in another notation throws rather than returning false.
            Assert.Throws<ArgumentException>(() => range.IsMacInRange("0011.2233.4455"));
        }

        [Fact]
        public void HtmlPatternCountsTagsOnPageAndProtocolChecksPorts()
        {
            // Port 0 lets the system pick a free loopback port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var server = new Thread(() =>
            {
                // The server answers at most four connections with one request each. It ends on
                // the first accept or IO error, such as after the listener stops.
                for (int i = 0; i < 4; i++)
                {
                    try
                    {
                        using (var client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var buffer = new byte[4096];
                            int n = stream.Read(buffer, 0, buffer.Length);
                            // A connection that sends nothing is skipped without an answer.
                            if (n == 0) continue;
                            string request = Encoding.ASCII.GetString(buffer, 0, n);
                            string body = "<html><td>Version 1.2</td><td>SN 42</td></html>";
                            string head = "HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                            // A HEAD request gets only the headers. Content-Length and Connection:
                            // close tell the client where the body ends.
                            byte[] answer = Encoding.ASCII.GetBytes(request.StartsWith("HEAD") ? head : head + body);
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                    catch (Exception) { return; }
                }
            }) { IsBackground = true };
            server.Start();
            var pattern = new HtmlPattern("/index.html", "Version 1.2", "Name", "SN 42", "", "", "");
            // "Version 1.2" and "SN 42" appear in the page and "Name" does not, so two tags are
            // counted and the empty tags add nothing.
            Assert.Equal(2, pattern.TryTags("127.0.0.1:" + port));
            // The open port passes CheckPnPorts. After Stop the port refuses connections, so
            // CheckEipPorts is false and TryTags gives -1 for the unreachable page.
            Assert.True(Protocol.CheckPnPorts("127.0.0.1", new List<int> { port }));
            listener.Stop();
            Assert.False(Protocol.CheckEipPorts("127.0.0.1", new List<int> { port }));
            Assert.Equal(-1, pattern.TryTags("127.0.0.1:" + port));
        }

        [Fact]
        public void HtmlPagesFillTheDeviceRow()
        {
            var table = new DataTable();
            // The columns the parsers write into must exist before the row is made.
            foreach (var column in new[] { "Running Protocol", "Fw No.", "IOC FW", "Order No.", "Serial No.", "Production Date", "SystemPage" })
                table.Columns.Add(column);
            DataRow row = table.NewRow();
            // ProceedHtmlV1 reads the cell after each label. Version "2.1-1.5 (b3)" gives the text
            // before '(' as Fw No., keeping its trailing space, and the part after '-' as "V1.5".
            // Lines from the one holding <body> onward are joined into SystemPage.
            htmlFentavo.ProceedHtmlV1(new[] { "<tr><td>Name</td><td>PROFINET</td>", "<tr><td>Version</td><td>2.1-1.5 (b3)</td>", "<tr><td>Serial Number</td><td>123</td>", "x<body>", "end" }, ref row);
            Assert.Equal("PROFINET", row["Running Protocol"]);
            Assert.Equal("2.1-1.5 ", row["Fw No."]);
            Assert.Equal("V1.5", row["IOC FW"]);
            Assert.Equal("123", row["Serial No."]);
            Assert.Equal("x<body>end", row["SystemPage"]);

            row = table.NewRow();
            var tags = new Dictionary<string, string> { { "VersionTag", "<td>Firmware" }, { "SerialIdTag", "" }, { "ProductionDateTag", "" } };
            htmlFentavo.ProceedHtmlNew(new[] { "<tr><td>Firmware</td><td>V 1.2.3.4-S2 (1.7)</td>" }, ref row, tags);
            Assert.Equal("1.2.3.4-S2", row["Fw No."]);
            Assert.Equal("1.7", row["IOC FW"]);

            // A version with an interface firmware in brackets but no '-': the number ends at the '('.
            row = table.NewRow();
            htmlFentavo.ProceedHtmlNew(new[] { "<tr><td>Firmware</td><td>V 1.2.3 (1.7)</td>" }, ref row, tags);
            Assert.Equal("1.2.3", row["Fw No."]);
            Assert.Equal("1.7", row["IOC FW"]);
        }

        [Fact]
        public void LogRecordSplitsLinesAndFirmwareSizesAddUp()
        {
            // Fields are tab-separated: seconds after the Unix epoch, an empty field, the IP and
            // the event. 86400 seconds is one day past the epoch.
            var withIp = new LogRecord("86400\t\t192.168.1.5\tUpdate done");
            Assert.Equal(new DateTime(1970, 1, 2).ToString(), withIp.Time);
            Assert.Equal("192.168.1.5", withIp.Ip);
            Assert.Equal("Update done", withIp.Event);
            // With only time and event, Ip is empty. A line with no tab gives an Event starting
            // "Error at exporting".
            Assert.Equal(string.Empty, new LogRecord("0\tStarted").Ip);
            Assert.StartsWith("Error at exporting", new LogRecord("just text").Event);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "fw", "sub"));
            File.WriteAllBytes(Path.Combine(folder, "fw", "a.bin"), new byte[10]);
            File.WriteAllBytes(Path.Combine(folder, "fw", "sub", "b.bin"), new byte[5]);
            File.WriteAllBytes(Path.Combine(folder, "c.bin"), new byte[7]);
            // A "Folder" entry adds every file under it, subfolders included (10 + 5). A "FILE"
            // entry adds its own size (7) and the "other" entry adds nothing, for 22 bytes.
            var manifest = new UpdateXML { Update = new List<Update> {
                new Update { Type = "Folder", Source = "fw" }, new Update { Type = "FILE", Source = "c.bin" }, new Update { Type = "other", Source = "c.bin" } } };
            Assert.Equal(22, manifest.ComputeSize(folder));
        }

        [Fact]
        public void DeviceTablesKeepADeviceAndGiveEmptyTextsForEmptyCells()
        {
            // The telegram's IP value of 42 shows that the nested telegram survives the trip
            // through the row.
            var telegram = new NetIdentDefines.NID_TELEGRAM_Ttag { ulIpAddress = 42 };

            DataTable table = DeviceTable.CreateDeviceTable();
            var device = new obrevex.controls.DeviceData { Index = 3, IP = "192.168.1.5", Name = "LioN-X", SerialNumber = "SN1", Update = 1, PowerCycle = 2, nidTelegram = telegram };
            // The device goes into a row and back into a new object, so the row is the only link
            // between the two.
            DeviceTable.AddDeviceClassToTable(ref table, ref device);
            DataRow row = table.Rows[0];
            var back = new obrevex.controls.DeviceData();
            DeviceTable.AddTableDataToDeviceClass(ref row, ref back);
            Assert.Equal((3, "192.168.1.5", "LioN-X", "SN1", 1, 2, 42u), (back.Index, back.IP, back.Name, back.SerialNumber, back.Update, back.PowerCycle, back.nidTelegram.ulIpAddress));
            // MAC and StationName were never set and come back as empty strings, not null. The
            // unset Credentials cell stays null in the table.
            Assert.Equal(("", ""), (back.MAC, back.StationName));
            Assert.True(row.IsNull("Credentials"));

            // The second DeviceTable, in another namespace, must make the same round trip, and its
            // unset MAC and SerialNumber also come back empty.
            DataTable table19 = fentavo.shared.controls.DeviceTable.CreateDeviceTable();
            var device19 = new fentavo.shared.controls.DeviceData { Index = 4, IP = "192.168.1.6", Name = "LioN-P", Update = 1, PowerCycle = 2, nidTelegram = telegram };
            fentavo.shared.controls.DeviceTable.AddDeviceClassToTable(ref table19, ref device19);
            row = table19.Rows[0];
            var back19 = new fentavo.shared.controls.DeviceData();
            fentavo.shared.controls.DeviceTable.AddTableDataToDeviceClass(ref row, ref back19);
            Assert.Equal((4, "192.168.1.6", "LioN-P", 1, 2, 42u), (back19.Index, back19.IP, back19.Name, back19.Update, back19.PowerCycle, back19.nidTelegram.ulIpAddress));
            Assert.Equal(("", ""), (back19.MAC, back19.SerialNumber));
        }

        [Fact]
        public void GitExceptionsCarryTheirMessageToCatcherAndLog()
        {
            var logged = new List<string>();
            var handler = new fentavo.shared.FentavoEventHandler();
            handler.OnNewSystemLogEntry += (sender, e) => logged.Add(((EventLogEntry)sender).Text);
            // Constructing each exception logs its message through the handler passed in, and the
            // entries arrive in construction order.
            Assert.Equal("path", new fentavo.shared.GitRepositoryPathNotFound(handler, EventArgs.Empty, "path").Message);
            Assert.Equal("repo", new fentavo.shared.GitRepositoryNotFound(handler, "repo").Message);
            Assert.Equal("login", new fentavo.shared.GitLoginFailed(handler, "login").Message);
            Assert.Equal(new[] { "path", "repo", "login" }, logged);

            logged.Clear();
            // These classes log through a static event, so the handler is detached in finally to
            // keep it out of later tests.
            obrevex.shared.FentavoEventHandler.OnNewSystemLogEntryEvent log = (sender, e) => logged.Add(((EventLogEntry)sender).Text);
            obrevex.shared.FentavoEventHandler.OnNewSystemLogEntry += log;
            try
            {
                Assert.Equal("path", new obrevex.shared.GitRepositoryPathNotFound(EventArgs.Empty, "path").Message);
                Assert.Equal("repo", new obrevex.shared.GitRepositoryNotFound("repo").Message);
                Assert.Equal("login", new obrevex.shared.GitLoginFailed("login").Message);
            }
            finally { obrevex.shared.FentavoEventHandler.OnNewSystemLogEntry -= log; }
            Assert.Equal(new[] { "path", "repo", "login" }, logged);
        }

        [Fact]
        public void TestlibCollectionShowsOneGridRowPerElement()
        {
            var collection = new TestlibTemplateCollection();
            collection.Add(new PrintableProperties { Name = "Timeout", print = false });
            collection.Add(new PrintableProperties { Name = "Barcode", print = true });
            // GetProperties gives one descriptor per element, in the order the elements were
            // added.
            PropertyDescriptorCollection rows = collection.GetProperties(new Attribute[0]);
            Assert.Equal(2, rows.Count);
            Assert.Equal("Barcode", rows[1].DisplayName);
            // Description joins Name and the print flag. GetValue returns the element itself, not
            // a copy.
            Assert.Equal("Timeout,False", rows[0].Description);
            Assert.Same(collection[1], rows[1].GetValue(collection));
            // An element converts to the text of its print flag.
            Assert.Equal("True", TypeDescriptor.GetConverter(collection[1]).ConvertToString(collection[1]));
        }
    }
}
