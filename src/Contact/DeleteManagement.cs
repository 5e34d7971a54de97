/*
 * Shows two contact lists side by side, each row with a checkbox that starts ticked, and lets the
 * user recover, permanently delete, skip or cancel. The caller fills DeletedinOutlooklist and
 * DeletedinTeldatrolist before showing the form. Recover and Delete (after a Yes) strip unticked
 * contacts from those same lists in place, so the caller reads the trimmed lists afterwards.
 * Action, skip and CancelSyn record which choice closed the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace OutlookAddIn3.Contact
{
    public partial class DeleteManagement : BaseFrom
    {
        /// <summary>
        /// 0 until a button sets it: 1 after Recover, 2 after Delete.
        /// </summary>
        public int Action;
        public int skip;
        public int CancelSyn;
        /// <summary>
        /// Static, so it is shared by every instance of this dialog; Load resets it. FormClosing
        /// relies on it to tell a chosen close from a plain one.
        /// </summary>
        public static bool ContinueSyn;
        /// <summary>
        /// Must be assigned before Load; ManageList loops over both lists, and a null list throws
        /// there.
        /// </summary>
        public List<ServiceReference1.Contact> DeletedinTeldatrolist;
        public List<ServiceReference1.Contact> DeletedinOutlooklist;


        public DeleteManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Action, skip, CancelSyn and ContinueSyn are reset here, not in the constructor, so they
        /// start at 0 (false) each time the form loads.
        /// </summary>
        private void DeleteManagement_Load(object sender, EventArgs e)
        {
            Action = 0;
            skip = 0;
            CancelSyn = 0;
            ContinueSyn = false;
            // The grids show DataTable copies, so ticking rows never changes the lists; only
            // RemoveUNchecked edits them.
            GridDeletedinOutlooklist.DataSource = ManageList(this.DeletedinOutlooklist);
            GridDeletedinTeldatrolist.DataSource = ManageList(this.DeletedinTeldatrolist);
            foreach (DataGridViewRow row in GridDeletedinOutlooklist.Rows)
            {
                // The designer checkbox column is added before binding, so it sits at index 0
                // ahead of the generated data columns.
                row.Cells[0].Value = true;
            }
            foreach (DataGridViewRow row in GridDeletedinTeldatrolist.Rows)
            {
                row.Cells[0].Value = true;
            }
            // Hidden rather than removed because RemoveUNchecked reads it to match each row back
            // to its list entry.
            GridDeletedinOutlooklist.Columns["OutLookId"].Visible = false;
            GridDeletedinTeldatrolist.Columns["OutLookId"].Visible = false;
        }

        private void update_Click(object sender, EventArgs e)
        {
            ContinueSyn = true;
            // The lists are trimmed before Close. ContinueSyn is set first, so FormClosing does
            // not mark this close as a cancel.
            RemoveUNchecked();
            Action = 1;
            this.Close();


        }

        private void drop_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure that you want to permanently delete the selected Contacts? ", "", MessageBoxButtons.YesNo);
            // On No nothing changes and the form stays open.
            if (dr == DialogResult.Yes)
            {
                ContinueSyn = true;
                RemoveUNchecked();
                Action = 2;
                this.Close();

            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// For each unticked row, removes the first list entry with the same OutLookId. Example:
        /// list [A,B], with row B unticked, leaves [A]. Each unticked row removes at most one
        /// entry.
        /// </summary>
        private void RemoveUNchecked()
        {
            int i = 0;
            if (GridDeletedinOutlooklist.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in GridDeletedinOutlooklist.Rows)
                {
                  
                        // Load stores true; user toggles store the column's TrueValue/FalseValue
                        // strings, which Convert.ToBoolean parses too.
                        bool isChecked = Convert.ToBoolean(row.Cells["IsSendEmailEnabled"].Value);
                    string  OutLookId=Convert.ToString(row.Cells["OutLookId"].Value);
                      
                        if (isChecked == false)
                        {
                           
                            int idx = DeletedinOutlooklist.FindIndex(p => p.OutLookId == OutLookId);
                            if (idx > -1)
                            {
                                DeletedinOutlooklist.RemoveAt(idx);






                            }
                        }
                        else
                        { i++; }
                    
                }
            }
            i = 0;
            if (GridDeletedinTeldatrolist.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in GridDeletedinTeldatrolist.Rows)
                {
                  
                        // The second grid's checkbox column has its own name, IsSendEmailEnabled1.
                        bool isChecked = Convert.ToBoolean(row.Cells["IsSendEmailEnabled1"].Value);
                        string OutLookId = Convert.ToString(row.Cells["OutLookId"].Value);
                        if (isChecked == false)
                        {
                           int idx= DeletedinTeldatrolist.FindIndex(p => p.OutLookId == OutLookId);
                           if (idx > -1) { DeletedinTeldatrolist.RemoveAt(idx); } 
                        }
                    i++;

                    
                }
            }
        }

        private void Cancal_Click(object sender, EventArgs e)
        {
            // ContinueSyn stays false here, so FormClosing sets CancelSyn to 1 as well.
            CancelSyn = 1;
            this.Close();



        }

        private void btnskip_Click(object sender, EventArgs e)
        {
            // RemoveUNchecked is not called, so both lists reach the caller unchanged.
            ContinueSyn = true;
            skip = 1;
            this.Close();


        }

        private void DeleteManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close that no button marked as continuing, such as the window's close box, counts
            // as a cancel.
            if (ContinueSyn == false) { CancelSyn = 1; }

        }

        /// <summary>
        /// Builds one all-string row per contact, with OutLookId first. Each contact's MainAddress
        /// is read, so it must not be null. An empty list gives a table with columns and no rows.
        /// </summary>
        public DataTable ManageList(List<ServiceReference1.Contact> Record)
        {


            DataTable dt = new DataTable();
            dt.Columns.Add("OutLookId");
            dt.Columns.Add("AccountName");
            dt.Columns.Add("FirstName");
            dt.Columns.Add("LastName");
            dt.Columns.Add("Email");
            dt.Columns.Add("MobileNumber");
            dt.Columns.Add("AddressLine1");
            dt.Columns.Add("City");
            dt.Columns.Add("PostalCode");
            dt.Columns.Add("Country");
            foreach (ServiceReference1.Contact contact in Record)
            {
                DataRow dr = dt.NewRow();
                dr["OutLookId"] = contact.OutLookId;
                dr["AccountName"] = contact.AccountName;
                dr["FirstName"] = contact.FirstName;
                dr["LastName"] = contact.LastName;
                dr["Email"] = contact.Email;
                dr["MobileNumber"] = contact.MobileNumber;
                dr["AddressLine1"] = contact.MainAddress.AddressLine1;
                dr["City"] = contact.MainAddress.City;
                dr["PostalCode"] = contact.MainAddress.PostalCode;
                dr["Country"] = contact.MainAddress.Country;
                dt.Rows.Add(dr);


            }
            return dt;
        }

        private void GridDeletedinOutlooklist_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
