/*
 * Saves device lists as JSON snapshot files in a log folder and reads them back to find the
 * station names recorded for a given MAC. LogSearch creates the folder if needed and writes one
 * file per call, named from the local time. GetStationNamesByMAC reads one file when a valid path
 * is given, otherwise it scans every file in the folder, then removes duplicates. Write errors
 * reach the caller; read errors are shown in a message box, and the names gathered before the
 * failure are returned.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace obrevex.controls
{
    public class SearchLogManager
    {
        public void LogSearch(List<DeviceData> Devices)
        {
            try
            {
                if (!Directory.Exists(Properties.Resources.SearchLogFolder))
                    Directory.CreateDirectory(Properties.Resources.SearchLogFolder);
                // The name is precise only to the second and has no extension, so two calls in the
                // same second overwrite one file.
                var Filename = "searchLog-" + DateTime.Now.ToString("dd MM yyyy HHmmss");
                string path = Path.Combine(Properties.Resources.SearchLogFolder, Filename);
                //Save Json File
                string JsonString = JsonConvert.SerializeObject(Devices);
                File.WriteAllText(path, JsonString);
            }
            catch (Exception)
            {
                // The bare rethrow keeps the original stack trace for the caller.
                throw;
            }
        }

        public List<string> GetStationNamesByMAC(string MAC, string FilePath)
        {
            List<string> result = new List<string>();

            try
            {
                // A null or missing path does not return empty; it falls back to scanning the
                // whole log folder.
                if (FilePath != null && File.Exists(FilePath))
                {
                    string text = File.ReadAllText(FilePath);
                    var devices = JsonConvert.DeserializeObject<List<DeviceData>>(text);
                    // MAC matching is exact and case-sensitive, and empty station names are
                    // dropped.
                    result = devices.Where(d => d.MAC == MAC).Select(d => d.StationName).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();
                }
                else
                {
                    // If the folder does not exist this throws, and control goes to the message
                    // box handler.
                    string[] files = Directory.GetFiles(Properties.Resources.SearchLogFolder);
                    foreach (var file in files)
                    {
                        string text = File.ReadAllText(file);
                        var devices = JsonConvert.DeserializeObject<List<DeviceData>>(text);
                        result.AddRange(devices.Where(d => d.MAC == MAC).Select(d => d.StationName).Where(s => !string.IsNullOrEmpty(s)).ToList());
                    }
                    // Duplicates are removed only after all files are merged, so a name logged in
                    // several files appears once.
                    result = result.Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                string str = updateTableUi.rm.GetString("112") + ex.Message;
                System.Windows.Forms.MessageBox.Show(str, updateTableUi.rm.GetString("95"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return result;
        }
    }
}
