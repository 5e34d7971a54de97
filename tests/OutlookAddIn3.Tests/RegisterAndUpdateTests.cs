/*
 * These tests drive the registration and update-check forms end to end through Ui.Run, which fills
 * controls, clicks buttons and answers message boxes in a fixed order, then checks what was shown
 * and what reached the CRM store. The constructor resets World before each test, so every test
 * starts from an empty local database, Outlook folders and CRM store. Register wraps one full
 * submission and returns the single message it produced. The update test points the add-in setting
 * at a temporary folder and checks whether the installer is offered, declined, downloaded, or
 * reported missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OutlookAddIn3.Frm;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class RegisterAndUpdateTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs once before every test.
        /// </summary>
        public RegisterAndUpdateTests() { World.Reset(); }

        /// <summary>Fills the register form as a user would, submits it and returns the message shown.</summary>
        static string Register(string company, int country, bool terms, string email = null)
        {
            var shown = new List<string>();
            // The form stays open after the message box, so a third step closes it; Ui.Run fails
            // if any step is left over or any other form appears.
            Ui.Run(() => Application.Run(new FrmRegister()),
                ("FrmRegister", form =>
                {
                    Assert.Equal("Outlook User", Ui.Find<TextBox>(form, "txtYourName").Text);
                    // The default current user's address lets the form fill the e-mail itself, so
                    // the box is disabled; the directory-address case below enables it.
                    Assert.False(Ui.Find<TextBox>(form, "txtEmailAddress").Enabled);
                    // Index 0 is not a real country: submitting with it gives "Please select a
                    // country" below.
                    Assert.Equal(5, Ui.Find<ComboBox>(form, "cbCountrySeed").Items.Count);
                    Ui.Find<TextBox>(form, "txtCompanyName").Text = company;
                    Ui.Find<ComboBox>(form, "cbCountrySeed").SelectedIndex = country;
                    Ui.Find<CheckBox>(form, "chkBoxTerms").Checked = terms;
                    if (email != null) Ui.Find<TextBox>(form, "txtEmailAddress").Text = email;
                    Ui.Click(form, "BtnSubmit");
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)),
                ("FrmRegister", form => form.Close()));
            // Single makes the test fail unless the submission showed exactly one message box.
            return shown.Single();
        }

        [Fact]
        public void RegisterRefusesAnIncompleteForm()
        {
            // Each call uses a fresh form, and each case leaves out one requirement.
            Assert.Equal("Please agree to the terms and privacy policy.", Register("Acme", 1, false));
            Assert.Equal("Please select a country", Register("Acme", 0, true));
            Assert.Equal("All fields are mandatory", Register("", 1, true));
            Assert.Equal("Not a valid Email address", Register("Acme", 1, true, "not-an-address"));
            // No refused submission may create an account.
            Assert.Empty(World.Crm.RegisteredAccounts);

            // After a mandatory-field message the user mends the same form and submits it again.
            var shown = new List<string>();
            // After a refusal the same form stays open for a second submit. No close step follows
            // the success message, so a successful registration must close the form itself.
            Ui.Run(() => Application.Run(new FrmRegister()),
                ("FrmRegister", form =>
                {
                    Ui.Find<TextBox>(form, "txtCompanyName").Text = "Acme";
                    Ui.Find<ComboBox>(form, "cbCountrySeed").SelectedIndex = 1;
                    Ui.Click(form, "BtnSubmit");
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)),
                ("FrmRegister", form =>
                {
                    Ui.Find<CheckBox>(form, "chkBoxTerms").Checked = true;
                    Ui.Click(form, "BtnSubmit");
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)));
            // Messages are recorded in the order the boxes appeared.
            Assert.Equal(new[] { "Please agree to the terms and privacy policy.", Common.Message.Registersuccess }, shown);
            Assert.Equal("Acme", World.Crm.RegisteredAccounts.Single().ShortAccountName);
        }

        [Fact]
        public void RegisterCreatesAnAccountWithAFreeShortName()
        {
            var shown = new List<string>();
            foreach (var company in new[] { "Acme Widgets", "Acme-Ltd" })
            {
                Ui.Run(() => Application.Run(new FrmRegister()),
                    ("FrmRegister", form =>
                    {
                        Ui.Find<TextBox>(form, "txtCompanyName").Text = company;
                        Ui.Find<ComboBox>(form, "cbCountrySeed").SelectedIndex = 1;
                        Ui.Find<CheckBox>(form, "chkBoxTerms").Checked = true;
                        Ui.Click(form, "BtnSubmit");
                    }),
                    ("MessageBoxForm", Ui.Answer("OK", shown)));
            }

            Assert.Equal(new[] { Common.Message.Registersuccess, Common.Message.Registersuccess }, shown);
            var accounts = World.Crm.RegisteredAccounts;
            // The expected short names keep only the first word of a spaced name and drop the
            // hyphen from a hyphenated one.
            Assert.Equal(new[] { "Acme", "AcmeLtd" }, accounts.Select(a => a.ShortAccountName));
            Assert.Equal("India", accounts[0].Country);
            Assert.Equal("outlook.user@example.com", accounts[0].AdminEmailAddress);

            Ui.Run(() => Application.Run(new FrmRegister()),
                ("FrmRegister", form =>
                {
                    Ui.Find<TextBox>(form, "txtCompanyName").Text = "Acme";
                    Ui.Find<ComboBox>(form, "cbCountrySeed").SelectedIndex = 2;
                    Ui.Find<CheckBox>(form, "chkBoxTerms").Checked = true;
                    Ui.Click(form, "BtnSubmit");
                }),
                ("MessageBoxForm", Ui.Answer("OK")));
            // The same name again collides with an existing short name, so a numeric suffix is
            // expected.
            Assert.Equal("Acme1", World.Crm.RegisteredAccounts.Last().ShortAccountName);

            // A mailbox known by its directory address: the user types the e-mail address.
            var user = World.AddIn.Application.Session.CurrentUser;
            // The address is saved so that the finally block can put it back, even when the run
            // throws.
            string address = user.Address;
            // With a directory-style address and no plain e-mail, the form should enable the
            // e-mail box for the user to type one.
            user.Address = "/o=Example/ou=Exchange Administrative Group/cn=Recipients/cn=outlook.user";
            try
            {
                Ui.Run(() => Application.Run(new FrmRegister()),
                    ("FrmRegister", form =>
                    {
                        Assert.True(Ui.Find<TextBox>(form, "txtEmailAddress").Enabled);
                        Ui.Find<TextBox>(form, "txtEmailAddress").Text = "outlook.user@example.com";
                        Ui.Find<TextBox>(form, "txtCompanyName").Text = "Initech";
                        Ui.Find<ComboBox>(form, "cbCountrySeed").SelectedIndex = 1;
                        Ui.Find<CheckBox>(form, "chkBoxTerms").Checked = true;
                        Ui.Click(form, "BtnSubmit");
                    }),
                    ("MessageBoxForm", Ui.Answer("OK", shown)));
            }
            finally
            {
                user.Address = address;
            }
            Assert.Equal(Common.Message.Registersuccess, shown.Last());
            Assert.Equal("outlook.user@example.com", World.Crm.RegisteredAccounts.Single(a => a.ShortAccountName == "Initech").AdminEmailAddress);
        }

        [Fact]
        public void CheckForUpdateOffersAHigherVersionOnly()
        {
            // A unique temporary folder serves as the update location, passed below as a file URI.
            string updates = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(updates);
            // Any existing file can serve as the installer, because the test only checks that the
            // file arrives.
            File.Copy(typeof(CrmService.CrmStore).Assembly.Location, Path.Combine(updates, "TeldatroSetup.exe"));
            string downloaded = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "TeldatroSetup.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
            // Deleting first means the existence check after "Yes" proves that this run did the
            // download.
            File.Delete(downloaded);

            // With this version the form should report that no update was found.
            World.EditCrm(store => store.AddinSetting = new ServiceReference2.OutlookAddinSetting { Version = "1.0.0.2", Updatelocation = new Uri(updates).AbsoluteUri, InstallerFileName = "TeldatroSetup.exe" });
            Ui.Run(() => Application.Run(new Frmcheckforupdate()), ("Frmcheckforupdate", form =>
            {
                Assert.Equal("No Update found...", Ui.Find<Label>(form, "label1").Text);
                form.Close();
            }));

            // An unreachable settings service is reported on the form.
            World.StopCrm();
            // With the service process killed, the form should show the failure in its label and
            // not throw.
            Ui.Run(() => Application.Run(new Frmcheckforupdate()), ("Frmcheckforupdate", form =>
            {
                Assert.StartsWith("Update check failed", Ui.Find<Label>(form, "label1").Text);
                form.Close();
            }));
            // The service is restarted so that the rest of this test and later tests can reach it.
            World.StartCrm();

            // With this higher version, an update is offered in a message box.
            World.EditCrm(store => store.AddinSetting.Version = "1.0.1.0");
            Ui.Run(() => Application.Run(new Frmcheckforupdate()), ("MessageBoxForm", Ui.Answer("No")));
            Assert.False(File.Exists(downloaded));

            Ui.Run(() => Application.Run(new Frmcheckforupdate()), ("MessageBoxForm", Ui.Answer("Yes")));
            Assert.True(File.Exists(downloaded));

            // An installer missing on the server is reported, and nothing is started.
            World.EditCrm(store => store.AddinSetting.InstallerFileName = "Missing.exe");
            Ui.Run(() => Application.Run(new Frmcheckforupdate()), ("MessageBoxForm", Ui.Answer("Yes")), ("Frmcheckforupdate", form =>
            {
                var label = Ui.Find<Label>(form, "label1");
                // The download finishes later, so this loop waits up to 100 × 100 ms (about 10
                // seconds) while the label still ends in the progress text. DoEvents processes
                // pending window messages so the label can change.
                for (int i = 0; i < 100 && label.Text.EndsWith("Downloading...."); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.StartsWith("[Missing.exe] Download failed", label.Text);
                form.Close();
            }));
        }
    }
}
