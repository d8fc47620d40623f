/*
 * Holds the options for exporting one object. The repository fills one instance per Content
 * element of the export XML, and the controller copies its values into the SharePoint export
 * settings and into the single export object of that run.
 */
using Microsoft.SharePoint.Deployment;

namespace SPExportImport.Core.Entities
{
    public class ExportContentEntity
    {
        #region Public Properties
        private bool commandLineVerbose;
        public bool CommandLineVerbose { get { return commandLineVerbose; } set { commandLineVerbose = value; } }

        private SPExportMethodType exportMethod;
        public SPExportMethodType ExportMethod { get { return exportMethod; } set { exportMethod = value; } }

        /// <summary>
        /// Base name of the package; the log is named after it with .EXPORT.log appended.
        /// </summary>
        private string filename;
        public string Filename { get { return filename; } set { filename = value; } }

        /// <summary>
        /// An empty string makes the controller use the settings' DefaultExportFolder instead.
        /// </summary>
        private string exportFolder;
        public string ExportFolder { get { return exportFolder; } set { exportFolder = value; } }

        private SPIncludeSecurity includeSecurity;
        public SPIncludeSecurity IncludeSecurity { get { return includeSecurity; } set { includeSecurity = value; } }

        private SPIncludeVersions includeVersions;
        public SPIncludeVersions IncludeVersions { get { return includeVersions; } set { includeVersions = value; } }

        private bool excludeDependencies;
        public bool ExcludeDependencies { get { return excludeDependencies; } set { excludeDependencies = value; } }

        /// <summary>
        /// Appended to the opened web's URL to locate the object, so it is relative to that web.
        /// </summary>
        private string url;
        public string Url { get { return url; } set { url = value; } }

        private SPIncludeDescendants includeDescendants;
        public SPIncludeDescendants IncludeDescendants { get { return includeDescendants; } set { includeDescendants = value; } }

        /// <summary>
        /// Selects how the controller looks up the object's Id and ParentId.
        /// </summary>
        private SPDeploymentObjectType exportObjectType;
        public SPDeploymentObjectType ExportObjectType { get { return exportObjectType; } set { exportObjectType = value; } }

        #endregion
    }
}
