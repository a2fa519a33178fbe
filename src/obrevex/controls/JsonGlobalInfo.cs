/*
 * Loads the update configuration from a JSON file into lists of MAC ranges, software versions,
 * HTML patterns, port numbers and type indicators, and sets the default device login in
 * SettingsData. IsMacValid checks a MAC against the loaded ranges, and GetBestPattern picks the
 * HTML pattern that scores highest for a device page and returns its properties by name. Errors
 * while loading are shown in a message box instead of being thrown, so sections after the failing
 * one are not loaded by this constructor.
 */
using obrevex.shared;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace obrevex.controls
{
    public class JsonGlobalInfo : JsonGlobalInfoBase
    {

        /// <summary>
        /// Constructor that reads the Updateinfo.json file
        /// </summary>
        /// <param name="pathToJsonFile">Path to json file</param>
        public JsonGlobalInfo(string pathToJsonFile)
        {
            try
            {
                // Sections are read in order; a missing key makes the indexer return null and the
                // following ToString throw, which lands in the general handler and stops loading
                // of the remaining sections.
                var ojsonrawData = JObject.Parse(System.IO.File.ReadAllText(pathToJsonFile));

                MacRanges = new List<MacRange>();
                foreach (var macRangeEntry in ojsonrawData.SelectToken("macranges"))
                {
                    var sMacStart = macRangeEntry["macstart"].ToString();
                    var sMacEnd = macRangeEntry["macend"].ToString();
                    MacRanges.Add(new MacRange(sMacStart, sMacEnd));
                }

                Versions = new List<SwVersion>();

                // Each entry gives the main version and one version per protocol, keyed like
                // the "ports" section.
                foreach (var versionEntry in ojsonrawData.SelectToken("versions"))
                {
                    var sVersion = versionEntry["main"].ToString();
                    Versions.Add(new SwVersion(sVersion, versionEntry["profinet"].ToString(), versionEntry["ethercat"].ToString(), versionEntry["ethernetip"].ToString(), versionEntry["ioc"].ToString()));
                }

                HtmlPatterns = new List<HtmlPattern>();
                foreach (var patternEntry in ojsonrawData.SelectToken("htmlpatterns"))
                {
                    HtmlPatterns.Add(new HtmlPattern(
                        patternEntry["url"].ToString(),
                        patternEntry["versiontag"].ToString(),
                        patternEntry["nametag"].ToString(),
                        patternEntry["serialidtag"].ToString(),
                        patternEntry["productiondatetag"].ToString(),
                        patternEntry["port0tag"].ToString(),
                        patternEntry["port1tag"].ToString()
                        ));
                }

                EipPorts = new List<int>();
                PnPorts = new List<int>();

                // "ports" is read as an array whose first object holds the port lists; each value
                // is a slash-separated string, so "44818/2222" gives the entries 44818 and 2222,
                // and a non-number part throws FormatException.
                var objPorts = ojsonrawData.SelectToken("ports").First();

                var valuesPort = objPorts["ethernetip"].ToString().Split('/');
                foreach (var port in valuesPort) EipPorts.Add(Int32.Parse(port));
                valuesPort = objPorts["profinet"].ToString().Split('/');
                foreach (var port in valuesPort) PnPorts.Add(Int32.Parse(port));

                DioIndicators = new List<string>();
                IolIndicators = new List<string>();

                var objTypeIndicators = ojsonrawData.SelectToken("typeindicator").First();
                var valuesIndicator = objTypeIndicators["dio"].ToString().Split('/');

                foreach (var indic in valuesIndicator) DioIndicators.Add(indic);
                valuesIndicator = objTypeIndicators["iolink"].ToString().Split('/');
                foreach (var indic in valuesIndicator) IolIndicators.Add(indic);

                var objDevCredentials = ojsonrawData.SelectToken("devicecredentials").First();
                // A blank user falls back to a fixed default; the password is kept only when it
                // has at least six characters after trimming, otherwise a fixed default is used.
                var usrName = objDevCredentials["user"].ToString()?.Trim();
                var pwd = objDevCredentials["password"].ToString()?.Trim();
                if (!String.IsNullOrEmpty(usrName)) SettingsData.DefaultUser = usrName;
                else SettingsData.DefaultUser = "admin";
                if (!String.IsNullOrEmpty(pwd) && pwd.Length >= 6) SettingsData.DefaultPwd = pwd;
                else SettingsData.DefaultPwd = "private";
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(updateTableUi.rm.GetString("79") + ex.Message);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(updateTableUi.rm.GetString("80") + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(updateTableUi.rm.GetString("81") + ex.Message);
            }
        }
        

        /// <summary>
        /// Will indicate if the Mac respects one of the Mac Ranges given in UpdateInfo.json
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        public bool IsMacValid(String mac)
        {
            // Any exception during the check, such as a null range list or one raised by a range's
            // own test, counts as not valid.
            try
            {
                foreach (MacRange mr in MacRanges)
                {
                    if (mr.IsMacInRange(mac))
                        return true;
                }

                return false;
            }
            catch(Exception)
            {
                return false;
            }
        }

        

        /// <summary>
        /// Get the device pattern that suit the best to an html page
        /// </summary>
        /// <param name="ip">IP of the html page</param>
        /// <returns></returns>
        public Dictionary<String,String> GetBestPattern(string ip)
        {
            // Starts at -1 so a pattern scoring 0 or more becomes the candidate; a later pattern
            // replaces it only with a strictly higher score, so ties keep the earlier one.
            // Example: scores 0, 3, 3 choose the second pattern.
            var tagsScore = -1;
            HtmlPattern patternChoosed = null;
            Dictionary<String, String> tagsOutput = new Dictionary<string, string>();

            foreach(HtmlPattern pattern in HtmlPatterns)
            {
                var score = pattern.TryTags(ip);
                if(score > tagsScore)
                {
                    tagsScore = score;
                    patternChoosed = pattern;
                }
            }

            // A best score of 0 or less means no pattern fits, and null is returned instead of an
            // empty dictionary.
            if (tagsScore > 0)
            {
                var patternType = typeof(HtmlPattern);
                // Copies each public property of the chosen pattern whose value is not null into
                // the dictionary under the property's name, with its value as text; a property
                // whose getter throws is skipped.
                foreach (var property in patternType.GetProperties())
                {
                    try
                    {
                        if (property.GetValue(patternChoosed) != null)
                        {
                            var val = property.GetValue(patternChoosed)?.ToString();
                            tagsOutput.Add(property.Name, val);
                        }
                    }
                    catch { }
                }
                return tagsOutput;
            }
            else return null;
        }
    }
}
