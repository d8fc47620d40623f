// Stand-in for SharePoint's SPImport: extracts a package into the target web's folder.
using System;
using System.IO;
using System.IO.Compression;

namespace Microsoft.SharePoint.Deployment
{
    /// <summary>
    /// Imports a package's content into a web.
    /// </summary>
    public class SPImport : IDisposable
    {
        #region Public Properties
        private SPImportSettings settings;
        public SPImportSettings Settings { get { return this.settings; } set { this.settings = value; } }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Extracts every entry of the package FileLocation/BaseFileName into the folder of
        /// WebUrl, overwriting, and logs each imported file.
        /// </summary>
        public void Run()
        {
            string package = Path.Combine(this.settings.FileLocation, this.settings.BaseFileName);
            string webPath = SPFarm.LocalPath(SPFarm.Require(this.settings.WebUrl));
            using (SPDeploymentLog log = new SPDeploymentLog(this.settings))
            using (ZipArchive zip = ZipFile.OpenRead(package))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(webPath, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                    log.Write("Imported " + entry.FullName);
                }
            }
        }

        /// <summary>
        /// Nothing to release in the stand-in.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
