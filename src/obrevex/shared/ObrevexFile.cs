using System;
using System.IO;
using System.Text;

namespace obrevex.shared
{
    public static class ObrevexFile
    {
        /// <summary>
        /// Deletes the file at path. A file that does not exist counts as deleted. Returns false
        /// when the path is empty or the file could not be deleted.
        /// </summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                    return false;

                if (File.Exists(path))
                    File.Delete(path);

                return !File.Exists(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes text to the file at path as UTF-8, replacing what the file held. Returns false
        /// when the path is empty or the file could not be written.
        /// </summary>
        public static bool SaveFileFromString(string path, string text)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                    return false;

                File.WriteAllText(path, text ?? string.Empty, new UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
