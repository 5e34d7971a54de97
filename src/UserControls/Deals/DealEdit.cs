/*
 * Builds its labels and button in code, then fills them from the first row DealBL returns for the
 * id. With no row, the labels stay empty and the static fields keep whatever an earlier DealEdit
 * stored, so the button then opens ContactList with the previous deal's values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OutlookAddIn3.Common;

namespace OutlookAddIn3.UserControls.Deals
{
    /// <summary>
    /// One local deal: shows its account and opens ContactList to link the account's Outlook
    /// contacts to it, through the statics dealId and accountName.
    /// </summary>
    public class DealEdit : UserControl
    {
        /// <summary>
        /// Static, so all DealEdit instances share one value, and the last one constructed with a
        /// found deal sets it.
        /// </summary>
        public static long dealId;
        public static string accountName;

        private Label lblAccountName;
        private Label lblBudgetValue;
        private Button btnDealContacts;

        public DealEdit(long localDealId)
        {
            InitializeComponent();
            DataTable deal = DealBL.GetDealByDealId(localDealId);
            if (deal.Rows.Count > 0)
            {
                dealId = localDealId;
                accountName = deal.Rows[0]["AccountName"].ToString();
                lblAccountName.Text = "Account: " + accountName;
                lblBudgetValue.Text = "Deal value: " + deal.Rows[0]["BudgetValue"];
            }
        }

        private void btnDealContacts_Click(object sender, EventArgs e)
        {
            new ContactList().ShowDialog(this);
            // ContactList disposes itself, and Mono then leaves its owner disabled.
            FindForm().Enabled = true;
        }

        private void InitializeComponent()
        {
            this.lblAccountName = new Label();
            this.lblBudgetValue = new Label();
            this.btnDealContacts = new Button();
            this.lblAccountName.Location = new System.Drawing.Point(10, 10);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(300, 20);
            this.lblBudgetValue.Location = new System.Drawing.Point(10, 35);
            this.lblBudgetValue.Name = "lblBudgetValue";
            this.lblBudgetValue.Size = new System.Drawing.Size(300, 20);
            this.btnDealContacts.Location = new System.Drawing.Point(10, 65);
            this.btnDealContacts.Name = "btnDealContacts";
            this.btnDealContacts.Size = new System.Drawing.Size(150, 25);
            this.btnDealContacts.Text = "Add contacts to deal";
            this.btnDealContacts.Click += new EventHandler(this.btnDealContacts_Click);
            this.Controls.Add(this.lblAccountName);
            this.Controls.Add(this.lblBudgetValue);
            this.Controls.Add(this.btnDealContacts);
            this.Name = "DealEdit";
            this.Size = new System.Drawing.Size(320, 100);
        }
    }
}
