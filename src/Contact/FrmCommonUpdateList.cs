/*
 * Works as a dialog driven through static lists. The caller fills Record with the changed Outlook
 * contacts and Teldatro with their CRM counterparts, matched by OutLookId, shows the form, and
 * then reads the lists back. Load builds one grid row per Record entry. Update walks the rows and
 * sorts each contact into doneOutlook or doneTeldatro by its Keep choice, then swaps those lists
 * into Teldatro and Outlook.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OutlookAddIn3.Contact
{
    /// <summary>
    /// Shows each contact that differs between Outlook and the CRM with both versions; the user
    /// picks, per contact, which side wins. On confirm, Teldatro holds the Outlook versions to send
    /// to the CRM, Outlook the CRM versions to write into Outlook, and continuesyn is true.
    /// </summary>
    public class FrmCommonUpdateList : BaseFrom
    {
        public static List<ServiceReference1.Contact> Record = new List<ServiceReference1.Contact>();
        public static List<ServiceReference1.Contact> Outlook = new List<ServiceReference1.Contact>();
        public static List<ServiceReference1.Contact> Teldatro = new List<ServiceReference1.Contact>();
        /// <summary>
        /// The done lists are static and this form only adds to them, so entries from an earlier
        /// showing remain unless other code clears them.
        /// </summary>
        public static List<ServiceReference1.Contact> DoneRecord = new List<ServiceReference1.Contact>();
        public static List<ServiceReference1.Contact> doneOutlook = new List<ServiceReference1.Contact>();
        public static List<ServiceReference1.Contact> doneTeldatro = new List<ServiceReference1.Contact>();
        public static bool continuesyn;

        private const string KeepOutlook = "Outlook";
        private const string KeepTeldatro = "Teldatro CRM";

        private DataGridView gridCommonList;
        private DataGridViewComboBoxColumn Keep;
        private Button btnUpdate;
        private Button btnCancel;

        public FrmCommonUpdateList()
        {
            InitializeComponent();
        }

        private void FrmCommonUpdateList_Load(object sender, EventArgs e)
        {
            // Reset on every load, so that closing the form with Cancel or the window's close box
            // leaves it false.
            continuesyn = false;
            foreach (ServiceReference1.Contact record in Record)
            {
                // A contact with no CRM match shows an empty Teldatro column, because Describe
                // returns '' for null.
                ServiceReference1.Contact crmContact = Teldatro.Find(p => p.OutLookId == record.OutLookId);
                gridCommonList.Rows.Add(record.OutLookId, Describe(record), Describe(crmContact), KeepOutlook);
            }
        }

        private static string Describe(ServiceReference1.Contact contact)
        {
            if (contact == null) return string.Empty;
            ServiceReference1.Address address = contact.MainAddress ?? new ServiceReference1.Address();
            return string.Join(" | ", new string[] { contact.FirstName + " " + contact.LastName, contact.AccountName, contact.Email, contact.MobileNumber, contact.OfficePhone,
                address.AddressLine1 + ", " + address.City + ", " + address.PostalCode + ", " + address.State + ", " + address.Country, contact.DesignationName, contact.DepartmentName });
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Commits a combo box that is still being edited, so a choice made just before
            // clicking Update is read.
            gridCommonList.EndEdit();
            foreach (DataGridViewRow row in gridCommonList.Rows)
            {
                string outLookId = Convert.ToString(row.Cells["OutLookId"].Value);
                ServiceReference1.Contact record = Record.Find(p => p.OutLookId == outLookId);
                ServiceReference1.Contact crmContact = Teldatro.Find(p => p.OutLookId == outLookId);
                DoneRecord.Add(record);
                // Choosing Teldatro for a contact that has no CRM match falls back to keeping the
                // Outlook version.
                if (Convert.ToString(row.Cells["Keep"].Value) == KeepTeldatro && crmContact != null)
                {
                    doneTeldatro.Add(crmContact);
                }
                else
                {
                    doneOutlook.Add(record);
                }
            }
            // New lists are built from the done lists, so later additions to the done lists do not
            // change what callers read here.
            Teldatro = new List<ServiceReference1.Contact>(doneOutlook);
            Outlook = new List<ServiceReference1.Contact>(doneTeldatro);
            continuesyn = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gridCommonList = new DataGridView();
            this.Keep = new DataGridViewComboBoxColumn();
            this.btnUpdate = new Button();
            this.btnCancel = new Button();
            this.Keep.Name = "Keep";
            this.Keep.HeaderText = "Keep";
            this.Keep.Items.AddRange(new object[] { KeepOutlook, KeepTeldatro });
            this.gridCommonList.Columns.Add("OutLookId", "OutLookId");
            this.gridCommonList.Columns.Add("OutlookVersion", "Outlook");
            this.gridCommonList.Columns.Add("TeldatroVersion", "Teldatro CRM");
            this.gridCommonList.Columns.Add(this.Keep);
            this.gridCommonList.Columns["OutLookId"].Visible = false;
            this.gridCommonList.Columns["OutlookVersion"].ReadOnly = true;
            this.gridCommonList.Columns["TeldatroVersion"].ReadOnly = true;
            this.gridCommonList.AllowUserToAddRows = false;
            this.gridCommonList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridCommonList.Location = new System.Drawing.Point(12, 12);
            this.gridCommonList.Name = "gridCommonList";
            this.gridCommonList.Size = new System.Drawing.Size(760, 300);
            this.btnUpdate.Location = new System.Drawing.Point(572, 320);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(95, 25);
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnCancel.Location = new System.Drawing.Point(677, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(784, 355);
            this.Controls.Add(this.gridCommonList);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmCommonUpdateList";
            this.Text = "Contacts changed since the last sync";
            this.Load += new EventHandler(this.FrmCommonUpdateList_Load);
        }
    }
}
