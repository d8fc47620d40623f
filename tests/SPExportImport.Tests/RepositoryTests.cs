/*
 * Tests that the XML settings repository throws on bad element values and returns null when a file
 * is wrapped in an extra root. Each test writes Export.xml and Import.xml through ProgramRun into
 * the folder that PathOf("") returns. A nested reader points the repository's two path keys at
 * that folder. xUnit makes a new instance for every test, so the constructor and Dispose bracket
 * each one.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using SPExportImport.Core.Global.ConfigurationReaders;
using SPExportImport.Core.Repository;
using Xunit;

namespace SPExportImport.Tests
{
    /// <summary>
    /// The error paths of the XML settings repository.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        #region Private Instance Variables

        private ProgramRun run = new ProgramRun();
        private XmlFileExportImportSettingsRepository repository;

        #endregion

        #region Constructor
        public RepositoryTests()
        {
            this.repository = new XmlFileExportImportSettingsRepository(new FolderConfigurationReader(this.run.PathOf("")));
        }
        #endregion

        #region Tests
        [Theory]
        [InlineData("ExportObjectType", "Lists", typeof(ArgumentException))]
        [InlineData("ExcludeDependencies", "Yes", typeof(FormatException))]
        [InlineData("UpdateVersions", "Replace", typeof(ArgumentException))]
        [InlineData("RetainObjectIdentity", "1", typeof(FormatException))]
        public void UnknownEnumNameOrNonBooleanThrows(string element, string value, Type expected)
        {
            // [^<]* takes the element's whole text up to its closing tag, so only the text is
            // swapped: <ExcludeDependencies>x</ExcludeDependencies> becomes
            // <ExcludeDependencies>Yes</ExcludeDependencies>.
            string pattern = "<" + element + ">[^<]*", replacement = "<" + element + ">" + value;
            this.run.WriteExport("http://localhost/sites/source", Regex.Replace(ProgramRun.ExportContent("a.cmp", "", "/Documents", "List"), pattern, replacement));
            this.run.WriteImport(Regex.Replace(ProgramRun.ImportContent("a.cmp", ""), pattern, replacement));

            // Both getters run in one lambda so the bad value throws whichever file holds it; the
            // first throw ends the lambda.
            Assert.Throws(expected, () => { this.repository.GetExportSettings(); this.repository.GetImportSettings(); });
        }

        [Fact]
        public void SourceThatIsNotTheRootGivesNoSettings()
        {
            this.run.WriteExport("http://localhost/sites/source", ProgramRun.ExportContent("a.cmp", "", "/Documents", "List"));
            this.run.WriteImport(ProgramRun.ImportContent("a.cmp", ""));
            // Wrapping each file's text in another Settings element moves the expected element
            // below the root, and the test expects null rather than an exception.
            foreach (string name in new string[] { "Export.xml", "Import.xml" })
                this.run.Write(name, "<Settings>" + File.ReadAllText(this.run.PathOf(name)) + "</Settings>");

            Assert.Null(this.repository.GetExportSettings());
            Assert.Null(this.repository.GetImportSettings());
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Points ExportXmlFilePath and ImportXmlFilePath at Export.xml and Import.xml in a folder.
        /// </summary>
        private class FolderConfigurationReader : IConfigurationReader
        {
            private string folder;

            public FolderConfigurationReader(string folder)
            {
                this.folder = folder;
            }

            public bool KeyExists(string key)
            {
                // Claiming every key exists means the repository always asks for the path.
                return true;
            }

            public string GetValue(string key)
            {
                // "ExportXmlFilePath" becomes the file Export.xml in the folder.
                return Path.Combine(this.folder, key.Replace("XmlFilePath", ".xml"));
            }
        }

        public void Dispose()
        {
            // The recursive delete removes the files this test wrote.
            Directory.Delete(this.run.PathOf(""), true);
        }
        #endregion
    }
}
