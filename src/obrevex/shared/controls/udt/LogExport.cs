/*
 * Turns tab-separated log lines into records of time, IP and event, then writes them as a
 * semicolon-delimited CSV file with a header row. Each LogRecord is built from one line, and its
 * Unix-seconds timestamp becomes a culture-formatted date string. The caller fills Records and
 * sets DirPath before WriteCsv, which saves the file under a name stamped with the current time
 * and reports the path in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CsvHelper;
using CsvHelper.Configuration;
using fentavo.shared.controls;

namespace obrevex.shared.controls.udt
{
    public class LogRecord
    {
        public String Time { get; set; }
        public String Ip { get; set; }
        public String Event { get; set; }

        public LogRecord(String line)
        {
            // Runs of tabs count as one separator, so "123\t\tboot" splits into two fields, not
            // three.
            String[] fields = Regex.Split(line, @"\t+");

            if (fields.Count() == 2)
            {
                Time = GetTime(fields[0]);
                Ip = String.Empty;
                Event = fields[1];
            }
            else if (fields.Count() == 3)
            {
                Time = GetTime(fields[0]);
                Ip = fields[1];
                Event = fields[2];
            }
            else
            {
                // A line with any other field count keeps its raw text in Event, so it still
                // appears in the export.
                Time = Ip = String.Empty;
                Event = "Error at exporting this line : " + line;
            }
        }

        /// <summary>
        /// A non-numeric timestamp makes Double.Parse throw, and that escapes the constructor.
        /// </summary>
        static public String GetTime(String timestamp)
        {
            System.DateTime dtDateTime = new DateTime(1970, 1, 1);

            // The epoch has an unspecified kind, so no time zone shift is applied: "86400" gives
            // 1970-01-02 00:00:00 in the current culture's format.
            dtDateTime = dtDateTime.AddSeconds(Double.Parse(timestamp));

            return dtDateTime.ToString();
        }
    }

    public class LogExport
    {
        public List<LogRecord> Records = new List<LogRecord>();
        public string DirPath;

        public void WriteCsv()
        {
            using (var mem = new System.IO.MemoryStream())
            {
                using (var writer = new StreamWriter(mem))
                {
                    using (var csvWriter = new CsvWriter(writer))
                    {
                        csvWriter.Configuration.Delimiter = ";";
                        csvWriter.Configuration.HasHeaderRecord = true;
                        csvWriter.Configuration.AutoMap<LogRecord>();
                        csvWriter.WriteHeader<LogRecord>();
                        // The header row is ended here; without it the first record would continue
                        // on the header line.
                        csvWriter.NextRecord();
                        csvWriter.WriteRecords(Records);
                        // The writer buffers, so it is flushed before the stream's bytes are read.
                        writer.Flush();

                        var result = Encoding.UTF8.GetString(mem.ToArray());
                        String fileName = "LogUpdateTool" + DateTime.Now.ToString() + ".csv";
                        // Colons, spaces and slashes from the culture date and time format are
                        // removed, because a colon is not allowed in a Windows file name and a slash
                        // would make the name a path into subfolders.
                        fileName = fileName.Replace(":", "").Replace(" ", "").Replace("/", "");
                        System.IO.File.WriteAllText(System.IO.Path.Combine(DirPath, fileName), result);
                        // Resource "77" is formatted with the full file path as {0} and the folder
                        // as {1}.
                        MessageBox.Show(String.Format(updateTableUi.rm.GetString("77"), System.IO.Path.Combine(DirPath, fileName), DirPath), "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
    }
}
