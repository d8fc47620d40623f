/*
 * Top-level import settings: the site URL that every entry imports into, the fallback folder, and
 * the entries, each of which runs as its own import.
 */
using System.Collections.Generic;

namespace SPExportImport.Core.Entities
{
    public class ImportSettingsEntity
    {
        #region Private Instance Variables

        private string siteUrl;
        private string defaultImportFolder;
        private List<ImportContentEntity> contents;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public ImportSettingsEntity()
        {
            // Contents starts as an empty list, so settings with no Content elements produce no
            // import runs.
            contents = new List<ImportContentEntity>();
        }

        #endregion

        #region Public Properties
        public string SiteUrl { get { return siteUrl; } set { siteUrl = value; } }
        public string DefaultImportFolder { get { return defaultImportFolder; } set { defaultImportFolder = value; } }
        public List<ImportContentEntity> Contents { get { return contents; } set { contents = value; } }
        #endregion
    }
}
