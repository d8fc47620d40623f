namespace SPExportImport.Core.Controllers
{
    /// <summary>
    /// ExportImport business logic
    /// </summary>
    public interface IExportImportController
    {
        /// <summary>
        /// Runs every import item listed in the configured settings file.
        /// </summary>
        void PerformImport();
        /// <summary>
        /// Runs every export item listed in the configured settings file.
        /// </summary>
        void PerformExport();
    }
}
