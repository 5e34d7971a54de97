namespace OutlookAddIn3
{
    partial class ContactList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnDealContact = new System.Windows.Forms.Button();
            this.gridContactList = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridContactList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(790, 389);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F);
            this.lblMsg.Location = new System.Drawing.Point(12, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 6;
            // 
            // btnDealContact
            // 
            this.btnDealContact.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnSubmit;
            this.btnDealContact.Location = new System.Drawing.Point(689, 389);
            this.btnDealContact.Name = "btnDealContact";
            this.btnDealContact.Size = new System.Drawing.Size(75, 23);
            this.btnDealContact.TabIndex = 5;
            this.btnDealContact.UseVisualStyleBackColor = true;
            this.btnDealContact.Click += new System.EventHandler(this.BtnDealContact_Click);
            // 
            // gridContactList
            // 
            this.gridContactList.AllowUserToAddRows = false;
            this.gridContactList.AllowUserToDeleteRows = false;
            this.gridContactList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gridContactList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContactList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.gridContactList.Location = new System.Drawing.Point(12, 33);
            this.gridContactList.Name = "gridContactList";
            this.gridContactList.Size = new System.Drawing.Size(853, 339);
            this.gridContactList.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "        Select";
            this.Column1.Name = "Column1";
            // 
            // ContactList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(877, 427);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnDealContact);
            this.Controls.Add(this.gridContactList);
            this.Name = "ContactList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ContactList";
            this.Load += new System.EventHandler(this.ContactList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridContactList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView gridContactList;
        private System.Windows.Forms.Button btnDealContact;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        /// <summary>
        /// The filtered contacts shown in the grid; the same table instance is bound as the grid's
        /// data source.
        /// </summary>
        private System.Data.DataTable contactsData;
        /// <summary>
        /// Static, so all instances share one value; it is copied from DealEdit.dealId on every
        /// load and used when linking.
        /// </summary>
        public static long dealId;
    }
}
