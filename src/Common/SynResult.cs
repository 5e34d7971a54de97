/*
 * Static holder for the latest sync outcome: a message and a success flag.
 */
using OutlookAddIn3.Classes;
using System.ServiceModel;
using OutlookAddIn3.ServiceReference1;
using System.Data.SqlServerCe;
namespace OutlookAddIn3.Common
{
    public static class SynResult
    {
        public static string  Result;
        public static bool SynSucess;
        
    }
}
