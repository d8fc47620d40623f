/*
 * Runs SharePoint content deployment jobs built from settings supplied by the injected repository,
 * where each Content entry becomes one separate SPImport or SPExport run against the configured
 * site. For every entry a new SPSite and SPWeb are opened and disposed, the working folder falls
 * back to the default folder when the entry's own folder is empty, and an empty log file is
 * created beside the package. The entry's options are then copied into the deployment settings.
 * Export also resolves the GUIDs of the single object it exports according to its object type. The
 * two operations share only the repository and can be called in any order.
 */
using SPExportImport.Core.Entities;
using Microsoft.SharePoint.Deployment;
using Microsoft.SharePoint;
using System.IO;
using SPExportImport.Core.Repository;

namespace SPExportImport.Core.Controllers
{
    /// <summary>
    /// Export/Import business logic
    /// </summary>
    public class DefaultExportImportController : IExportImportController
    {
        #region Private Instance Variables

        /// <summary>
        /// Both operations ask this repository for fresh settings on every call, so nothing read
        /// from it is kept between runs.
        /// </summary>
        private IExportImportSettingsRepository exportImportRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultExportImportController"/> class.
        /// </summary>
        /// <param name="exportImportRepository">The export import repository.</param>
        public DefaultExportImportController(IExportImportSettingsRepository exportImportRepository)
        {
            this.exportImportRepository = exportImportRepository;
        }

        #endregion

        #region Instance Methods
        /// <summary>
        /// Performs the import operations.
        /// </summary>
        public void PerformImport()
        {
            // Entries are processed in list order with one import each, and an exception from any
            // entry propagates and stops the entries after it.
            ImportSettingsEntity importSettings = this.exportImportRepository.GetImportSettings();

            foreach (ImportContentEntity content in importSettings.Contents)
            {
                // A new site and web are opened for every entry and are disposed by these using
                // blocks when that entry finishes.
                using (SPSite site = new SPSite(importSettings.SiteUrl))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        // Looks up the target among the child webs of the opened web by the
                        // entry's WebUrl; this web supplies the WebId and WebUrl of the import.
                        using (SPWeb subWeb = web.Webs[content.WebUrl])
                        {
                            // An empty ImportFolder falls back to DefaultImportFolder, so with
                            // DefaultImportFolder C:\Packages such an entry reads its package and
                            // writes its log there.
                            string importFolder = content.ImportFolder != string.Empty ? content.ImportFolder : importSettings.DefaultImportFolder;
                            // The folder and file name are joined with one backslash: folder
                            // C:\Packages and Filename News give C:\Packages\News.IMPORT.log.
                            string logFilePath = importFolder + "\\" + content.Filename + ".IMPORT.log";
                            // Opening and closing a writer creates the log file, or empties an
                            // existing one, before the import writes to it.
                            StreamWriter logFileWriter = new StreamWriter(logFilePath);
                            logFileWriter.Close();

                            SPImportSettings settings = new SPImportSettings();
                            settings.BaseFileName = content.Filename;
                            settings.CommandLineVerbose = content.CommandLineVerbose;
                            // Compression is always on, so the package is handled as a single
                            // compressed file named by BaseFileName inside FileLocation.
                            settings.FileCompression = true;
                            settings.FileLocation = importFolder;
                            // Both halt flags are off, so warnings and nonfatal errors do not stop
                            // the import.
                            settings.HaltOnNonfatalError = false;
                            settings.HaltOnWarning = false;
                            settings.IgnoreWebParts = content.IgnoreWebParts;
                            settings.IncludeSecurity = content.IncludeSecurity;
                            settings.LogFilePath = logFilePath;
                            settings.RetainObjectIdentity = content.RetainObjectIdentity;
                            // WebUrl is appended to the opened web's URL with no separator
                            // inserted, so it must carry its own leading slash for the result to
                            // form a valid URL.
                            settings.SiteUrl = web.Url + content.WebUrl;
                            settings.SuppressAfterEvents = content.SuppressAfterEvents;
                            settings.UpdateVersions = content.UpdateVersions;
                            settings.WebId = subWeb.ID;
                            settings.WebUrl = subWeb.Url;

                            // The import object is disposed as soon as Run returns, before the
                            // next entry begins.
                            using (SPImport import = new SPImport())
                            {
                                import.Settings = settings;
                                import.Run();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the export.
        /// </summary>
        public void PerformExport()
        {
            // As with import, each entry becomes a separate export run, and an exception from one
            // entry stops the rest.
            ExportSettingsEntity exportSettings = this.exportImportRepository.GetExportSettings();

            foreach (ExportContentEntity content in exportSettings.Contents)
            {
                using (SPSite site = new SPSite(exportSettings.SiteUrl))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        // Same fallback as import: an empty ExportFolder sends the package and the
                        // log to DefaultExportFolder.
                        string exportFolder = content.ExportFolder != string.Empty ? content.ExportFolder : exportSettings.DefaultExportFolder;
                        // For folder D:\Exports and Filename Docs the log path is
                        // D:\Exports\Docs.EXPORT.log.
                        string logFilePath = exportFolder + "\\" + content.Filename + ".EXPORT.log";
                        // Creates the log file, or empties an existing one, before the export
                        // starts.
                        StreamWriter logFileWriter = new StreamWriter(logFilePath);
                        logFileWriter.Close();

                        SPExportSettings settings = new SPExportSettings();
                        settings.BaseFileName = content.Filename;
                        settings.CommandLineVerbose = content.CommandLineVerbose;
                        settings.ExcludeDependencies = content.ExcludeDependencies;
                        settings.ExportMethod = content.ExportMethod;
                        // Compression is on, and OverwriteExistingDataFile is set below, so
                        // rerunning with the same Filename replaces the earlier package rather
                        // than failing.
                        settings.FileCompression = true;
                        settings.FileLocation = exportFolder;
                        // Warnings and nonfatal errors do not stop the export.
                        settings.HaltOnNonfatalError = false;
                        settings.HaltOnWarning = false;
                        settings.IncludeSecurity = content.IncludeSecurity;
                        settings.IncludeVersions = content.IncludeVersions;
                        settings.LogFilePath = logFilePath;
                        settings.OverwriteExistingDataFile = true;
                        // The export runs against the opened web, while the object to export is
                        // located relative to it through content.Url.
                        settings.SiteUrl = web.Url;
                        // One export object is built per entry; its Url and Type always come from
                        // the entry, while the switch below fills in Id and ParentId.
                        SPExportObject exportObject = new SPExportObject();
                        exportObject.IncludeDescendants = content.IncludeDescendants;
                        exportObject.Type = content.ExportObjectType;
                        exportObject.Url = web.Url + content.Url;

                        // Each case resolves the object through the opened web and copies its
                        // GUIDs; a type without a case here leaves Id and ParentId unset, so only
                        // Url and Type describe it.
                        switch (content.ExportObjectType)
                        {
                            case SPDeploymentObjectType.File:
                                SPFile file = web.GetFile(content.Url);
                                // For files, folders and list items, the object's UniqueId is
                                // the ID, and ParentId is the ID of the list that holds it.
                                exportObject.Id = file.UniqueId;
                                exportObject.ParentId = file.ParentFolder.ParentListId;
                                break;
                            case SPDeploymentObjectType.Folder:
                                SPFolder folder = web.GetFolder(content.Url);
                                exportObject.Id = folder.UniqueId;
                                exportObject.ParentId = folder.ParentListId;
                                break;
                            case SPDeploymentObjectType.List:
                                // A list's parent is the web that holds it, so ParentId is the
                                // opened web's ID.
                                SPList list = web.GetList(content.Url);
                                exportObject.Id = list.ID;
                                exportObject.ParentId = web.ID;
                                break;
                            case SPDeploymentObjectType.ListItem:
                                // A list item's parent is the list that contains it.
                                SPListItem listItem = web.GetListItem(content.Url);
                                exportObject.Id = listItem.UniqueId;
                                exportObject.ParentId = listItem.ParentList.ID;
                                break;
                            case SPDeploymentObjectType.Site:
                                // Only Id is set for a site, taken from a site collection opened
                                // at the combined URL and disposed straight after.
                                using (SPSite exportSite = new SPSite(web.Url + content.Url))
                                {
                                    exportObject.Id = exportSite.ID;
                                }
                                break;
                            case SPDeploymentObjectType.Web:
                                // The web is opened from a new site at the combined URL, and its
                                // ID becomes Id.
                                using (SPSite exportSite = new SPSite(web.Url + content.Url))
                                {
                                    using (SPWeb exportWeb = exportSite.OpenWeb())
                                    {
                                        exportObject.Id = exportWeb.ID;

                                        // A root web has no parent web, so ParentId is set only
                                        // when ParentWeb is non-null; the parent is disposed once
                                        // its ID has been read.
                                        SPWeb parentWeb = exportWeb.ParentWeb;
                                        if (parentWeb != null)
                                        {
                                            exportObject.ParentId = parentWeb.ID;
                                            parentWeb.Dispose();
                                        }
                                    }
                                }
                                break;
                        }

                        // Only this one object is added, so each package holds that object plus
                        // whatever IncludeDescendants brings in beneath it.
                        settings.ExportObjects.Add(exportObject);

                        // Each entry produces its own package and log from its own export run.
                        using (SPExport export = new SPExport())
                        {
                            export.Settings = settings;
                            export.Run();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
