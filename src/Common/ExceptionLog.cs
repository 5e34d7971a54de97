using System;
using System.IO;

namespace OutlookAddIn3.Common
{
    /// <summary>
    /// Appends messages to ErrorLog.txt in the add-in's data folder, beside its Databases folder.
    /// </summary>
    public class ExceptionLog
    {
        public static void LogException(string message)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeldatroCRM");
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "ErrorLog.txt"), DateTime.Now + " " + message + Environment.NewLine);
            }
            catch
            {
                // Logging never stops the caller.
            }
        }
    }

    /// <summary>
    /// The same log under the name the deal, product and task code use.
    /// </summary>
    public class ExceptionLogging
    {
        public static void LogException(string message)
        {
            ExceptionLog.LogException(message);
        }
    }
}
