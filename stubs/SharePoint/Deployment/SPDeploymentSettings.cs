// Stand-in for SharePoint's content deployment settings. Only the package, log and URL settings
// have behaviour; the rest are stored and written to the log.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Deployment
{
    /// <summary>
    /// Settings shared by export and import.
    /// </summary>
    public class SPDeploymentSettings
    {
        #region Public Properties
        private string baseFileName;
        /// <summary>
        /// The package's file name in FileLocation.
        /// </summary>
        public string BaseFileName { get { return this.baseFileName; } set { this.baseFileName = value; } }

        private bool commandLineVerbose;
        /// <summary>
        /// Also writes each logged file to the console.
        /// </summary>
        public bool CommandLineVerbose { get { return this.commandLineVerbose; } set { this.commandLineVerbose = value; } }

        private bool fileCompression;
        public bool FileCompression { get { return this.fileCompression; } set { this.fileCompression = value; } }

        private string fileLocation;
        public string FileLocation { get { return this.fileLocation; } set { this.fileLocation = value; } }

        private bool haltOnNonfatalError;
        public bool HaltOnNonfatalError { get { return this.haltOnNonfatalError; } set { this.haltOnNonfatalError = value; } }

        private bool haltOnWarning;
        public bool HaltOnWarning { get { return this.haltOnWarning; } set { this.haltOnWarning = value; } }

        private SPIncludeSecurity includeSecurity;
        public SPIncludeSecurity IncludeSecurity { get { return this.includeSecurity; } set { this.includeSecurity = value; } }

        private string logFilePath;
        public string LogFilePath { get { return this.logFilePath; } set { this.logFilePath = value; } }

        private string siteUrl;
        public string SiteUrl { get { return this.siteUrl; } set { this.siteUrl = value; } }
        #endregion
    }

    /// <summary>
    /// Settings of an export.
    /// </summary>
    public class SPExportSettings : SPDeploymentSettings
    {
        #region Public Properties
        private bool excludeDependencies;
        public bool ExcludeDependencies { get { return this.excludeDependencies; } set { this.excludeDependencies = value; } }

        private SPExportMethodType exportMethod;
        public SPExportMethodType ExportMethod { get { return this.exportMethod; } set { this.exportMethod = value; } }

        private SPIncludeVersions includeVersions;
        public SPIncludeVersions IncludeVersions { get { return this.includeVersions; } set { this.includeVersions = value; } }

        private bool overwriteExistingDataFile;
        /// <summary>
        /// Without it, an existing package is refused.
        /// </summary>
        public bool OverwriteExistingDataFile { get { return this.overwriteExistingDataFile; } set { this.overwriteExistingDataFile = value; } }

        private List<SPExportObject> exportObjects = new List<SPExportObject>();
        public List<SPExportObject> ExportObjects { get { return this.exportObjects; } }
        #endregion
    }

    /// <summary>
    /// Settings of an import.
    /// </summary>
    public class SPImportSettings : SPDeploymentSettings
    {
        #region Public Properties
        private bool ignoreWebParts;
        public bool IgnoreWebParts { get { return this.ignoreWebParts; } set { this.ignoreWebParts = value; } }

        private bool retainObjectIdentity;
        public bool RetainObjectIdentity { get { return this.retainObjectIdentity; } set { this.retainObjectIdentity = value; } }

        private bool suppressAfterEvents;
        public bool SuppressAfterEvents { get { return this.suppressAfterEvents; } set { this.suppressAfterEvents = value; } }

        private SPUpdateVersions updateVersions;
        public SPUpdateVersions UpdateVersions { get { return this.updateVersions; } set { this.updateVersions = value; } }

        private Guid webId;
        public Guid WebId { get { return this.webId; } set { this.webId = value; } }

        private string webUrl;
        /// <summary>
        /// The web whose folder receives the package's content.
        /// </summary>
        public string WebUrl { get { return this.webUrl; } set { this.webUrl = value; } }
        #endregion
    }
}
