// Stand-in for the Enterprise Library logging block's Logger: hands each entry to the
// System.Diagnostics trace source named after each of its categories, so the program's
// configuration decides where entries go.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Writes the entry to the trace source of each of its categories.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public static void Write(LogEntry entry)
        {
            foreach (string category in entry.Categories)
            {
                new TraceSource(category).TraceEvent(entry.Severity, 0, entry.Message);
            }
        }
    }
}
