// The example host does Outlook's part: it loads the add-in with the Outlook stand-in's
// Application, runs its startup, then the one add-in entry that its first argument names.
using System;
using System.Threading;
using System.Windows.Forms;
using OutlookAddIn3;
using OutlookAddIn3.Classes;
using OutlookAddIn3.Sync;
using OutlookAddIn3.UserControls.Deals;

namespace Host
{
    static class Program
    {
        static int Main(string[] args)
        {
            // With no arguments the verb is empty, so the switch falls to the usage message and
            // the exit code is 2.
            string verb = args.Length > 0 ? args[0] : "";
            // Mono's WCF client would post its replies to a WinForms synchronization context that
            // the UI thread, blocked in the call, never runs.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // The worker thread sets this and Main returns it; it stays 0 unless the verb is
            // unknown.
            int exitCode = 0;
            var thread = new Thread(() =>
            {
                var addIn = new ThisAddIn(new Microsoft.Office.Interop.Outlook.Application());
                addIn.ThisAddIn_Startup(null, EventArgs.Empty);
                Console.WriteLine("Startup done.");
                // Each verb runs exactly one entry, either a sync that prints its results or a
                // form that Application.Run keeps open until it closes.
                switch (verb)
                {
                    case "sync-contacts":
                        ContacSync.Syncontacts();
                        Console.WriteLine(ContacSync.Results);
                        break;
                    case "sync-deals":
                        // Runs before the two sync calls so that they work from the deals it
                        // gathers; cloud-to-local is printed first, then local-to-cloud.
                        DealSynchronization.GetUnSynchronizedDeals();
                        Console.WriteLine("Deals from the cloud: " + DealSynchronization.SynchWithPersonal());
                        Console.WriteLine("Deals to the cloud: " + DealSynchronization.SynchWithCloud());
                        break;
                    case "synced-deals":
                        Application.Run(new FrmSynchedDealUpdate());
                        break;
                    case "deal":
                        // The second argument is the deal number, so "deal 42" opens a 360 by 160
                        // window titled "Deal 42" that holds DealEdit(42).
                        var form = new Form { Text = "Deal " + args[1], Width = 360, Height = 160 };
                        form.Controls.Add(new DealEdit(long.Parse(args[1])));
                        Application.Run(form);
                        break;
                    case "register":
                        Application.Run(new FrmRegister());
                        break;
                    case "check-update":
                        Application.Run(new OutlookAddIn3.Frm.Frmcheckforupdate());
                        break;
                    default:
                        Console.Error.WriteLine("usage: Host.exe sync-contacts|sync-deals|synced-deals|deal N|register|check-update");
                        exitCode = 2;
                        break;
                }
            });
            // WinForms forms and dialogs need a single-threaded apartment, so the thread must be
            // STA before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Main returns only after the worker ends, so it reads the final exit code.
            thread.Join();
            return exitCode;
        }
    }
}
