// Replacement for the maker's shared library Obremex.CommonLib (not to be had): folder and file
// helpers.
using System.IO;
using System.Text;

namespace Obremex.CommonLib.IO
{
    public static class Path
    {
        public static void createFolder(string folder)
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The root of the drive that holds the path, e.g. "D:\" or "/".
        /// </summary>
        public static string getDriver(string path)
        {
            return System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(path));
        }
    }

    public static class File
    {
        /// <summary>
        /// Appends the text to the file in the named encoding, creating the file if needed.
        /// </summary>
        public static void WriteLine(string file, string text, string encoding)
        {
            System.IO.File.AppendAllText(file, text, Encoding.GetEncoding(encoding));
        }
    }
}
