/*
 * Declares the JSON shapes for a gateway REST interface (identification, configuration, events,
 * master, port and device data, MQTT and IODD records) and a static helper class that performs the
 * HTTP exchanges. Most data classes attach CommonConverter and a per-type
 * NoTypeConverterJsonConverter through attributes; the rest have no such attributes. RestFunctions
 * builds each request with HttpWebRequest: the GET helper returns the body or null, two POST
 * overloads write the body or an error status name into a ref string, and the credentialed POST
 * returns the body or null. The helpers share no fields, only process-wide settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.IO;

using Newtonsoft.Json;
using obrevex.shared;

namespace obrevex.protocol {
    #region external API
    /// <summary>
    /// DisplayName only changes the label a property grid shows, so productInstanceUri appears as
    /// "Support Url" while the property name stays as it is.
    /// </summary>
    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<GatewayIdentification>))]
    public class GatewayIdentification
    {
        [DisplayName("MAC address")]
        public string macAddress { get; set; }
        [DisplayName("Serial number")]
        public string serialNumber { get; set; }
        [DisplayName("Product ID")]
        public string productId { get; set; }
        [DisplayName("Vendor")]
        public string vendorName { get; set; }
        [DisplayName("Product description")]
        public string productName { get; set; }
        [DisplayName("Hardware revision")]
        public string hardwareRevision { get; set; }
        [DisplayName("Firmware version")]
        public string firmwareRevision { get; set; }

        [DisplayName("Support Url")]
        public string productInstanceUri { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<GatewayCapabilities>))]
    public class GatewayCapabilities
    {
        public bool ioddSupported { get; set; }

        public bool mqttSupported { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<GatewayConfiguration>))]
    public class GatewayConfiguration
    {
        [DisplayName("IP Address")]
        public string ipAddress { get; set; }

        [DisplayName("Subnet Mask")]
        public string subnetMask { get; set; }

        [DisplayName("Standard Gateway")]
        public string standardGateway { get; set; }
    }

    /// <summary>
    /// Wraps configurations in a list under ethIpv4, so a single address setting still needs a
    /// one-element list.
    /// </summary>
    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<GatewayConfigurationPost>))]
    public class GatewayConfigurationPost
    {
        public List<GatewayConfiguration> ethIpv4 { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<GatewayEvent>))]
    public class GatewayEvent
    {
        public string time { get; set; }

        public string severity { get; set; }

        /// <summary>
        /// Origin and Message start as new instances, so an event created with new can be read
        /// through Origin.portNumber without a null check; assigning null through a setter removes
        /// that guarantee.
        /// </summary>
        private Origin origin = new Origin();
        public Origin Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        private Message message = new Message();
        public Message Message
        {
            get { return message; }
            set { message = value; }
        }

    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<Origin>))]
    public class Origin
    {
        public int masterNumber { get; set; }

        public int portNumber { get; set; }

        public string deviceName { get; set; }

    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<Message>))]
    public class Message
    {
        public int code { get; set; }

        public string mode { get; set; }

        public string text { get; set; }
    }
    #endregion

    #region internalAPI
    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<MasterMaster>))]
    public class MasterMaster
    {
        public int masterNumber { get; set; }
        public string serialNumber { get; set; }
        public string locationTag { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<MasterCapabilities>))]
    public class MasterCapabilities
    {
        [DisplayName("Total number of ports")]
        public int numberOfPorts { get; set; }

        /// <summary>
        /// The backing field starts with an empty MaxPowerSupply, so value reads 0 and unit null
        /// until filled; JsonProperty gives the camelCase key for the PascalCase property.
        /// </summary>
        private MaxPowerSupply maxPowerSupply = new MaxPowerSupply();
        [JsonProperty(PropertyName = "maxPowerSupply")]
        public MaxPowerSupply MaxPowerSupply
        {
            get { return maxPowerSupply; }
            set { maxPowerSupply = value; }
        }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<MaxPowerSupply>))]
    public class MaxPowerSupply
    {
        [DisplayName("Total power supply for all ports")]
        public double value { get; set; }

        public string unit { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<MasterIdentification>))]
    public class MasterIdentification
    {
        public string vendorName { get; set; }

        public int vendorId { get; set; }

        public int masterId { get; set; }

        public string masterType { get; set; }

        public string serialNumber { get; set; }

        public string orderCode { get; set; }

        public string productName { get; set; }

        public string hardwareRevision { get; set; }

        public string softwareRevision { get; set; }

        public string website { get; set; }

        public string manual { get; set; }

        public string applicationSpecificTag { get; set; }

        public string locationTag { get; set; }

        public string functionTag { get; set; }
    }

    /// <summary>
    /// Carries only the three tag strings that MasterIdentification also has, and nothing else.
    /// </summary>
    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<MasterIdentificationPost>))]
    public class MasterIdentificationPost
    {
        public string applicationSpecificTag { get; set; }

        public string locationTag { get; set; }

        public string functionTag { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<PortCapabilities>))]
    public class PortCapabilities
    {
        /// <summary>
        /// An auto-property, so unlike MasterCapabilities this starts null until a value is
        /// assigned.
        /// </summary>
        public MaxPowerSupply maxPowerSupply { get; set; }

        public string portType { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<PortStatus>))]
    public class PortStatus
    {
        public string portStatusInfo { get; set; }

        public string ioLinkRevision { get; set; }

        public string transmissionRate { get; set; }

        /// <summary>
        /// CycleTime pairs a number with a unit string and nothing here converts between units, so
        /// a reader must look at both.
        /// </summary>
        public CycleTime masterCycleTime { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<CycleTime>))]
    public class CycleTime
    {
        public double value { get; set; }

        public string unit { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<PortConfiguration>))]
    public class PortConfiguration
    {
        public string mode { get; set; }

        public string validationAndBackup { get; set; }

        public string pin2Configuration { get; set; }

        public CycleTime cycleTime { get; set; }

        public int vendorId { get; set; }

        public int deviceId { get; set; }

        public string deviceName { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<PortDatastorage>))]
    public class PortDatastorage
    {
        public Header header { get; set; }

        /// <summary>
        /// The datastorage content is held as one string as received; nothing here decodes it.
        /// </summary>
        public string content { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<Header>))]
    public class Header
    {
        public int vendorId { get; set; }

        public int deviceId { get; set; }

        public string ioLinkRevision { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<PortPort>))]
    public class PortPort
    {
        public int portNumber { get; set; }

        public string statusInfo { get; set; }

        public string deviceAlias { get; set; }
    }

    #endregion

    /// <summary>
    /// Portmode and PortObject carry no converter attributes, unlike the typed gateway classes.
    /// </summary>
    public class Portmode
    {
        public int port { get; set; }
        public string direction { get; set; }
        public string aux { get; set; }
    }

    public class PortObject
    {
        public List<Portmode> portmode { get; set; }
    }

    //--- Http functions ----/
    public class HttpSendDataReq
    {
        /// <summary>
        /// Public fields bundle a request's target, credentials, payload in byte or string form,
        /// HTTP method, content type and response stream; DigestAuth is a flag beside username and
        /// password.
        /// </summary>
        public Uri uri;
        public string username;
        public string password;
        public Stream response;
        public string resstring;
        public Byte[] senddata;
        public string sendraw;
        public string method;
        public string contentType;
        public string base64;
        public bool DigestAuth;
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<DeviceDevice>))]
    public class DeviceDevice
    {
        public string deviceAlias { get; set; }

        public int masterNumber { get; set; }

        public int portNumber { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<DeviceCapabilities>))]
    public class DeviceCapabilities
    {
        public CycleTime cycleTime { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<DeviceIdentification>))]
    public class DeviceIdentification
    {
        public string iolinkRevision { get; set; }

        public int vendorId { get; set; }

        public int deviceId { get; set; }

        public string locationTag { get; set; }
    }

    /// <summary>
    /// Unlike DeviceIdentification, vendorId and deviceId are strings here, so their text is kept
    /// as given and not parsed to int.
    /// </summary>
    public class DeviceIdent
    {
        public string vendorId { get; set; }
        public string deviceId { get; set; }
        public string iolinkRevision { get; set; }
        public string vendorName { get; set; }
        public string vendorText { get; set; }
        public string productName { get; set; }
        public string productId { get; set; }
        public string productText { get; set; }
        public string serialNumber { get; set; }
        public string hardwareRevision { get; set; }
        public string firmwareRevision { get; set; }
        public string applicationSpecificTag { get; set; }
        public string locationTag { get; set; }
        public string functionTag { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<DeviceProcessData>))]
    public class DeviceProcessData
    {
        /// <summary>
        /// getData and setData share the Data type; DeviceData has the same three members but is a
        /// separate class.
        /// </summary>
        public Data getData { get; set; }

        public Data setData { get; set; }
    }
    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<Iolink>))]
    public class Iolink
    {
        public bool valid { get; set; }

        /// <summary>
        /// Each element keeps its own JSON type, since the list is typed object.
        /// </summary>
        public List<object> value { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<Data>))]
    public class Data
    {
        public bool iqValue { get; set; }

        public bool cqValue { get; set; }

        public Iolink iolink { get; set; }
    }

    [TypeConverter(typeof(CommonConverter))]
    [JsonConverter(typeof(NoTypeConverterJsonConverter<DeviceData>))]
    public class DeviceData
    {
        public bool iqValue { get; set; }

        public bool cqValue { get; set; }

        public Iolink iolink { get; set; }
    }

    public class MqttConfiguration
    {
        public string brokerAddress { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public LastWill lastWill { get; set; }

        /// <summary>
        /// keepAliveTime is a bare int with no unit field, unlike Interval and CycleTime.
        /// </summary>
        public int keepAliveTime { get; set; }
    }

    public class LastWill
    {
        public string topic { get; set; }

        public string message { get; set; }

        /// <summary>
        /// qoS is a string here, and qos in MqttTopic likewise, so levels are kept as text.
        /// </summary>
        public string qoS { get; set; }

        public bool retain { get; set; }
    }

    public class MqttTopic
    {
        public int topicId { get; set; }

        public string topicName { get; set; }

        public string qos { get; set; }

        public string deviceName { get; set; }

        public ProcessData processData { get; set; }

        public object Event { get; set; }
    }

    public class Interval
    {
        public int value { get; set; }

        public string unit { get; set; }
    }

    public class ProcessData
    {
        public string direction { get; set; }

        public string format { get; set; }

        public Interval interval { get; set; }

        /// <summary>
        /// Nullable, so an absent or null onChange stays null and is distinct from false.
        /// </summary>
        public bool? onChange { get; set; }
    }

    public class MqttConnectionStatus
    {
    }

    public class IoddIodd
    {
        public int vendorId { get; set; }

        public int deviceId { get; set; }

        public string version { get; set; }

        /// <summary>
        /// releaseDate is kept as text and not parsed into a date.
        /// </summary>
        public string releaseDate { get; set; }

        public string ioLinkRevision { get; set; }

        public int? vendorid { get; set; }
    }

    internal class RestError
    {
    }

    /// <summary>
    /// Static helpers with no fields; each call builds its own request.
    /// </summary>
    public static class RestFunctions
    {
        /// <summary>
        /// Returns the body text on success, and null on any failure.
        /// </summary>
        public static string MakeHttpGetRequest(string url)
        {
            // Any failure ends in the catch: a malformed url from WebRequest.Create, a connection
            // error, or a non-success status that GetResponse raises as WebException. There the
            // error response, if any, is closed to free its connection; for other exceptions the
            // cast gives null and nothing is closed.
            try
            {
                string requestHtml = String.Empty;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // The response is gzip-decoded before it is read, so ReadToEnd returns plain text;
                // deflate is not enabled.
                request.AutomaticDecompression = DecompressionMethods.GZip;

                // The stacked using blocks dispose reader, stream and response in reverse order,
                // so the connection is released even if ReadToEnd throws.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                    requestHtml = reader.ReadToEnd();

                return requestHtml;
            }
            catch (Exception e)
            {
                (e as WebException)?.Response?.Close();
                return null;
            }
        }

        /// <summary>
        /// Posts json and puts the outcome into sDump: the response body on success, the
        /// HttpStatusCode name on an HTTP error (404 gives "NotFound"), or the WebExceptionStatus
        /// name such as "ConnectFailure" when no response arrived. Other exceptions, such as a
        /// UriFormatException from new Uri, leave sDump as the caller passed it. Digest credentials
        /// are added only when username is non-null; a null password is still accepted.
        /// </summary>
        public static void MakeHttpPostRequest(string url, string json, ref string sDump, bool bDump=false, string username = null, string password = null)
        {
            try
            {
                // Carriage returns, line feeds and tabs are removed everywhere. In valid JSON they
                // appear only as whitespace, so a pretty-printed object spread over several lines
                // becomes one line with the same content. A null json becomes an empty string.
                if (json != null)
                {
                    json = json.Replace("\r", "");
                    json = json.Replace("\n", "");
                    json = json.Replace("\t", "");
                }
                else json = "";

                using (HttpClient httpClient = new HttpClient())
                using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
                using (HttpContent httpContent = new StringContent(json, Encoding.UTF8, "application/json"))
                {
                    // Sets a process-wide switch that stays set after this method returns and
                    // applies to HttpClient handlers created later anywhere in the process.
                    AppContext.SetSwitch("System.Net.Http.UseSocketsHttpHandler", false);

                    Uri uri = new Uri(url);
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.Accept = "*/*";
                    httpWebRequest.Method = "POST";
                    // The body is sent at once without waiting for a 100-Continue reply, and Nagle
                    // is off so the small request is not held back. ServicePoint is shared per
                    // host, so these values also apply to later requests there until another call,
                    // such as the credentialed overload, changes them.
                    httpWebRequest.ServicePoint.Expect100Continue = false;
                    httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                    HttpWebResponse httpResponse;
               
                    if (username != null)
                    {
                        // The cache binds the credential to this exact uri and the Digest scheme;
                        // PreAuthenticate lets later requests to that uri send the Authorization
                        // header once the first authentication has succeeded.
                        var userNameCache = new CredentialCache();
                        NetworkCredential userNameCredential = new NetworkCredential(username, password);
                        userNameCache.Add(uri, "Digest", userNameCredential);

                        httpWebRequest.PreAuthenticate = true;
                        httpWebRequest.Credentials = userNameCache;
                    }

                    // After the earlier substitution json is never null, so a request stream is
                    // always opened; an empty string yields an empty body.
                    if (json != null)
                    {
                        using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                        {
                            streamWriter.Write(json);
                            streamWriter.Flush();
                        }
                    }

                    // A non-success status makes GetResponse throw WebException, which sends
                    // control to the first catch.
                    httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        sDump = streamReader.ReadToEnd();
                    }
                }
            }
            catch (WebException exHttp)
            {
                HttpWebResponse errorResponse = exHttp.Response as HttpWebResponse;
                if (errorResponse != null)
                    sDump = errorResponse.StatusCode.ToString();
                else
                    sDump = exHttp.Status.ToString();
                // Closing the error response returns its connection, whichever status name was
                // written.
                exHttp.Response?.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// POST without a body. The result goes into sDump as in the overload above: the body, the
        /// HTTP status name on an HTTP error, or the WebException status when no response arrived.
        /// </summary>
        public static void MakeHttpPostRequest(string url,  ref string sDump, string username = null, string password = null)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    AppContext.SetSwitch("System.Net.Http.UseSocketsHttpHandler", false);

                    Uri uri = new Uri(url);
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                    httpWebRequest.Method = "POST";
                    // Content-Length 0 announces an empty body, so GetResponse can be called
                    // without opening the request stream.
                    httpWebRequest.ContentLength = 0;
                    // Timeout is in milliseconds, so GetResponse waits at most 200 ms; exceeding
                    // it raises WebException with status Timeout, and the catch writes "Timeout"
                    // into sDump.
                    httpWebRequest.Timeout = 200;

                    HttpWebResponse httpResponse;

                    // PreAuthenticate is not set, so the request first goes out without
                    // credentials and the Digest challenge is answered from the cache.
                    if (username != null)
                    {
                        var userNameCache = new CredentialCache();
                        NetworkCredential userNameCredential = new NetworkCredential(username, password);
                        userNameCache.Add(uri, "Digest", userNameCredential);

                        httpWebRequest.Credentials = userNameCache;
                    }

                    httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        sDump = streamReader.ReadToEnd();
                    }
                }
            }
            catch (WebException exHttp)
            {
                Stream errorResponse = null;
                // The cast to HttpWebResponse relies on an http or https url; the status name, for
                // example "Unauthorized" for 401, goes into sDump and the response is closed.
                if (exHttp.Response != null)
                {
                    errorResponse = exHttp.Response.GetResponseStream();
                    sDump = ((HttpWebResponse)exHttp.Response).StatusCode.ToString();
                    exHttp.Response.Close();
                }
                else
                    sDump = exHttp.Status.ToString();
                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Unlike the other POST overloads, setup and the empty body write sit outside the try, so
        /// a malformed url or a failure to open the request stream throws to the caller. Only the
        /// response stage is turned into a null result.
        /// </summary>
        public static string MakeHttpPostRequest(string url, string username, string password)
        {
            Uri uri = new Uri(url);
            WebRequest request = WebRequest.Create(uri);
            HttpWebRequest httprequest = (HttpWebRequest)request;
            NetworkCredential userNameCredential = new NetworkCredential(username, password);

            CredentialCache userNameCache = new CredentialCache();
            userNameCache.Add(uri, "Digest", userNameCredential);

            httprequest.PreAuthenticate = true;
            httprequest.Credentials = userNameCache;

            // These ServicePoint values are shared by all requests to the host and reverse the
            // false values set by the JSON overload, staying in effect for later requests there.
            httprequest.ServicePoint.Expect100Continue = true;
            httprequest.ServicePoint.UseNagleAlgorithm = true;
            httprequest.Accept = "*/*";
            httprequest.KeepAlive = true;
            httprequest.Method = "POST";

            // Writing zero bytes and closing the stream completes an empty POST body before the
            // response is requested.
            Stream requestBodyStream = httprequest.GetRequestStream();

            byte[] requestBodyBuffer = new byte[0] { };
            requestBodyStream.Write(requestBodyBuffer, 0, 0);
            requestBodyStream.Close();


            try
            {
                WebResponse response = request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core and later, so non-ASCII text can decode differently between runtimes.
                StreamReader reader = new StreamReader(responseStream, Encoding.Default);
                
                string result = reader.ReadToEnd();


                responseStream.Close();
                response.Close();

                return result;
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // A WebException's error response is closed before returning null, so no status
                // name reaches the caller here, unlike the ref overloads.
                return null;
            }
        }

    }
}
