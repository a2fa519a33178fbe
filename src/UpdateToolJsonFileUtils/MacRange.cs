/*
 * Holds an inclusive range of MAC addresses that is checked on construction, and tests whether an
 * address falls inside it. Both operations reject text that is not six two-digit hex groups
 * separated by ':' or '-'.
 */
using System;
using System.Text.RegularExpressions;

namespace UpdateToolJsonFileUtils
{
    public class MacRange
    {
        public string StartMac;
        public string EndMac;
        public MacRange(string startMac, string endMac)
        {
            if ((!IsValidMac(startMac)) || (!IsValidMac(endMac)))
            {
                string message = string.Format("Incorrect MAC range - wrong mac format in pair StartMac {0} / EndMac {1}",startMac,endMac);
                throw new ArgumentException(message);
            }
            // Start must sort strictly before end, so a single-address range with equal ends is
            // rejected.
            if (!(string.Compare(startMac, endMac) == -1))
            {
                string message = string.Format("Incorrect MAC range - StartMac {0} should be lower than EndMac {1}", startMac, endMac);
                throw new ArgumentException(message);
            }
            StartMac = startMac;
            EndMac = endMac;
        }

        public static bool IsValidMac(string mac)
        {
            string pattern = @"^([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})$";
            return (Regex.IsMatch(mac, pattern)) ? true : false;
        }
        public bool IsMacInRange(string mac)
        {
            if (!IsValidMac(mac))
            {
                string message = string.Format("Incorrect MAC format for {0}", mac);
                throw new ArgumentException(message);
            }
                
            // The range is inclusive on both ends and ordered by string comparison, not numeric
            // value, so addresses should use one separator and letter case to order as expected.
            return ((string.Compare(StartMac, mac) <= 0) && (!(string.Compare(mac, EndMac) > 0))) ? true : false;
        }
    }
}
