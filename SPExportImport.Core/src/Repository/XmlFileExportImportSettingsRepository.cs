/*
 * Builds export and import settings from XML files whose paths come from the configuration keys
 * ExportXmlFilePath and ImportXmlFilePath. Both methods follow the same steps: check the key, read
 * the whole file, parse it without resolving external resources, then copy the site URL and
 * default folder of the root Source element, along with the fields of each Content element beneath
 * it. Every expected child element must be present and parseable; a missing one, or an unparseable
 * boolean or enum name, throws, and no settings are returned.
 */
using System.IO;
using Microsoft.SharePoint.Deployment;
using System;
using SPExportImport.Core.Entities;
using SPExportImport.Core.Global.ConfigurationReaders;
using System.Xml;

namespace SPExportImport.Core.Repository
{
    public class XmlFileExportImportSettingsRepository : IExportImportSettingsRepository
    {
        #region Private Instance Variables

        /// <summary>
        /// Supplies the settings file paths; it is set once in the constructor and only read
        /// afterwards.
        /// </summary>
        private IConfigurationReader configurationReader;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlFileExportImportSettingsRepository"/> class.
        /// </summary>
        /// <param name="configurationReader">The configuration reader.</param>
        public XmlFileExportImportSettingsRepository(IConfigurationReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        #endregion

        #region Instance Methods
        /// <summary>
        /// Gets the import settings.
        /// </summary>
        public ImportSettingsEntity GetImportSettings()
        {
            // Stays null unless the document's root element is named Source, and in that case null
            // is what the caller receives.
            ImportSettingsEntity importSettings = null;

            // The key is checked first because the App.Config reader returns an empty string for a
            // missing key, which StreamReader would reject with a less telling error.
            if (!configurationReader.KeyExists("ImportXmlFilePath"))
                throw new Exception("ImportXmlFilePath key doesn't exist in configuration.");

            // The file is read in full and closed before parsing, so it is not held open while the
            // XML is processed.
            StreamReader streamReader = new StreamReader(configurationReader.GetValue("ImportXmlFilePath"));
            string xmlContent = streamReader.ReadToEnd();
            streamReader.Close();

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xmlContent);
            XmlNode root = xmlDocument.DocumentElement;



            // The absolute path /Source matches only a root element named Source, so this loop
            // runs at most once.
            foreach (XmlNode node in root.SelectNodes("/Source"))
            {
                importSettings = new ImportSettingsEntity();
                // The indexer returns the first child element with that name, or null when there
                // is none, and reading InnerText on null throws NullReferenceException.
                string siteUrl = node["SiteUrl"].InnerText;
                string defaultImportFolder = node["DefaultImportFolder"].InnerText;

                importSettings.DefaultImportFolder = defaultImportFolder;
                importSettings.SiteUrl = siteUrl;

                // Content elements are read in document order, and the controller runs them in
                // that same order.
                foreach (XmlNode contentNode in node.SelectNodes("Contents/Content"))
                {
                    ImportContentEntity importContent = new ImportContentEntity();
                    // Boolean.Parse accepts True or False in any letter case and throws
                    // FormatException for anything else.
                    importContent.CommandLineVerbose = Boolean.Parse(contentNode["CommandLineVerbose"].InnerText);
                    // An empty ImportFolder element yields an empty string, which makes the
                    // controller use DefaultImportFolder.
                    importContent.ImportFolder = contentNode["ImportFolder"].InnerText;
                    // Enum.Parse matches member names case-sensitively, also accepts numbers or
                    // comma-separated names, and throws ArgumentException for an unknown name.
                    importContent.IncludeSecurity = (SPIncludeSecurity)(Enum.Parse(typeof(SPIncludeSecurity), contentNode["IncludeSecurity"].InnerText));
                    importContent.RetainObjectIdentity = Boolean.Parse(contentNode["RetainObjectIdentity"].InnerText);
                    importContent.SuppressAfterEvents = Boolean.Parse(contentNode["SuppressAfterEvents"].InnerText);
                    importContent.UpdateVersions = (SPUpdateVersions)(Enum.Parse(typeof(SPUpdateVersions), contentNode["UpdateVersions"].InnerText));
                    importContent.WebUrl = contentNode["WebUrl"].InnerText;
                    importContent.Filename = contentNode["Filename"].InnerText;
                    importSettings.Contents.Add(importContent);
                }
            }

            return importSettings;
        }

        /// <summary>
        /// Gets the export settings.
        /// </summary>
        public ExportSettingsEntity GetExportSettings()
        {
            // Stays null unless the root element is named Source.
            ExportSettingsEntity exportSettings = null;

            // Checked first for the same reason as the import key: a missing key would otherwise
            // reach StreamReader as an empty path.
            if (!configurationReader.KeyExists("ExportXmlFilePath"))
                throw new Exception("ExportXmlFilePath key doesn't exist in configuration.");

            StreamReader streamReader = new StreamReader(configurationReader.GetValue("ExportXmlFilePath"));
            string xmlContent = streamReader.ReadToEnd();
            streamReader.Close();

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xmlContent);
            XmlNode root = xmlDocument.DocumentElement;



            // Matches only a root element named Source, so this loop runs at most once.
            foreach (XmlNode node in root.SelectNodes("/Source"))
            {
                exportSettings = new ExportSettingsEntity();
                string siteUrl = node["SiteUrl"].InnerText;
                string defaultExportFolder = node["DefaultExportFolder"].InnerText;

                exportSettings.DefaultExportFolder = defaultExportFolder;
                exportSettings.SiteUrl = siteUrl;

                foreach (XmlNode contentNode in node.SelectNodes("Contents/Content"))
                {
                    ExportContentEntity exportContent = new ExportContentEntity();
                    exportContent.CommandLineVerbose = Boolean.Parse(contentNode["CommandLineVerbose"].InnerText);
                    exportContent.ExcludeDependencies = Boolean.Parse(contentNode["ExcludeDependencies"].InnerText);
                    // An empty ExportFolder element makes the controller use DefaultExportFolder.
                    exportContent.ExportFolder = contentNode["ExportFolder"].InnerText;
                    exportContent.ExportMethod = (SPExportMethodType)(Enum.Parse(typeof(SPExportMethodType), contentNode["ExportMethod"].InnerText));
                    // ExportObjectType decides which lookup the controller uses to fill in the
                    // export object's Id and ParentId.
                    exportContent.ExportObjectType = (SPDeploymentObjectType)(Enum.Parse(typeof(SPDeploymentObjectType), contentNode["ExportObjectType"].InnerText));
                    exportContent.Filename = contentNode["Filename"].InnerText;
                    exportContent.IncludeDescendants = (SPIncludeDescendants)(Enum.Parse(typeof(SPIncludeDescendants), contentNode["IncludeDescendants"].InnerText));
                    exportContent.IncludeSecurity = (SPIncludeSecurity)(Enum.Parse(typeof(SPIncludeSecurity), contentNode["IncludeSecurity"].InnerText));
                    exportContent.IncludeVersions = (SPIncludeVersions)(Enum.Parse(typeof(SPIncludeVersions), contentNode["IncludeVersions"].InnerText));
                    // Url is appended to the site web's URL by the controller, so it is given
                    // relative to that web.
                    exportContent.Url = contentNode["Url"].InnerText;
                    exportSettings.Contents.Add(exportContent);
                }
            }

            return exportSettings;
        }
        #endregion
    }
}
