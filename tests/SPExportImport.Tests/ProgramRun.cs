using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace SPExportImport.Tests
{
    /// <summary>
    /// A working folder holding stand-in site folders and its own settings files, in which the
    /// built program is started under Mono as a user would start it.
    /// </summary>
    public class ProgramRun
    {
        #region Private Instance Variables

        private string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string output;
        private string error;

        #endregion

        #region Constructor
        /// <summary>
        /// Makes a source site with a document library holding two files and a child web, a
        /// target site with the child web /news, and the package folders.
        /// </summary>
        public ProgramRun()
        {
            foreach (string path in new string[] { "localhost/sites/source/Documents/Sub", "localhost/sites/source/news", "localhost/sites/target/news", "packages/files" })
                Directory.CreateDirectory(this.PathOf(path));
            this.Write("localhost/sites/source/Documents/Welcome.txt", "Hello");
            this.Write("localhost/sites/source/Documents/Sub/Note.txt", "Note");
        }
        #endregion

        #region Public Properties
        public string Output { get { return this.output; } }
        public string Error { get { return this.error; } }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Gets the full path of a path relative to the working folder.
        /// </summary>
        public string PathOf(string path)
        {
            return Path.Combine(this.folder, path);
        }

        public void Write(string path, string content)
        {
            File.WriteAllText(this.PathOf(path), content);
        }

        /// <summary>
        /// Writes Export.xml from the site URL and Content elements.
        /// </summary>
        public void WriteExport(string siteUrl, params string[] contents)
        {
            this.Write("Export.xml", "<Source><SiteUrl>" + siteUrl + "</SiteUrl><DefaultExportFolder>packages</DefaultExportFolder><Contents>" + string.Concat(contents) + "</Contents></Source>");
        }

        /// <summary>
        /// Writes Import.xml for the target site from Content elements.
        /// </summary>
        public void WriteImport(params string[] contents)
        {
            this.Write("Import.xml", "<Source><SiteUrl>http://localhost/sites/target</SiteUrl><DefaultImportFolder>packages</DefaultImportFolder><Contents>" + string.Concat(contents) + "</Contents></Source>");
        }

        /// <summary>
        /// Starts SPExportImport.exe with the arguments and waits for it to exit normally.
        /// </summary>
        public void Run(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SPExportImport.exe") + "\" " + arguments);
            start.WorkingDirectory = this.folder;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                Task<string> error = process.StandardError.ReadToEndAsync();
                this.output = process.StandardOutput.ReadToEnd();
                this.error = error.Result;
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception("Exit code " + process.ExitCode + ": " + this.error);
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// An export Content element.
        /// </summary>
        public static string ExportContent(string filename, string folder, string url, string type)
        {
            return "<Content><Filename>" + filename + "</Filename><ExportFolder>" + folder + "</ExportFolder><Url>" + url + "</Url><ExportObjectType>" + type
                + "</ExportObjectType><IncludeDescendants>All</IncludeDescendants><ExportMethod>ExportAll</ExportMethod><IncludeSecurity>None</IncludeSecurity>"
                + "<IncludeVersions>LastMajor</IncludeVersions><ExcludeDependencies>False</ExcludeDependencies><CommandLineVerbose>True</CommandLineVerbose></Content>";
        }

        /// <summary>
        /// An import Content element into the child web /news.
        /// </summary>
        public static string ImportContent(string filename, string folder)
        {
            return "<Content><Filename>" + filename + "</Filename><ImportFolder>" + folder + "</ImportFolder><WebUrl>/news</WebUrl><IncludeSecurity>None</IncludeSecurity>"
                + "<UpdateVersions>Overwrite</UpdateVersions><RetainObjectIdentity>False</RetainObjectIdentity><SuppressAfterEvents>False</SuppressAfterEvents>"
                + "<CommandLineVerbose>True</CommandLineVerbose></Content>";
        }
        #endregion
    }
}
