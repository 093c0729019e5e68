using System;

namespace Branevik.Lib.Install
{
    public static class Helper
    {
        /// <summary>
        /// The Windows folder, or an empty string where there is none.
        /// </summary>
        public static string GetWinDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        }

        public static string RemoveTrailingSlash(string path)
        {
            return path.TrimEnd('\\', '/');
        }
    }
}
