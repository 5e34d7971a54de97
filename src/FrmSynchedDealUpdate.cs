/*
 * Shows one row per deal mapping, with the local and cloud budgets side by side, and passes the
 * chosen pair to DealMatch through the static ids. While the form is open it registers itself in
 * DealSync.frmSynchedDealUpdate so that other code can reach LoadGrids, and it unregisters when
 * closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OutlookAddIn3.Classes;
using OutlookAddIn3.Common;
using OutlookAddIn3.Sync;

namespace OutlookAddIn3
{
    /// <summary>
    /// Lists the deals mapped between the local database and the CRM. Picking one sets
    /// cloudDealId and outlookDealId and opens DealMatch, which reloads this list after a save.
    /// </summary>
    public class FrmSynchedDealUpdate : Form
    {
        public static long cloudDealId;
        public static long outlookDealId;

        private DataGridView gridSynchedDeals;
        private Button btnCompare;
        private Button btnClose;

        public FrmSynchedDealUpdate()
        {
            InitializeComponent();
        }

        private void FrmSynchedDealUpdate_Load(object sender, EventArgs e)
        {
            DealSync.frmSynchedDealUpdate = this;
            LoadGrids();
        }

        private void FrmSynchedDealUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            DealSync.frmSynchedDealUpdate = null;
        }

        /// <summary>
        /// Refetches the cloud deals and mappings, then lists each mapping with both sides.
        /// </summary>
        public void LoadGrids()
        {
            try
            {
                // Called before the loop below, which reads DealSynchronization.dealMappersArray.
                DealSynchronization.GetUnSynchronizedDeals();
                DataTable table = new DataTable();
                table.Columns.Add("CloudDealId", typeof(long));
                table.Columns.Add("OutlookDealId", typeof(long));
                table.Columns.Add("AccountName");
                table.Columns.Add("PersonalBudgetValue");
                table.Columns.Add("CloudBudgetValue");
                foreach (ServiceReference1.DealMapper mapper in DealSynchronization.dealMappersArray)
                {
                    DataTable outlookDeal = DealBL.GetDealByDealId(mapper.OutLookDealId);
                    ServiceReference1.DealDetail cloudDeal = DealSynchronization.GetCloudDealByDealId(mapper.CloudDealId);
                    // A mapping is left out when its local deal row is gone or its cloud deal is
                    // not found, so the grid can show fewer rows than there are mappings.
                    if (outlookDeal.Rows.Count > 0 && cloudDeal != null)
                    {
                        table.Rows.Add(mapper.CloudDealId, mapper.OutLookDealId, outlookDeal.Rows[0]["AccountName"], outlookDeal.Rows[0]["BudgetValue"], cloudDeal.BudgetValue);
                    }
                }
                gridSynchedDeals.DataSource = table;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged, and the grid keeps whatever it showed
                // before, because the new table is assigned only at the end of the try block.
                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the grid is empty, so there is nothing to compare.
            if (gridSynchedDeals.CurrentRow == null)
            {
                return;
            }
            // The ids go into static fields before DealMatch opens, because its constructor
            // receives no ids.
            cloudDealId = Convert.ToInt64(gridSynchedDeals.CurrentRow.Cells["CloudDealId"].Value);
            outlookDealId = Convert.ToInt64(gridSynchedDeals.CurrentRow.Cells["OutlookDealId"].Value);
            new DealMatch().ShowDialog(this);
            // DealMatch disposes itself on save, and Mono then leaves its owner disabled.
            Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gridSynchedDeals = new DataGridView();
            this.btnCompare = new Button();
            this.btnClose = new Button();
            this.gridSynchedDeals.AllowUserToAddRows = false;
            this.gridSynchedDeals.ReadOnly = true;
            this.gridSynchedDeals.MultiSelect = false;
            this.gridSynchedDeals.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridSynchedDeals.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridSynchedDeals.Location = new System.Drawing.Point(12, 12);
            this.gridSynchedDeals.Name = "gridSynchedDeals";
            this.gridSynchedDeals.Size = new System.Drawing.Size(600, 250);
            this.gridSynchedDeals.CellDoubleClick += new DataGridViewCellEventHandler((sender, e) => btnCompare_Click(sender, e));
            this.btnCompare.Location = new System.Drawing.Point(412, 270);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(95, 25);
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new EventHandler(this.btnCompare_Click);
            this.btnClose.Location = new System.Drawing.Point(517, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(624, 305);
            this.Controls.Add(this.gridSynchedDeals);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmSynchedDealUpdate";
            this.Text = "Synchronized deals";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmSynchedDealUpdate_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmSynchedDealUpdate_FormClosed);
        }
    }
}
