using Siemens.VirtualCommisioning.Utilities;
using System.IO;
using System.Reflection;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Builds the per-user paths for the panel data file; shared folders come from
    /// VMxCommonPathHelper.
    /// </summary>
    public static class VMxIOMCPPathHelper
    {
        #region Helper functions

        private const string _strNcuFolder = "ncu";

        private const string _strDataFolder = "data";


        private const string _strSinumerikOneFolder = "SINUMERIK ONE";

        public static string GetLocalUserMCPViewletDataFilePath()
        {
            // The file name is fixed, so each executable keeps exactly one saved panel setup.
            return Path.Combine(GetLocalUserMCPViewletDataDirPath(), VMxIOMCPDefinitions.McpXMLDataFileName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>data for current executable</returns>
        public static string GetLocalUserMCPViewletDataDirPath()
        {
            // The subfolder is named after the host program, so different hosts keep separate data.
            return Path.Combine(GetLocalUserDataDirPath(), GetExecutableName());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>current user folder path</returns>
        public static string GetLocalUserDataDirPath()
        {
            return VMxCommonPathHelper.GetLocalUserDataDirPath();
        }

        public static string GetLocalUserNcuDirPath()
        {
            return VMxCommonPathHelper.GetLocalUserNcuDirPath();
        }

        public static string GetSinumerikOneUserDirPath()
        {
            return VMxCommonPathHelper.GetSinumerikOneUserDirPath();
        }

        private static string GetExecutableName()
        {
            // The entry program names the folder; a host without a managed entry assembly falls
            // back to the assembly that holds this code.
            return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
        }
        #endregion
    }
}
