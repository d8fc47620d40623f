namespace SPExportImport.Core.Global.ConfigurationReaders
{
    /// <summary>
    /// Interface for reading configuration values.
    /// </summary>
    public interface IConfigurationReader
    {
        /// <summary>
        /// Determines whether specified key exists in configuration file.
        /// </summary>
        bool KeyExists(string key);

        /// <summary>
        /// Gets the setting value from configuration for specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        string GetValue(string key);
    }
}
