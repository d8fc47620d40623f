using System.Configuration;

namespace SPExportImport.Core.Global.ConfigurationReaders
{
    /// <summary>
    /// Reads settings from AppSettings section of App.Config file.
    /// </summary>
    public class AppConfigConfigurationReader : IConfigurationReader
    {
        /// <summary>
        /// Gets the setting value from App.Config file for specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Value</returns>
        public string GetValue(string key)
        {
            // A missing key yields an empty string rather than null, so callers never see null
            // from here.
            if (ConfigurationManager.AppSettings[key] != null)
                return ConfigurationManager.AppSettings[key];
            else
                return string.Empty;
        }

        /// <summary>
        /// Determines whether specified key exists in configuration file.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True, if exists. False, otherwise.</returns>
        public bool KeyExists(string key)
        {
            // An empty value still counts as present; only an absent key returns false.
            if (ConfigurationManager.AppSettings[key] == null)
                return false;

            return true;
        }
    }
}
