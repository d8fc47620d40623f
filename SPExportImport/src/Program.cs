/*
 * Command-line entry point that runs an export, an import, or both through one controller. The
 * first argument is lowercased and picks the operation, and with no argument export runs before
 * import. Each operation catches any exception and writes its message to the Enterprise Library
 * log at Critical severity, so a failed export does not stop the import that follows.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SPExportImport.Core.Global;

using SPExportImport.Core.Controllers;


namespace SPExportImport
{
    public class Program
    {

        /// <summary>
        /// Resolved once in the constructor and shared by both operations.
        /// </summary>
        private IExportImportController exportImportController;


        static void Main(string[] args)
        {
            // The controller is resolved here, before the arguments are checked, so the help path
            // also resolves it.
            Program pgm = new SPExportImport.Program();
            // A first argument that matches nothing does nothing, and any later arguments are
            // ignored.
            if (args.Length > 0)
            {
                if (args[0].ToLower() == "import")
                {
                    // perform import
                    Console.WriteLine("PERFORMING IMPORT");
                    pgm.PerformImport();

                }
                else if (args[0].ToLower() == "export")
                {
                    // perform export
                    Console.WriteLine("PERFORMING EXPORT");
                    pgm.PerformExport();
                    
                }
                else if (args[0].ToLower().Contains("help"))
                {
                    // show help
                    Console.WriteLine(@"
SPExportImport - Sharepoint Custom Content Deployment Tool

To use:
spexportimport.exe import ==> To perform import.
spexportimport.exe export ==> To perform export.
spexportimport.exe        ==> Will perform export first then import.

Please modify Export.xml and Import.xml file to modify what contents you want to export/import.

Please modify App.config and set the intended options.

Please go to http://project-site.example for more details.

");
                }
            }
            else
            {
                // do both
                // perform export
                Console.WriteLine("PERFORMING EXPORT");
                // Export must come first so the import can consume its output. Because
                // PerformExport swallows errors, import still runs.
                pgm.PerformExport();

                // perform import
                Console.WriteLine("PERFORMING IMPORT");
                pgm.PerformImport();
                

            }
            
            


        }

      


        public Program()
        {
            exportImportController = ObjectFactory.GetObject<IExportImportController>();
        }

        void PerformImport()
        {
            try
            {
                exportImportController.PerformImport();
            }
            catch (Exception ex)
            {
                // Only the message is logged, under the "SPExportImport" category, and the process
                // continues.
                LogEntry entry = new LogEntry();
                entry.Message = ex.Message;
                entry.Severity = TraceEventType.Critical;
                entry.Categories.Add("SPExportImport");
                Logger.Write(entry);
            }
        }

        void PerformExport()
        {
            
            try
            {
                exportImportController.PerformExport();
            }
            catch (Exception ex)
            {
                // Same logging as PerformImport, so export failures look alike in the log.
                LogEntry entry = new LogEntry();
                entry.Message = ex.Message;
                entry.Severity = TraceEventType.Critical;
                entry.Categories.Add("SPExportImport");
                Logger.Write(entry);
            }

        }




    }
}
