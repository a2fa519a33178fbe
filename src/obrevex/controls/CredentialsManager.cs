/*
 * Keeps per-device login credentials keyed by MAC in one static list shared by all instances,
 * loaded from and saved to a JSON file in the current working directory. ReadOldCredentials fills
 * the list, GetCredentialsByMAC looks entries up, and SaveCredentials merges a device list into it
 * and rewrites the file.
 */
using obrevex.protocol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace obrevex.controls
{
    public class CredentialsManager
    {
        /// <summary>
        /// Static, so every instance reads and writes the same list; it stays null until a file is
        /// read or SaveCredentials runs.
        /// </summary>
        public static List<DevCredentials> DevicesCredentials;

        /// <summary>
        /// Replaces the whole list with the file contents; when the file is absent the list keeps
        /// its current value.
        /// </summary>
        public void ReadOldCredentials()
        {
            var pathToFile = Path.Combine(Environment.CurrentDirectory, Properties.Resources.CredentialsFile);
            if (File.Exists(pathToFile))
            {
                string txt = File.ReadAllText(pathToFile);
                DevicesCredentials = JsonConvert.DeserializeObject<List<DevCredentials>>(txt);
            }
        }

        public DevCredentials GetCredentialsByMAC(string MAC)
        {
            // Fallback returned when nothing matches or no list is loaded, carrying the asked MAC
            // with null user and password, so callers never get null.
            DevCredentials creds = new DevCredentials(MAC, null, null);
            if (DevicesCredentials != null) creds = DevicesCredentials.Where(d => d.MAC == MAC).FirstOrDefault()
                    ?? creds;
            return creds;
        }

        public void SaveCredentials(List<DeviceData> Devices)
        {
            if (DevicesCredentials == null)
                DevicesCredentials = new List<DevCredentials>();
            // Drops every stored entry whose MAC appears among the given devices; each of them is
            // re-added below only if it now has a user, so a device without one loses its stored
            // entry.
            DevicesCredentials = DevicesCredentials.Where(X => 
                            !Devices.Select(d => d.MAC).ToList().Contains(X.MAC)).ToList();
            var DevicesWithCredentials = Devices.Where(d => d.User != null).ToList();
            // When no given device has a user, the trimmed list stays in memory only and the file
            // is not rewritten.
            if (DevicesWithCredentials.Count > 0)
            {
                foreach (DeviceData device in DevicesWithCredentials)
                {
                    DevicesCredentials.Add(new DevCredentials(device.MAC, device.User, device.Password));
                }
                var pathToFile = Path.Combine(Environment.CurrentDirectory, Properties.Resources.CredentialsFile);
                if (File.Exists(pathToFile))
                {
                    File.Delete(pathToFile);
                }
                var stringJson = JsonConvert.SerializeObject(DevicesCredentials);
                File.WriteAllText(pathToFile, stringJson);
            }
        }
    }

    public class DevCredentials
    {
        public string MAC { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
        public DevCredentials(string MAC, string user, string password)
        {
            this.MAC = MAC;
            this.User = user;
            this.Password = password;
        }

    }
}
