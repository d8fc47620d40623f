/*
 * Holds the options for importing one package. The repository fills one instance per Content
 * element of the import XML, and the controller copies these values into the SharePoint import
 * settings for that entry's run.
 */
using Microsoft.SharePoint.Deployment;

namespace SPExportImport.Core.Entities
{
    public class ImportContentEntity
    {
        #region Public Properties
        /// <summary>
        /// Base name of the package to import; it also names the .IMPORT.log file.
        /// </summary>
        private string filename;
        public string Filename { get { return filename; } set { filename = value; } }

        private bool commandLineVerbose;
        public bool CommandLineVerbose { get { return commandLineVerbose; } set { commandLineVerbose = value; } }

        /// <summary>
        /// An empty string makes the controller fall back to DefaultImportFolder.
        /// </summary>
        private string importFolder;
        public string ImportFolder { get { return importFolder; } set { importFolder = value; } }

        private bool ignoreWebParts;
        public bool IgnoreWebParts { get { return ignoreWebParts; } set { ignoreWebParts = value; } }

        private SPIncludeSecurity includeSecurity;
        public SPIncludeSecurity IncludeSecurity { get { return includeSecurity; } set { includeSecurity = value; } }

        private bool retainObjectIdentity;
        public bool RetainObjectIdentity { get { return retainObjectIdentity; } set { retainObjectIdentity = value; } }

        private bool suppressAfterEvents;
        public bool SuppressAfterEvents { get { return suppressAfterEvents; } set { suppressAfterEvents = value; } }

        private SPUpdateVersions updateVersions;
        public SPUpdateVersions UpdateVersions { get { return updateVersions; } set { updateVersions = value; } }

        /// <summary>
        /// Names a child web of the site's web; it selects that web and is also appended to the web
        /// URL to form the import's SiteUrl.
        /// </summary>
        private string webUrl;
        public string WebUrl { get { return webUrl; } set { webUrl = value; } }
        #endregion
    }
}
