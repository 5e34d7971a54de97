/*
 * Shows the Outlook contacts whose account name matches the company of the deal open in DealEdit,
 * leaves out those already linked to that deal, and lets the user tick rows to link them. Loading
 * builds a DataTable from OutlookManager's contacts, drops entries whose EntryID appears in
 * DealBL's deal contacts, and binds it to the grid. Submitting calls DealBL.CreateDealContact for
 * each ticked row and removes those rows. The static dealId is copied from DealEdit during loading
 * and read on submit, so loading must run first.
 */
using OutlookAddIn3.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using OutlookAddIn3.UserControls.Deals;

namespace OutlookAddIn3
{
    public partial class ContactList : BaseFrom
    {
        public ContactList()
        {
            InitializeComponent();

        }
        private void ContactList_Load(object sender, EventArgs e)
        {
            LoadContactList();

            // Enabled is the form's own property, so while the form is enabled the data cells are
            // locked and only the checkbox column stays editable. The cell names are the columns
            // bound from contactsData.
            foreach (DataGridViewRow row in gridContactList.Rows)
            {
                row.Cells["Name"].ReadOnly = Enabled;
                row.Cells["AccountName"].ReadOnly = Enabled;
                row.Cells["TelephoneNo"].ReadOnly = Enabled;
                row.Cells["Mobile"].ReadOnly = Enabled;
                row.Cells["Email"].ReadOnly = Enabled;
                row.Cells["JobTitle"].ReadOnly = Enabled;
                row.Cells["Department"].ReadOnly = Enabled;
            }

        }

        private void LoadContactList()
        {
            try
            {
               
                DataTable dataTable = OutlookManager.GetOutlookContacts();
                contactsData = new DataTable();
                contactsData.Columns.Add("Name");
                contactsData.Columns.Add("AccountName");
                contactsData.Columns.Add("TelephoneNo");
                contactsData.Columns.Add("Mobile");
                contactsData.Columns.Add("Email");
                contactsData.Columns.Add("JobTitle");
                contactsData.Columns.Add("Department");
                contactsData.Columns.Add("EntryID");
                // Matching is an exact, case-sensitive string comparison, so "Acme" and "ACME" are
                // different companies.
                string coname = DealEdit.accountName;
                dealId = DealEdit.dealId;
                DataRow dr = null;
                foreach (DataRow row in dataTable.Rows)
                {
                    if (row["AccountName"].ToString() == coname)
                    {
                        dr = contactsData.NewRow();
                        dr["Name"] = row["Name"];
                        dr["AccountName"] = row["AccountName"];
                        dr["TelephoneNo"] = row["TelephoneNo"];
                        dr["Mobile"] = row["Mobile"];
                        dr["Email"] = row["Email"];
                        dr["JobTitle"] = row["JobTitle"];
                        dr["Department"] = row["Department"];
                        dr["EntryID"] = row["EntryID"];

                        contactsData.Rows.Add(dr);
                    }
                }

                // dtdata refers to the same table as contactsData, so removals show through both
                // names and the later reassignment changes nothing.
                DataTable dtdata = contactsData;
                DataTable dealData = DealBL.GetDealContactByDealId(dealId);

                foreach (DataRow item in dealData.Rows)
                {
                    string id = item["OutlookContactId"].ToString();

                    foreach (DataRow val in contactsData.Rows)
                    {
                        if (val["EntryID"].ToString() == id)
                        {
                            dtdata.Rows.Remove(val);
                            contactsData = dtdata;
                            contactsData.AcceptChanges();
                            // Leaving the inner loop right after Remove is required, because
                            // continuing to enumerate a collection that just changed would throw.
                            // Each deal contact removes at most one matching row.
                            break;
                        }
                    }
                }



                // Binding appends the generated columns after the designer's checkbox column, so
                // the checkbox stays at index 0, which the submit handler reads.
                gridContactList.DataSource = dtdata;
                gridContactList.Columns["EntryID"].Visible = false;
                // This message also appears when every matching contact is already linked to the
                // deal.
                if (contactsData.Rows.Count == 0)
                {
                    lblMsg.Text = "No contact found belonging to current deal company :" + coname;
                    lblMsg.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.StackTrace);
                lblMsg.Text = ex.Message;
                lblMsg.ForeColor = Color.Red;
            }

        }
        private void BtnDealContact_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit still in progress so its tick is seen in the cell value
            // below.
            gridContactList.EndEdit();
            int count = 0;
            // Rows are collected and removed after the loop, since removing them inside the
            // foreach would alter the collection being enumerated.
            List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in gridContactList.Rows)
            {
                try
                {

                    // An untouched checkbox cell holds null, which Convert.ToBoolean turns into
                    // false.
                    if (Convert.ToBoolean(row.Cells[0].Value) == true)
                    {

                        // count keeps only the last call's result, and that result decides the
                        // success message. A failing row is logged and shown, and the rest still run.
                        count = DealBL.CreateDealContact(dealId, row.Cells["EntryID"].Value.ToString());
                        selectedRows.Add(row);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionLog.LogException(ex.StackTrace);
                    MessageBox.Show("Error:" + ex.Message, "Contacts for Deal");
                }

            }
            foreach (DataGridViewRow row in selectedRows)
            {
                gridContactList.Rows.Remove(row);
            }
            // With nothing ticked, or every call failing, count stays 0 and the form stays open
            // with the remaining rows.
            if (count > 0)
            {
                MessageBox.Show("Contact(s) assigned to deal successfully.", "Contacts for Deal");
                Dispose();
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
    /// <summary>
    /// Serializable property bag for one contact, pairing a numeric Id with the Outlook item id and
    /// contact and address fields.
    /// </summary>
    [Serializable]
    public class ViewContact
    {
        public long Id { get; set; }
        public string OutLookId { get; set; }
        public string AccountName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string OfficePhone { get; set; }
        public string MobileNumber { get; set; }
        public string AddressLine1 { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
    }
}
