/*
 * Parses one tab-separated log line into time, IP and event fields for CSV export, turning a
 * timestamp in Unix seconds into readable text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace obrevex.controls
{
    public class LogRecord
    {
        public string Time { get; set; }

        public string Ip { get; set; }

        public string Event { get; set; }

        public LogRecord(string line)
        {
            // Runs of tabs count as one separator. Two fields mean time and event with no IP,
            // three add the IP; any other count keeps the whole line in Event as an error note.
            var fields = Regex.Split(line, @"\t+");
            if (fields.Count() == 2)
            {
                Time = GetTime(fields[0]);
                Ip = string.Empty;
                Event = fields[1]; 
            }
            else if (fields.Count() == 3)
            {
                Time = GetTime(fields[0]);
                Ip = fields[1];
                Event = fields[2];
            }
            else {
                Time = Ip = string.Empty;
                Event = "Error at exporting this line : " + line;
            }
        }

        public static string GetTime(string timestamp)
        {
            // Seconds are counted from the start of 1970, so "90" gives 00:01:30 on that first
            // day; parsing uses the current culture and a non-number throws FormatException.
            DateTime dtDateTime = new DateTime(1970, 1, 1).AddSeconds(Double.Parse(timestamp));
            return dtDateTime.ToString(); 
        }
        
    }
}
