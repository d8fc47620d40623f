using SPExportImport.Core.Entities;

namespace SPExportImport.Core.Repository
{
    /// <summary>
    /// Repository object for storing Settings Metadata for Import/Export operations.
    /// </summary>
    public interface IExportImportSettingsRepository
    {
        /// <summary>
        /// Returns null when the source defines no settings.
        /// </summary>
        ImportSettingsEntity GetImportSettings();
        /// <summary>
        /// Returns null when the source defines no settings.
        /// </summary>
        ExportSettingsEntity GetExportSettings();
    }
}
