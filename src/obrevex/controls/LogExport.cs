/*
 * Writes the collected log records to a CSV file in DirPath, named after the current time, and
 * reports the full path in a message box.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CsvHelper;

namespace obrevex.controls
{
    public class LogExport
    {
        public List<LogRecord> Records = new List<LogRecord>();
        public string DirPath;

        public void WriteCsv()
        {
            // The CSV is built in memory, flushed, then decoded as UTF-8, matching the
            // StreamWriter's default encoding, before being written to disk in one step.
            using (var stream = new MemoryStream())
            using (var writer = new StreamWriter(stream))
            using (var csv = new CsvWriter(writer,CultureInfo.CurrentCulture, false))
            {
                csv.WriteHeader<LogRecord>();
                csv.NextRecord();
                csv.WriteRecords(Records);
                writer.Flush();
                var result = Encoding.UTF8.GetString(stream.ToArray());

                string fileName = "LogUpdateTool" + DateTime.Now.ToString() + ".csv";
                // Strips colons, spaces and slashes that the culture's date text may contain, so
                // the timestamp can form a single file name.
                fileName = fileName.Replace(":", "").Replace(" ", "").Replace("/", "");
                File.WriteAllText(Path.Combine(DirPath, fileName), result);
                MessageBox.Show(string.Format(updateTableUi.rm.GetString("77"), Path.Combine(DirPath, fileName), DirPath), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

}
