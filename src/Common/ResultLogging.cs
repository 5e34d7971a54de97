/*
 * Collects messages in the shared SynResult.Result string, each followed by a blank line, and
 * clears or returns it.
 */
using System;

namespace  OutlookAddIn3.Common
{
   public static class ResultLogging
   {
        public static void Log(string Message)
        {
            SynResult.Result = SynResult.Result + Message + System.Environment.NewLine + System.Environment.NewLine;
        }

        public static void CleanLog()
        {
            SynResult.Result = "";
        }

        /// <summary>
        /// Returns the accumulated text; the argument is ignored.
        /// </summary>
        public static string LogFiledetails(string errorMessage)
        {
            return SynResult.Result;
        }

   }
}
