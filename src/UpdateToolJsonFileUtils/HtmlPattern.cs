/*
 * Describes a web page by its address and a set of text fragments, and scores how well a device's
 * page matches them. TryTags first probes the address with a short HEAD request through TryAccess.
 * It then downloads the page and counts how many fragment properties appear in it, so a caller can
 * compare scores across several patterns for one IP.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;

namespace UpdateToolJsonFileUtils
{
    public class HtmlPattern
    {
        public string Url { get; set; }
        public string VersionTag { get; set; }
        public string NameTag { get; set; }
        public string SerialIdTag { get; set; }
        public string ProductionDateTag { get; set; }
        public string Port0Tag { get; set; }
        public string Port1Tag { get; set; }
        public string OrderingNumberTag { get; set; }


        public HtmlPattern(string url, string versionTag, string nameTag, string serialIdTag, string productionDateTag, string port0Tag, string port1Tag)
        {
            // An empty char array makes TrimStart and TrimEnd strip whitespace, so stray spaces
            // around configured values are removed. A null argument throws here. OrderingNumberTag
            // is not set by the constructor.
            Url = url.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            VersionTag = versionTag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            SerialIdTag = serialIdTag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            NameTag = nameTag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            ProductionDateTag = productionDateTag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            Port0Tag = port0Tag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
            Port1Tag = port1Tag.TrimStart(new Char[] { }).TrimEnd(new Char[] { });
        }

        /// <summary>
        /// Returns true only for a 200 reply to a HEAD request within 3 seconds; any exception,
        /// such as a timeout, a refused connection or an error status, yields false.
        /// </summary>
        public static bool TryAccess(string url)
        {

            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";
                request.Timeout = 3 * 1000;
                request.KeepAlive = false;
                // try getting the response
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    response.Close();
                    return response.StatusCode == HttpStatusCode.OK;
                }

                // exceptions happen a lot here if there's no connectivity
            }
            catch (Exception)
            {
                return false;
            }

        }

        public int TryTags(string ip)
        {
            string localUrl;

            if (!Url.StartsWith("http")) localUrl = "http://" + ip + Url;
            else localUrl = Url;

            // -1 marks an unreachable page, which keeps it apart from 0, a page that matched no
            // tag.
            if (!TryAccess(localUrl))
                return -1;

            int positives = 0;

            // Unlike the probe, this GET request has no explicit timeout and its exceptions are
            // not caught here.
            WebRequest request = WebRequest.Create(localUrl);
            // Disposing the response also closes its stream, whatever the status or a read failure.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            if (response.StatusCode == HttpStatusCode.OK)
            {
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = null;
                // Uses the charset from the response header when present, otherwise the reader's
                // default encoding.
                if (response.CharacterSet == null)
                {
                    reader = new StreamReader(dataStream);
                }
                else
                {
                    reader = new StreamReader(dataStream, System.Text.Encoding.GetEncoding(response.CharacterSet));
                }


                string responseFromServer = reader.ReadToEnd();

                response.Close();
                reader.Close();

                // Reflection visits every public property, so a new tag property is scored without
                // changing this loop; null or empty tags are skipped.
                foreach (PropertyInfo item in typeof(HtmlPattern).GetProperties())
                {
                    if (item.Name != "Url")
                    {
                        string value = item.GetValue(this)?.ToString();
                        if ((!string.IsNullOrEmpty(value)) && (responseFromServer.IndexOf(value) > 0)) positives++;
                    }
                }
            }

            return positives;
        }
    }
}
