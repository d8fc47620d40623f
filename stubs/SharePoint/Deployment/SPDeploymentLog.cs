// Stand-in part of SharePoint's content deployment: the log an export or import appends to.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Microsoft.SharePoint.Deployment
{
    /// <summary>
    /// Appends the serialized settings, then one line per file, to the settings' log file.
    /// </summary>
    internal class SPDeploymentLog : IDisposable
    {
        #region Private Instance Variables

        private StreamWriter writer;
        private bool commandLineVerbose;

        #endregion

        #region Constructor
        internal SPDeploymentLog(SPDeploymentSettings settings)
        {
            this.writer = new StreamWriter(settings.LogFilePath, true);
            this.commandLineVerbose = settings.CommandLineVerbose;
            new XmlSerializer(settings.GetType()).Serialize(this.writer, settings);
            this.writer.WriteLine();
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Logs the line, and writes it to the console too when the settings are verbose.
        /// </summary>
        internal void Write(string line)
        {
            this.writer.WriteLine(line);
            if (this.commandLineVerbose)
                Console.WriteLine(line);
        }

        public void Dispose()
        {
            this.writer.Dispose();
        }
        #endregion
    }
}
