using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace obrevex.controls
{
    /// <summary>
    /// This data class holds firmware-update-relevant data objects for a single row in the grid table which is updated using the background worker.
    /// </summary>
    public class SingleUpdateWorkerData
    {
        /// <summary>
        /// The grid row being worked on.
        /// </summary>
        public DataGridViewRow viewRow { get; set; }

        /// <summary>
        /// The control file (JSON) associated with the version info attached to grid row.
        /// </summary>
        public String CtrlFile { get; set; }

    }

    /// <summary>
    /// This data class holds firmware-update-relevant data objects for the entire grid table which is 
    /// updated using the background worker.
    /// </summary>
    public class UpdateWorkerData
    {
        /// <summary>
        /// Index of the currently worked on table row
        /// </summary>
        public int TableIndex { get; set; }
        /// <summary>
        /// The background worker object that owns this data object
        /// </summary>
        public BackgroundWorker bgrWorker { get; set; }
    }

    /// <summary>
    /// Maps one update element of the manifest; every field is read from an XML attribute.
    /// </summary>
    [XmlRoot(ElementName = "update")]
    public class Update
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlAttribute(AttributeName = "action")]
        public string Action { get; set; }
        [XmlAttribute(AttributeName = "source")]
        public string Source { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "target")]
        public string Target { get; set; }

        /// <summary>
        /// Returns the cummulative file size of an update as pointed to by the absolute extract folder path.
        /// </summary>
        /// <param name="path">The absolute path of the folder which contains this update.</param>
        /// <returns>The cummulative file size of this update.</returns>
        public long GetSize(String path)
        {
            long size = 0;
            // Type is matched case-insensitively, so "Folder" and "FILE" also count; any other
            // value, including an empty one, adds nothing and the size stays 0. A null Type throws
            // here.
            if (Type.ToLower() == "folder")
            {
                DirectoryInfo folder = new DirectoryInfo(path);
                size = GetDirectorySize(folder);
            }
            else if (Type.ToLower() == "file")
            {
                // Gives the length of a single file in bytes, the same value as GetFileSize.
                size = new FileInfo(path).Length;
            }
            return size;
        }

        /// <summary>
        /// Determinds the total size of all files in and below a directory by recursion.
        /// </summary>
        /// <param name="dir">The directory as DirectoryInfo object.</param>
        /// <returns>The size of a directory in bytes.</returns>
        public static long GetDirectorySize(DirectoryInfo dir)
        {
            // Sums only the files directly in this folder; subfolders are added by the recursive
            // call below, so a tree with 10 bytes at the top and 5 bytes in one subfolder returns
            // 15.
            long size = dir.EnumerateFiles().Sum(file => file.Length);
            foreach (DirectoryInfo d in dir.EnumerateDirectories())
                size += GetDirectorySize(d);
            return size;
        }

        /// <summary>
        /// Returns the file size of the file denoted by path.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <returns>The size of the given file.</returns>
        public static long GetFileSize(String path)
        {
            return new FileInfo(path).Length;
        }
    }

    /// <summary>
    /// Root of the manifest; the fw element carries version and target, with one update child per
    /// item.
    /// </summary>
    [XmlRoot(ElementName = "fw")]
    public class UpdateXML
    {
        [XmlElement(ElementName = "update")]
        public List<Update> Update { get; set; }
        [XmlAttribute(AttributeName = "major")]
        public string Major { get; set; }
        [XmlAttribute(AttributeName = "minor")]
        public string Minor { get; set; }
        [XmlAttribute(AttributeName = "target")]
        public string Target { get; set; }

        public long ComputeSize(String extractFolder)
        {
            long totalSize = 0;
            // A manifest with no update elements may leave this list null, which throws here
            // rather than returning 0.
            foreach (var upd in Update)
            {
                // Source is taken relative to the extract folder; if Source is an absolute path,
                // Path.Combine returns Source alone and the extract folder is ignored.
                string path = Path.Combine(extractFolder, upd.Source);
                
                // A missing file or folder throws instead of being counted as 0, so one bad entry
                // aborts the whole total.
                totalSize += upd.GetSize(path);
            }
            return totalSize;
        }
    }
}
