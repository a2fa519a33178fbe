/*
 * Holds one release's version strings, one per protocol, validates them on construction, and
 * orders releases by the version for the protocol chosen in the shared static field. Sorting a
 * list of these uses CompareTo(object), which forwards to the typed comparison, so the field must
 * be set before sorting.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using static UpdateToolJsonFileUtils.Protocol;

namespace UpdateToolJsonFileUtils
{
    public class SwVersion : IComparable
    {
        /// <summary>
        /// Shared by all instances, so changing it changes the sort order of every list; comparing
        /// while it is NotSet throws.
        /// </summary>
        public static IndustrialProtocol protocol = IndustrialProtocol.Profinet;
        public string Main { get; set; }
        public string Profinet { get; set; }
        public string Ethercat { get; set; }
        public string EthernetIp { get; set; }
        public string Ioc { get; set; }

        public SwVersion(string main, string profinet, string ethercat, string ethernetIp, string ioc)
        {
            // Accepted when Main is non-blank, at least one of the four protocol versions passes
            // IsValidSwVersion, and the four together are not all blank.
            if (IsValidMainVersion(main) && (IsValidSwVersion(profinet) || IsValidSwVersion(ethercat) || IsValidSwVersion(ethernetIp) || IsValidSwVersion(ioc)) && (!string.IsNullOrEmpty((ethercat + ethernetIp + profinet + ioc).Trim())))
            {
                Main = main;
                Profinet = profinet;
                Ethercat = ethercat;
                EthernetIp = ethernetIp;
                Ioc = ioc;
            }
            else
            {
                string message = string.Format("Incorrect Version - wrong version format for V " + main);
                throw new ArgumentException(message);
            }
        }
        public static bool IsValidSwVersion(string version)
        {
            string pattern = @"^([0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)(-S2)?$";
            return ((Regex.IsMatch(version, pattern)) || (string.IsNullOrEmpty(version.Trim()))) ? true : false;
        }
        public static bool IsValidMainVersion(string version)
        {
            return (!string.IsNullOrEmpty(version.Trim())) ? true : false;
        }
        public int CompareTo(SwVersion other)
        {
            var partsThis = new string[4];
            var partsTwo = new string[4];
            bool compare = false;
            // Only the field of the selected protocol is compared. Ioc never takes part, and if
            // either side's field is blank the method throws.
            if ((protocol == IndustrialProtocol.Profinet) && (!string.IsNullOrEmpty(Profinet.Trim()) && !string.IsNullOrEmpty(other.Profinet.Trim())))
            {
                partsThis = Profinet.Split('.');
                partsTwo = other.Profinet.Split('.');
                compare = true;
            }
            else if ((protocol == IndustrialProtocol.Ethercat) && (!string.IsNullOrEmpty(Ethercat.Trim()) && !string.IsNullOrEmpty(other.Ethercat.Trim())))
            {
                partsThis = Ethercat.Split('.');
                partsTwo = other.Ethercat.Split('.');
                compare = true;
            }
            else if ((protocol == IndustrialProtocol.EthernetIp) && (!string.IsNullOrEmpty(EthernetIp.Trim()) && !string.IsNullOrEmpty(other.EthernetIp.Trim())))
            {
                partsThis = EthernetIp.Split('.');
                partsTwo = other.EthernetIp.Split('.');
                compare = true;
            }

            // Strips a suffix such as "-S2" from the fourth part so it parses as a number; the
            // suffix does not affect order.
            if (compare && partsThis[3].Contains('-')) partsThis[3] = partsThis[3].Substring(0, partsThis[3].IndexOf('-'));
            if (compare && partsTwo[3].Contains('-')) partsTwo[3] = partsTwo[3].Substring(0, partsTwo[3].IndexOf('-'));

            if (compare)
            {   
                int[] thisIntVersion = new int[4];
                int[] otherIntVersion = new int[4];

                for (int i = 0; i < 4; i++)
                {
                    thisIntVersion[i] = int.Parse(partsThis[i]);
                    otherIntVersion[i] = int.Parse(partsTwo[i]);
                }

                for (int j = 0; j < 4; j++)
                {
                    if (thisIntVersion[j] > otherIntVersion[j]) return 1;
                    if (thisIntVersion[j] < otherIntVersion[j]) return -1;
                }

                return 0;
            }
            else
            {
                throw new Exception("Ummm something really bad happens with version comparasion");
            }
        }
        public int CompareTo(object obj)
        {
            return this.CompareTo((SwVersion)obj);
        }
    }
}
