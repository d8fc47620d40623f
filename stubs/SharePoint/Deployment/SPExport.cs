// Stand-in for SharePoint's SPExport: zips the content of each export object's folder or file.
using System;
using System.IO;
using System.IO.Compression;

namespace Microsoft.SharePoint.Deployment
{
    /// <summary>
    /// Writes a package of the export objects' content.
    /// </summary>
    public class SPExport : IDisposable
    {
        #region Public Properties
        private SPExportSettings settings;
        public SPExportSettings Settings { get { return this.settings; } set { this.settings = value; } }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Writes the package FileLocation/BaseFileName, each entry named by its path relative to
        /// the exporting web, and logs each exported file. Each object is found by its Id, which
        /// must be the ID of the object at its Url.
        /// </summary>
        public void Run()
        {
            string package = Path.Combine(this.settings.FileLocation, this.settings.BaseFileName);
            if (File.Exists(package))
            {
                if (!this.settings.OverwriteExistingDataFile)
                    throw new IOException("The package " + package + " already exists.");
                File.Delete(package);
            }

            string webPath = SPFarm.LocalPath(this.settings.SiteUrl);
            using (SPDeploymentLog log = new SPDeploymentLog(this.settings))
            using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                foreach (SPExportObject exportObject in this.settings.ExportObjects)
                {
                    string url = SPFarm.Require(exportObject.Url);
                    if (SPFarm.IdOf(url) != exportObject.Id)
                        throw new FileNotFoundException("Nothing with the ID " + exportObject.Id + " exists at " + url + ".", url);

                    string path = SPFarm.LocalPath(url);
                    string[] files = File.Exists(path) ? new string[] { path } : Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                    foreach (string file in files)
                    {
                        string entryName = file.Substring(webPath.Length + 1).Replace('\\', '/');
                        zip.CreateEntryFromFile(file, entryName);
                        log.Write("Exported " + entryName);
                    }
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
