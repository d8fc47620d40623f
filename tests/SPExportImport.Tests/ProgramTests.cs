/*
 * Builds a fresh working folder through ProgramRun, writes Export.xml and Import.xml, starts the
 * built program with each command, then checks packages, logs, console output and copied files.
 * xUnit makes a new instance per test, so each test gets its own folder, and Dispose deletes it.
 * Import reads the packages that an earlier export wrote, so tests that import run export first or
 * give no argument.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SPExportImport.Tests
{
    /// <summary>
    /// The program's jobs, each run as a user runs it.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        #region Private Instance Variables

        private ProgramRun run = new ProgramRun();

        #endregion

        #region Constructor
        /// <summary>
        /// Settings that export the library into the default folder and one file into its own
        /// folder, then import both packages into the target's child web /news.
        /// </summary>
        public ProgramTests()
        {
            // An empty ExportFolder puts Documents.cmp in the default folder packages, while
            // Welcome.cmp goes to packages/files; the import settings name the same folders.
            this.run.WriteExport("http://localhost/sites/source",
                ProgramRun.ExportContent("Documents.cmp", "", "/Documents", "List"),
                ProgramRun.ExportContent("Welcome.cmp", "packages/files", "/Documents/Welcome.txt", "File"));
            this.run.WriteImport(ProgramRun.ImportContent("Documents.cmp", ""), ProgramRun.ImportContent("Welcome.cmp", "packages/files"));
        }
        #endregion

        #region Tests
        [Fact]
        public void HelpPrintsUsage()
        {
            this.run.Run("help");

            Assert.Contains("spexportimport.exe export ==> To perform export.", this.run.Output);
            Assert.Contains("Please modify Export.xml and Import.xml", this.run.Output);
        }

        [Fact]
        public void ExportWritesEachPackageAndLogIntoItsFolder()
        {
            this.run.Run("export");

            // Entry names are relative to the exporting web, so the library package keeps the Sub
            // folder and the single-file package still carries the Documents/ prefix.
            Assert.Equal(new[] { "Documents/Sub/Note.txt", "Documents/Welcome.txt" }, this.EntriesOf("packages/Documents.cmp"));
            Assert.Equal(new[] { "Documents/Welcome.txt" }, this.EntriesOf("packages/files/Welcome.cmp"));
            // Each log sits next to its package, named after it with .EXPORT.log appended.
            Assert.True(File.Exists(this.run.PathOf("packages/Documents.cmp.EXPORT.log")));
            Assert.Contains("Exported Documents/Welcome.txt", File.ReadAllText(this.run.PathOf("packages/files/Welcome.cmp.EXPORT.log")));
        }

        [Fact]
        public void ImportCopiesExportedFilesIntoTargetChildWeb()
        {
            this.run.Run("export");
            this.run.Run("import");

            // Trim drops a trailing carriage return, which splitting on '\n' alone would leave.
            Assert.Equal("PERFORMING IMPORT", this.run.Output.Split('\n')[0].Trim());
            this.AssertImported();
            Assert.True(File.Exists(this.run.PathOf("packages/files/Welcome.cmp.IMPORT.log")));
        }

        [Fact]
        public void NoArgumentExportsThenImports()
        {
            this.run.Run("");

            Assert.True(this.run.Output.IndexOf("PERFORMING EXPORT") < this.run.Output.IndexOf("PERFORMING IMPORT"));
            this.AssertImported();
            // An empty Error shows that no job logged a failure to standard error.
            Assert.Equal("", this.run.Error);
        }

        [Fact]
        public void FailedExportIsLoggedCriticalAndImportStillRuns()
        {
            // This first export leaves good packages, so the import after the failing export still
            // has content to copy.
            this.run.Run("export");
            this.run.WriteExport("http://localhost/sites/missing", ProgramRun.ExportContent("Documents.cmp", "", "/Documents", "List"));

            this.run.Run("");

            // Critical is the severity the failure is traced with, and SPExportImport is the trace
            // source name that prefixes the line on standard error.
            Assert.Matches("SPExportImport Critical: 0 : .*http://localhost/sites/missing", this.run.Error);
            Assert.Contains("PERFORMING IMPORT", this.run.Output);
            this.AssertImported();
        }

        [Fact]
        public void ExportSetsIdsForEachObjectType()
        {
            string[] types = { "File", "Folder", "List", "ListItem", "Web", "Site" };
            // Matched to types by index; the empty URL makes the Site object the site URL itself.
            string[] urls = { "/Documents/Welcome.txt", "/Documents/Sub", "/Documents", "/Documents/Sub/Note.txt", "/news", "" };
            this.run.WriteExport("http://localhost/sites/source", types.Select((type, i) => ProgramRun.ExportContent(type + ".cmp", "", urls[i], type)).ToArray());

            this.run.Run("export");

            // Each object is found by its ID, so a wrong one fails that export.
            Assert.Equal("", this.run.Error);
            // Each log begins with the serialized settings, and this regex takes the first Id and
            // ParentId pair; Skip(1) drops group 0, the whole match.
            Guid[][] ids = types.Select(type => Regex.Match(File.ReadAllText(this.run.PathOf("packages/" + type + ".cmp.EXPORT.log")), "<Id>(.*)</Id>\\s*<ParentId>(.*)</ParentId>")
                .Groups.Cast<Group>().Skip(1).Select(group => new Guid(group.Value)).ToArray()).ToArray();
            Guid[] file = ids[0], folder = ids[1], list = ids[2], listItem = ids[3], web = ids[4], site = ids[5];
            // Files, folders and list items take their own ID and their list as parent.
            Assert.Equal(5, new[] { file[0], folder[0], listItem[0], list[0], Guid.Empty }.Distinct().Count());
            Assert.All(new[] { file[1], folder[1], listItem[1] }, parent => Assert.Equal(list[0], parent));
            // A list and a child web both have the exporting web as parent.
            Assert.NotEqual(Guid.Empty, list[1]);
            Assert.Equal(list[1], web[1]);
            Assert.NotEqual(web[1], web[0]);
            // A site has an ID and no parent.
            Assert.NotEqual(Guid.Empty, site[0]);
            Assert.Equal(Guid.Empty, site[1]);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Sorted so the comparison does not depend on entry order inside the zip.
        /// </summary>
        private string[] EntriesOf(string package)
        {
            using (ZipArchive zip = ZipFile.OpenRead(this.run.PathOf(package)))
            {
                return zip.Entries.Select(entry => entry.FullName).OrderBy(name => name).ToArray();
            }
        }

        private void AssertImported()
        {
            // WebUrl /news sends content into the target's child web folder, keeping the
            // Documents/Sub layout.
            Assert.Equal("Hello", File.ReadAllText(this.run.PathOf("localhost/sites/target/news/Documents/Welcome.txt")));
            Assert.Equal("Note", File.ReadAllText(this.run.PathOf("localhost/sites/target/news/Documents/Sub/Note.txt")));
        }

        public void Dispose()
        {
            Directory.Delete(this.run.PathOf(""), true);
        }
        #endregion
    }
}
