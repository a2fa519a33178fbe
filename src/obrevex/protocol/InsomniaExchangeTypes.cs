/*
 * Defines plain data shapes that Newtonsoft.Json fills from JSON text: an export document with its
 * list of resources, their headers, body and authentication, and a separate nested status object
 * with forcing flags, IO lists, diagnostics and per-port device data. Only InsomniaTestCases has
 * behaviour. Its import method reads a whole file and deserializes it into a new root, which
 * reaches Resource and the other classes through property types. Properties keep the JSON key
 * names, and JsonProperty covers keys with hyphens that a C# identifier cannot hold.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace obrevex.protocol
{
    /// <summary>
    /// Browsable(false) only hides the class from designer property grids and does not change
    /// serialization; the body is kept as a MIME type string plus its raw text, and the text is
    /// never parsed.
    /// </summary>
    [Browsable(false)]
    public class Body
    {
        public string mimeType { get; set; }
        public string text { get; set; }
    }
    /// <summary>
    /// A name/value pair plus id and description, each copied as read from the export.
    /// </summary>
    public class InsomniaHeader
    {
        public string name { get; set; }
        public string value { get; set; }

        public string id { get; set; }
        public string description { get; set; }
    }
    /// <summary>
    /// username and password are plain strings exactly as read; disabled is a separate flag kept
    /// beside them.
    /// </summary>
    [Browsable(false)]
    public class Authentication
    {
        public string type { get; set; }
        public bool disabled { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }

    /// <summary>
    /// Has no members, so any object under the environment key becomes an empty instance and its
    /// contents are dropped under Newtonsoft's default handling of unknown members.
    /// </summary>
    [Browsable(false)]
    public class Environment
    {
    }

    /// <summary>
    /// One shape serves every entry of the resources list whatever its _type, so members an entry
    /// lacks stay null, false or zero. Only url, description, method and body remain visible in a
    /// property grid.
    /// </summary>
    public class Resource
    {
        [Browsable(false)]
        public string _id { get; set; }

        [Browsable(false)]
        public string parentId { get; set; }

        /// <summary>
        /// modified and created are typed object, so whatever JSON value appears, number or string,
        /// is kept without conversion to a date.
        /// </summary>
        [Browsable(false)]
        public object modified { get; set; }

        [Browsable(false)]
        public object created { get; set; }

        public string url { get; set; }

        [Browsable(false)]
        public string name { get; set; }
        public string description { get; set; }
        public string method { get; set; }
        public Body body { get; set; }

        [Browsable(false)]
        public List<object> parameters { get; set; }

        [Browsable(false)]
        public List<InsomniaHeader> headers { get; set; }

        [Browsable(false)]
        public Authentication authentication { get; set; }

        [Browsable(false)]
        public double metaSortKey { get; set; }

        [Browsable(false)]
        public bool isPrivate { get; set; }

        [Browsable(false)]
        public bool settingStoreCookies { get; set; }

        [Browsable(false)]
        public bool settingSendCookies { get; set; }

        [Browsable(false)]
        public bool settingDisableRenderRequestBody { get; set; }

        [Browsable(false)]
        public bool settingEncodeUrl { get; set; }

        [Browsable(false)]
        public bool settingRebuildPath { get; set; }

        [Browsable(false)]
        public string settingFollowRedirects { get; set; }

        [Browsable(false)]
        public string _type { get; set; }

        [Browsable(false)]
        public Environment environment { get; set; }

        [Browsable(false)]
        public object environmentPropertyOrder { get; set; }

        [Browsable(false)]
        public object scope { get; set; }
    }

    public class InsomniaTestCases
    {
        public string _type { get; set; }
        public int __export_format { get; set; }
        public DateTime __export_date { get; set; }
        public string __export_source { get; set; }
        public List<Resource> resources { get; set; }

        /// <summary>
        /// Returns a new instance and does not fill this one, so it can be called on a throwaway
        /// object. A missing file or a null path gives null. Malformed JSON is not caught, so the
        /// Newtonsoft exception reaches the caller, and the whole file is read into memory before
        /// parsing.
        /// </summary>
        public InsomniaTestCases ImportInsomniaExportData(string file)
        {
            if (System.IO.File.Exists(file))
            {
                string jsonExport = System.IO.File.ReadAllText(file);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<InsomniaTestCases>(jsonExport);
            }
            else return null;
        }
    }

    /// <summary>
    /// Flags and integer lists for forced inputs and outputs; no length rule is applied, so each
    /// list has whatever size the JSON supplies.
    /// </summary>
    public class Forcing
    {
        public bool forcingActive { get; set; }
        public bool forcingPossible { get; set; }
        public bool configForced { get; set; }
        public bool iolInForced { get; set; }
        public bool iolOutForced { get; set; }
        public List<int> iolInData { get; set; }
        public List<int> iolOutData { get; set; }
        public List<int> digitalInForced { get; set; }
        public List<int> digitalOutForced { get; set; }
        public List<int> digitalInMask { get; set; }
        public List<int> digitalOutMask { get; set; }
    }

    public class Device
    {
        public int device_id { get; set; }
        public int vendor_id { get; set; }
        public string serial { get; set; }
        /// <summary>
        /// baudrate is a string while the other numeric settings are int, so its value is kept as
        /// text.
        /// </summary>
        public string baudrate { get; set; }
        public int cycle_time { get; set; }
        public int input_len { get; set; }
        public int output_len { get; set; }
        public List<int> input_data { get; set; }
        public List<int> output_data { get; set; }
        public bool pd_valid { get; set; }
    }

    public class Diag
    {
        public int error { get; set; }
        public int eventcode { get; set; }
        public int eventqualifier { get; set; }
        public string source { get; set; }
        public string message { get; set; }
    }

    public class IolPort
    {
        public int iolink_mode { get; set; }
        public int aux_mode { get; set; }
        public string aux_text { get; set; }
        public int ds_fault { get; set; }
        public string ds_fault_text { get; set; }
        public string iolink_text { get; set; }
        public Device device { get; set; }
        public List<Diag> diag { get; set; }
    }

    /// <summary>
    /// Root of the status document; the hyphenated keys such as "order-id" and "iol-ports" map onto
    /// C# names through JsonProperty, while the remaining properties match their keys directly.
    /// </summary>
    public class InfoObject
    {
        public string name { get; set; }

        [JsonProperty(PropertyName = "order-id")]
        public string OrderId { get; set; }

        [JsonProperty(PropertyName = "fw-version")]
        public string FwVersion { get; set; }

        [JsonProperty(PropertyName = "hw-version")]
        public string HwVersion { get; set; }
        public string mac { get; set; }
        public int bus { get; set; }
        public int failsafe { get; set; }
        public List<int> rotarys { get; set; }
        public List<int> diag { get; set; }
        public List<int> inputs { get; set; }
        public List<int> outputs { get; set; }
        public List<int> consuming { get; set; }
        public List<int> producing { get; set; }
        public Forcing forcing { get; set; }

        [JsonProperty(PropertyName = "iol-diagGateway")]
        public Diag IolDiagGateway { get; set; }

        [JsonProperty(PropertyName = "iol-diagMaster")]
        public Diag IolDiagMaster { get; set; }

        [JsonProperty(PropertyName = "iol-ports")]
        public List<IolPort> IolPorts { get; set; }
    }
}
