using System.IO;

namespace VALVIVEX.PdWixTest
{
    public static class FileUtilities
    {
        /// <summary>
        /// The path itself when it is a folder, else the folder holding it.
        /// </summary>
        public static string GetDirectoryNameEx(string path)
        {
            return Directory.Exists(path) ? path : Path.GetDirectoryName(path);
        }
    }
}
