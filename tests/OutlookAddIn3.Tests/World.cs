using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CrmService;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn3.Common;
using Xunit;
using Form = System.Windows.Forms.Form;
using Application = System.Windows.Forms.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookAddIn3.Tests
{
    /// <summary>
    /// The add-in as the example host runs it: CRM stand-in on its addresses, the Outlook
    /// stand-in's Application, ThisAddIn's startup. Reset starts each test from an empty local
    /// database, Outlook folder and CRM store.
    /// </summary>
    public static class World
    {
        static System.Diagnostics.Process crm;
        static readonly string crmFile = Path.Combine(Path.GetTempPath(), "crm-test-" + Guid.NewGuid().ToString("N") + ".xml");
        public static ThisAddIn AddIn;

        public static string DatabaseFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeldatroCRM", "Databases", "CrmDB.SDF"); }
        }

        public static void Reset()
        {
            if (crm == null)
            {
                // As in the example host: Mono's WCF client would post its replies to a WinForms
                // synchronization context that the blocked UI thread never runs.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                StartCrm();
            }
            EditCrm(store => { store.Contacts.Clear(); store.Accounts.Clear(); store.Deals.Clear(); store.DealContacts.Clear(); store.DealMappers.Clear(); store.RegisteredAccounts.Clear(); });
            File.Delete(DatabaseFile);
            var session = new Microsoft.Office.Interop.Outlook.Application().Session;
            foreach (OutlookItem item in session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items) item.Delete();
            foreach (OutlookItem item in session.GetDefaultFolder(OlDefaultFolders.olFolderTasks).Items) item.Delete();
            Sync.DealSynchronization.allCloudDeals = null;
            Sync.DealSynchronization.dealMappersArray = null;
            Sync.DealSynchronization.allDealContacts = null;
            AddIn = new ThisAddIn(new Microsoft.Office.Interop.Outlook.Application());
            AddIn.ThisAddIn_Startup(null, EventArgs.Empty);
        }

        /// <summary>Changes the CRM's file as a user would.</summary>
        public static void EditCrm(Action<CrmStore> edit)
        {
            CrmStore store = Crm;
            edit(store);
            using (var writer = new StreamWriter(crmFile)) new XmlSerializer(typeof(CrmStore)).Serialize(writer, store);
        }

        public static CrmStore Crm
        {
            get { return File.Exists(crmFile) ? (CrmStore)new XmlSerializer(typeof(CrmStore)).Deserialize(new StringReader(File.ReadAllText(crmFile))) : new CrmStore(); }
        }

        public static void StopCrm()
        {
            if (!crm.HasExited) crm.Kill();
            crm.WaitForExit();
        }

        /// <summary>Starts the CRM stand-in as its own program, as the README does.</summary>
        public static void StartCrm()
        {
            crm = Start(Path.Combine("stubs", "CrmService", "bin", "Debug", "net48", "CrmService.exe"), "\"" + crmFile + "\"");
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => { StopCrm(); File.Delete(crmFile); };
        }

        /// <summary>Starts a stand-in program of this checkout and waits for its first line.</summary>
        public static System.Diagnostics.Process Start(string program, string arguments)
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(World).Assembly.CodeBase).LocalPath);
            while (!Directory.Exists(Path.Combine(folder, "stubs"))) folder = Path.GetDirectoryName(folder);
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(folder, program) + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var process = System.Diagnostics.Process.Start(start);
            process.StandardOutput.ReadLine();
            return process;
        }

        public static ContactItem AddContact(string first, string last, string company, string email, string city = "Pune", string country = "India", string categories = "Teldatro")
        {
            var contact = (ContactItem)AddIn.Application.CreateItem(OlItemType.olContactItem);
            contact.FirstName = first;
            contact.LastName = last;
            contact.CompanyName = company;
            contact.Email1Address = email;
            contact.BusinessAddressCity = city;
            contact.BusinessAddressCountry = country;
            contact.Categories = categories;
            contact.Save();
            return contact;
        }

        public static List<ContactItem> OutlookContacts
        {
            get { return AddIn.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Cast<ContactItem>().ToList(); }
        }

        public static CrmContact CrmContact(long id, string first, string last, string company, string email, string state, string outLookId = null)
        {
            return new CrmContact { Id = id, FirstName = first, LastName = last, AccountName = company, Email = email, State = state, OutLookId = outLookId, MainAddress = new ServiceReference1.Address { City = "Pune", Country = "India" } };
        }

        public static DataTable Sql(string sql)
        {
            return Classes.Dal.RunSqlReturnData(new System.Data.SqlServerCe.SqlCeCommand(sql));
        }
    }

    /// <summary>
    /// Runs a job that opens dialogs and answers them in order, as a user would: each step waits
    /// for a visible form of its type, then acts on it. Forms still open when the steps are done,
    /// or after 20 seconds, are closed, and fail the test.
    /// </summary>
    public static class Ui
    {
        public static void Run(System.Action job, params (string form, Action<Form> act)[] steps)
        {
            var queue = new Queue<(string form, Action<Form> act)>(steps);
            var started = DateTime.Now;
            var unexpected = new List<string>();
            bool pending = false;
            var failures = new List<Exception>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null || pending) return;
                if (queue.Count > 0 && form.GetType().Name == queue.Peek().form)
                {
                    // Acts after this tick, so that a dialog the action opens still gets ticks.
                    var step = queue.Dequeue();
                    pending = true;
                    form.BeginInvoke(new System.Action(() =>
                    {
                        pending = false;
                        try
                        {
                            step.act(form);
                        }
                        catch (Exception ex)
                        {
                            failures.Add(ex);
                            queue.Clear();
                        }
                    }));
                }
                else if (queue.Count == 0 || DateTime.Now - started > TimeSpan.FromSeconds(20))
                {
                    unexpected.Add(form.GetType().Name);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Dispose();
            }
            if (failures.Count > 0) throw new AggregateException(failures);
            Assert.Empty(queue.Select(step => step.form));
            Assert.Empty(unexpected);
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Answers a message box with the button of that text, after recording its text.</summary>
        public static Action<Form> Answer(string button, List<string> shown = null)
        {
            return form =>
            {
                if (shown != null) shown.Add(MessageText(form));
                form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        public static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(messageBox);
        }
    }
}
