/*
 * Queries an IODD finder web service for device driver descriptions, and fetches device icons and
 * driver archives. Each request URL starts from the base URL in the application settings, and
 * query parameters are appended to it as strings. Driver searches parse the JSON reply, take the
 * value of its first property as the driver array, and convert it into IODDFinderObject items. The
 * synchronous search returns that list, or null on any failure. The async searches pass their
 * results to a shared response event and report failures to a shared exception event, as the
 * archive download does.
 */
namespace obrevex.protocol
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net.Http;
    using obrevex.shared;
    using obrevex.shared.exception;
    using Newtonsoft.Json.Linq;

    public class IODDFinderApiFunction
    {

        public List<IODDFinderObject> DriversList { get; set; }

        /// <summary>
        /// Adds a filter for each argument that is not null, in the order vendor, device, IO-Link
        /// revision, product, and appends each value as given. The result holds the drivers from
        /// the single page the service returns, at most 200 with size=200, or null if the request,
        /// parsing or conversion throws.
        /// </summary>
        public List<IODDFinderObject> SearchIoddOnline(string deviceID = null, string vendorId = null, string productid = null, string iolinkRevision = null)
        {

            using (var httpClient = new HttpClient())
            {
                try
                {
                    var uri = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "drivers?size=200";

                    if (vendorId != null)
                        uri += "&vendorId=" + vendorId;

                    if (deviceID != null)
                        uri += "&deviceId=" + deviceID;

                    if (iolinkRevision != null)
                        uri += "&ioLinkRev=" + iolinkRevision;

                    if (productid != null)
                        uri += "&productId=" + productid;

                    // Every search in this class ends its query with allVersions=false.
                    uri += "&allVersions=false";

                    var resp = RestFunctions.MakeHttpGetRequest(uri);

                    var json = JObject.Parse(resp);
                    var totalPages = json.Value<int>("totalPages");

                    // json.First is the reply object's first property, and its First is that
                    // property's value, so the driver array must come first in the reply;
                    // otherwise the conversion throws and the method returns null.
                    var arrayContent = json.First.First;
                    return arrayContent.ToObject<List<IODDFinderObject>>();
                }
                catch (Exception exc)
                {                   
                    // The exception is dropped here, so a null result is the caller's only sign of
                    // failure.
                    return null;
                }
            }
        }

        /// <summary>
        /// Async void: callers cannot await it; results arrive only through the response event, and
        /// failures through the shared exception event.
        /// </summary>
        public async void SearchDriversAsync(string searchPattern, string deviceID = null, string vendorId = null, string productid = null)
        {

            using (var httpClient = new HttpClient())
            {
                try
                {
                    var originalUri = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "drivers?size=200";
                    // A non-empty pattern takes precedence, and vendorId and deviceID are then
                    // ignored. For example, "42" yields &vendorId=42&vendorName=42, while "abc"
                    // fails the parse and yields only &vendorName=abc. "0" or "-5" parse but are
                    // not positive, so they add only vendorName.
                    if (searchPattern != string.Empty && searchPattern != null)
                    {
                        int f_vendorId;
                        if (int.TryParse(searchPattern, out f_vendorId))
                        {
                            if (f_vendorId > 0)
                                originalUri += "&vendorId=" + f_vendorId.ToString();
                        }
                        if (searchPattern != string.Empty)
                        {
                            originalUri += "&vendorName=" + Uri.EscapeDataString(searchPattern);
                        }
                    }
                    else
                    {
                        // With no pattern, the optional vendor and device filters are appended as
                        // given, without encoding.
                        if (vendorId != null)
                            originalUri += "&vendorId=" + vendorId;
                        if (deviceID != null)
                            originalUri += "&deviceId=" + deviceID;                        
                    }
                       

                    
                     originalUri += "&allVersions=false";
                    using (var request = new HttpRequestMessage(new HttpMethod("GET"), originalUri))
                    {
                        var response = await httpClient.SendAsync(request);
                    }

                    // Any exception, including a failed request or unexpected JSON, is reported
                    // through the shared exception event and no response event is raised.
                    var jsonRaw = await httpClient.GetStringAsync(originalUri);
                    var json = JObject.Parse(jsonRaw);
                    var totalPages = json.Value<int>("totalPages");

                    // The driver list is taken from the reply the same way as in the synchronous
                    // search.
                    var arrayContent = json.First.First;
                    var drivers = arrayContent.ToObject<List<IODDFinderObject>>();

                    // Subscribers receive the driver list as the sender argument. An empty list is
                    // still raised as a normal result.
                    FentavoEventHandler.IoddResponseEvent(drivers, new EventArgs());
                    
                }
                catch (Exception err )
                {
                    ObrevexSharedCommonExceptionEvent.NewExceptionEvent(err, EventArgs.Empty);
                }
            }

        }

        /// <summary>
        /// Runs three searches in turn, by product name, by vendor name and by device ID string,
        /// each with the same encoded pattern. It raises the response event once, with the three
        /// results concatenated in that order. A driver that matches more than one field appears
        /// once per match. If any request or parse throws, only the exception event is raised. A
        /// null pattern also ends there, because EscapeDataString throws on null.
        /// </summary>
        public async void SearchDriversAsync(string searchPattern)
        {

            using (var httpClient = new HttpClient())
            {
                try
                {
                    var originalUri = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "drivers?size=200";
                    // The pattern is URL encoded, so spaces, ampersands or hashes stay part of it.
                    originalUri += "&productName=" + Uri.EscapeDataString(searchPattern);

                    originalUri += "&allVersions=false";
                    using (var request = new HttpRequestMessage(new HttpMethod("GET"), originalUri))
                    {
                        var response = await httpClient.SendAsync(request);
                    }

                    var jsonRaw = await httpClient.GetStringAsync(originalUri);
                    var json = JObject.Parse(jsonRaw);
                    var totalPages = json.Value<int>("totalPages");

                    var arrayContent = json.First.First;
                    var byProductName = arrayContent.ToObject<List<IODDFinderObject>>();

                    // The URL is rebuilt from the base for each search, so the filters of the
                    // three searches are never combined.
                    originalUri = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "drivers?size=200";
                    originalUri += "&vendorName=" + Uri.EscapeDataString(searchPattern);
                    originalUri += "&allVersions=false";
                    using (var request = new HttpRequestMessage(new HttpMethod("GET"), originalUri))
                    {
                        var response = await httpClient.SendAsync(request);
                    }

                    jsonRaw = await httpClient.GetStringAsync(originalUri);
                    json = JObject.Parse(jsonRaw);
                    totalPages = json.Value<int>("totalPages");

                    arrayContent = json.First.First;
                    var byVendorName = arrayContent.ToObject<List<IODDFinderObject>>();


                    originalUri = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "drivers?size=200";
                    originalUri += "&deviceIdString=" + Uri.EscapeDataString(searchPattern);
                    originalUri += "&allVersions=false";
                    using (var request = new HttpRequestMessage(new HttpMethod("GET"), originalUri))
                    {
                        var response = await httpClient.SendAsync(request);
                    }
                    jsonRaw = await httpClient.GetStringAsync(originalUri);
                    json = JObject.Parse(jsonRaw);
                    totalPages = json.Value<int>("totalPages");

                    arrayContent = json.First.First;
                    var byDeviceIdStringName = arrayContent.ToObject<List<IODDFinderObject>>();

                    var drivers = new List<IODDFinderObject>();
                    drivers.AddRange(byProductName);
                    drivers.AddRange(byVendorName);
                    drivers.AddRange(byDeviceIdStringName);

                    FentavoEventHandler.IoddResponseEvent(drivers, EventArgs.Empty);

                }
                catch (Exception e )
                {
                    ObrevexSharedCommonExceptionEvent.NewExceptionEvent(e, EventArgs.Empty);
                }
            }

        }

        /// <summary>
        /// Downloads a product variant's icon and returns it as a bitmap, blocking on the async
        /// calls through Result. For id "123" the path is productvariants/123/files/icon. An empty
        /// id leaves only the productvariants folder path, and that reply is still passed to
        /// Image.FromStream. Nothing is caught here: a failed request surfaces as an
        /// AggregateException from Result, and bytes that are not an image make Image.FromStream
        /// throw.
        /// </summary>
        public Image GetImageToDevice(string productVariantId)
        {

            var uriFolderString = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "productvariants/";  
            using (var httpClient = new HttpClient() )
            {
                if (productVariantId != string.Empty)
                {
                    uriFolderString = uriFolderString + productVariantId + "/files/icon";
                }

                using (var request = new HttpRequestMessage(new HttpMethod("GET"), uriFolderString))
                {
                    var response = httpClient.SendAsync(request);
                    var bytes = response.Result.Content.ReadAsByteArrayAsync();
                    var result = bytes.Result;
                    // The image is copied into a bitmap of its own, since an image from a stream
                    // reads from that stream for as long as it lives.
                    using (var ms = new MemoryStream(result))
                    using (var image = Image.FromStream(ms))
                    {
                        return new Bitmap(image);
                    }
                }                
            }
        }

        /// <summary>
        /// Downloads one driver's zipped IODD into a file in the given folder, blocking on the
        /// async calls. The file name is fixed and FileMode.Create overwrites, so each download
        /// replaces the last archive in that folder. Failures are reported through the shared
        /// exception event instead of being thrown, including a null driverObject or a folder that
        /// does not exist.
        /// </summary>
        public void DownloadArchive(string path, IODDFinderObject driverObject)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // For vendorId 310 and ioddId 5 the path is vendors/310/iodds/5/files/zip.
                    string archiveUrl = obrevex.app.Properties.Settings.Default.IoddFinderUrl + "vendors/" + driverObject.vendorId.ToString() + "/iodds/" + driverObject.ioddId.ToString() + "/files/zip";
                    using (var request = new HttpRequestMessage(new HttpMethod("GET"), archiveUrl))
                    {
                        // The service key goes in the X-API-KEY header, which is added without
                        // header validation.
                        request.Headers.TryAddWithoutValidation("X-API-KEY", "YOUR_IODDFINDER_API_KEY");
                        // An error status throws before anything is written, so no error body is
                        // saved as the archive.
                        using (var response = httpClient.SendAsync(request).Result)
                        {
                            response.EnsureSuccessStatusCode();
                            using (Stream dataStream = response.Content.ReadAsStreamAsync().Result)
                            {
                                using (FileStream file = new FileStream(Path.Combine(path, "fisier.zip"), FileMode.Create, FileAccess.Write))
                                {
                                    // The whole body is copied to the file before the streams are
                                    // closed.
                                    dataStream.CopyTo(file);

                                    dataStream.Close();
                                    file.Close();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ObrevexSharedCommonExceptionEvent.NewExceptionEvent(e, EventArgs.Empty);
            }
        }
    }
}
