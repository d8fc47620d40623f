// Stand-in for the Enterprise Library logging block's LogEntry: only the members the program uses.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One message to log, with its severity and the categories it is written under.
    /// </summary>
    public class LogEntry
    {
        #region Private Instance Variables

        private string message;
        private TraceEventType severity;
        private ICollection<string> categories = new List<string>();

        #endregion

        #region Public Properties
        public string Message { get { return this.message; } set { this.message = value; } }
        public TraceEventType Severity { get { return this.severity; } set { this.severity = value; } }
        public ICollection<string> Categories { get { return this.categories; } }
        #endregion
    }
}
