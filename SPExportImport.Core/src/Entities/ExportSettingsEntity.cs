/*
 * Top-level export settings: the site URL that every entry is exported from, the fallback folder,
 * and the entries, each of which runs as its own export.
 */
using System.Collections.Generic;

namespace SPExportImport.Core.Entities
{
    public class ExportSettingsEntity
    {
        #region Private Instance Variables

        private string siteUrl;
        private string defaultExportFolder;
        private List<ExportContentEntity> contents;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public ExportSettingsEntity()
        {
            // Contents starts as an empty list, so settings with no Content elements produce no
            // export runs.
            contents = new List<ExportContentEntity>();
        }

        #endregion

        #region Public Properties
        public string SiteUrl { get { return siteUrl; } set { siteUrl = value; } }
        public string DefaultExportFolder { get { return defaultExportFolder; } set { defaultExportFolder = value; } }
        public List<ExportContentEntity> Contents { get { return contents; } set { contents = value; } }
        #endregion
    }
}
