/*
 * Presents the contacts that the sync rejected. The caller sets invalidrecordlist, shows the form,
 * and afterwards checks the static Cancalsyn. Load turns each contact into a DataTable row, with
 * GetMissingFields listing what the contact lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using OutlookAddIn3.Common;

namespace OutlookAddIn3.Contact
{
    /// <summary>
    /// Lists the Outlook contacts that cannot go to the CRM and what each lacks. Continue leaves
    /// them out of this sync; Cancel stops the sync through the static Cancalsyn.
    /// </summary>
    public class FrmvalidateContact : BaseFrom
    {
        /// <summary>
        /// This form only ever sets it to true. Clearing it before the next sync is left to other
        /// code.
        /// </summary>
        public static bool Cancalsyn;
        /// <summary>
        /// Must be set before the form loads, because Load enumerates it.
        /// </summary>
        public List<ServiceReference1.Contact> invalidrecordlist;

        private DataGridView gridInvalidContacts;
        private Label lblMessage;
        private Button btnContinue;
        private Button btnCancel;

        public FrmvalidateContact()
        {
            InitializeComponent();
        }

        private void FrmvalidateContact_Load(object sender, EventArgs e)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("AccountName");
            table.Columns.Add("Email");
            table.Columns.Add("MobileNumber");
            table.Columns.Add("Missing");
            foreach (ServiceReference1.Contact contact in invalidrecordlist)
            {
                table.Rows.Add((contact.FirstName + " " + contact.LastName).Trim(), contact.AccountName, contact.Email, contact.MobileNumber, GetMissingFields(contact));
            }
            gridInvalidContacts.DataSource = table;
        }

        /// <summary>
        /// The rules of OutlookManager.CheckvalidRecord that the contact fails.
        /// </summary>
        private static string GetMissingFields(ServiceReference1.Contact contact)
        {
            List<string> missing = new List<string>();
            if (string.IsNullOrEmpty(contact.FirstName) && string.IsNullOrEmpty(contact.LastName)) missing.Add("first or last name");
            if (string.IsNullOrEmpty(contact.AccountName)) missing.Add("company");
            // A contact with no address at all is reported as missing only the country, since the
            // city rule applies only when an address exists. For example, a contact with just a
            // last name and no address, company, e-mail or mobile gives "company, country, e-mail
            // or mobile".
            if (contact.MainAddress == null || string.IsNullOrEmpty(contact.MainAddress.Country)) missing.Add("country");
            if (contact.MainAddress != null && string.IsNullOrEmpty(contact.MainAddress.City)) missing.Add("city");
            if (string.IsNullOrEmpty(contact.Email) && string.IsNullOrEmpty(contact.MobileNumber)) missing.Add("e-mail or mobile");
            return string.Join(", ", missing);
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Leaves Cancalsyn as it was, so the sync goes on.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancalsyn = true;
            Close();
        }

        private void InitializeComponent()
        {
            this.gridInvalidContacts = new DataGridView();
            this.lblMessage = new Label();
            this.btnContinue = new Button();
            this.btnCancel = new Button();
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Size = new System.Drawing.Size(600, 20);
            this.lblMessage.Text = "These contacts lack required details and will be left out of this sync.";
            this.gridInvalidContacts.Location = new System.Drawing.Point(12, 32);
            this.gridInvalidContacts.Name = "gridInvalidContacts";
            this.gridInvalidContacts.Size = new System.Drawing.Size(600, 250);
            this.gridInvalidContacts.ReadOnly = true;
            this.gridInvalidContacts.AllowUserToAddRows = false;
            this.gridInvalidContacts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.btnContinue.Location = new System.Drawing.Point(412, 290);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(95, 25);
            this.btnContinue.Text = "Continue";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            this.btnCancel.Location = new System.Drawing.Point(517, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.Text = "Cancel sync";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(624, 325);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.gridInvalidContacts);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmvalidateContact";
            this.Text = "Invalid contacts";
            this.Load += new EventHandler(this.FrmvalidateContact_Load);
        }
    }
}
