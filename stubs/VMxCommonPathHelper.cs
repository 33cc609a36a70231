// Stand-in for the maker's path helper (Siemens.VirtualCommisioning.Utilities.VMxCommonPathHelper):
// the user's local application-data folder, taken from LOCALAPPDATA where that is set.
using System;
using System.IO;

namespace Siemens.VirtualCommisioning.Utilities
{
    public static class VMxCommonPathHelper
    {
        public static string GetLocalUserDataDirPath()
        {
            string path = Environment.GetEnvironmentVariable("LOCALAPPDATA");
            return string.IsNullOrEmpty(path) ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) : path;
        }

        public static string GetLocalUserNcuDirPath()
        {
            return Path.Combine(GetLocalUserDataDirPath(), "ncu");
        }

        /// <summary>
        /// Nothing in the viewlet reads this folder, so the user-data folder itself stands for it.
        /// </summary>
        public static string GetSinumerikOneUserDirPath()
        {
            return GetLocalUserDataDirPath();
        }
    }
}
