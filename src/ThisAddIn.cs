/*
 * Keeps the Outlook Application handed over by the host and publishes the instance through
 * Globals.ThisAddIn; at startup it prepares local state, then signs the current Outlook user in to
 * the CRM service and stores the returned credential in Credentials.LoggedCredential.
 */
using System;
using OutlookAddIn3.Classes;
using OutlookAddIn3.Common;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAddIn3
{
    /// <summary>
    /// The add-in as Outlook loads it: the host hands over its Application, then runs Startup.
    /// </summary>
    public partial class ThisAddIn
    {
        public ThisAddIn(Outlook.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public Outlook.Application Application { get; private set; }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            ConnectionManager.VerifyDatabaseExists();
            OutlookManager.CreateNewCategoriesIfNotExist();
            // Only the sign-in is guarded: an exception from the two calls above leaves Startup,
            // while a failed Login is logged and LoggedCredential is not assigned.
            try
            {
                ServiceReference1.Service1Client service = ServiceInstance.GetInstanse();
                Credentials.LoggedCredential = service.Login(new ServiceReference1.Credential { UserEmailID = Application.Session.CurrentUser.Address });
                service.Close();
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }

    public static class Globals
    {
        public static ThisAddIn ThisAddIn { get; internal set; }
    }
}
