namespace OutlookAddIn3.Contact
{
    partial class DeleteManagement
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GridDeletedinOutlooklist = new System.Windows.Forms.DataGridView();
            this.IsSendEmailEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridDeletedinTeldatrolist = new System.Windows.Forms.DataGridView();
            this.IsSendEmailEnabled1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.drop = new System.Windows.Forms.Button();
            this.update = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnskip = new System.Windows.Forms.Button();
            this.Cancal = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridDeletedinOutlooklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridDeletedinTeldatrolist)).BeginInit();
            this.SuspendLayout();
            // 
            // GridDeletedinOutlooklist
            // 
            this.GridDeletedinOutlooklist.AllowUserToAddRows = false;
            this.GridDeletedinOutlooklist.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.GridDeletedinOutlooklist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridDeletedinOutlooklist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IsSendEmailEnabled});
            this.GridDeletedinOutlooklist.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.GridDeletedinOutlooklist.Location = new System.Drawing.Point(12, 34);
            this.GridDeletedinOutlooklist.Name = "GridDeletedinOutlooklist";
            this.GridDeletedinOutlooklist.Size = new System.Drawing.Size(330, 391);
            this.GridDeletedinOutlooklist.TabIndex = 0;
            this.GridDeletedinOutlooklist.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridDeletedinOutlooklist_CellContentClick);
            // 
            // IsSendEmailEnabled
            // 
            this.IsSendEmailEnabled.FalseValue = "false";
            this.IsSendEmailEnabled.HeaderText = "";
            this.IsSendEmailEnabled.Name = "IsSendEmailEnabled";
            this.IsSendEmailEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IsSendEmailEnabled.TrueValue = "true";
            this.IsSendEmailEnabled.Width = 20;
            // 
            // GridDeletedinTeldatrolist
            // 
            this.GridDeletedinTeldatrolist.AllowUserToAddRows = false;
            this.GridDeletedinTeldatrolist.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.GridDeletedinTeldatrolist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridDeletedinTeldatrolist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IsSendEmailEnabled1});
            this.GridDeletedinTeldatrolist.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.GridDeletedinTeldatrolist.Location = new System.Drawing.Point(394, 34);
            this.GridDeletedinTeldatrolist.Name = "GridDeletedinTeldatrolist";
            this.GridDeletedinTeldatrolist.Size = new System.Drawing.Size(353, 391);
            this.GridDeletedinTeldatrolist.TabIndex = 1;
            // 
            // IsSendEmailEnabled1
            // 
            this.IsSendEmailEnabled1.FalseValue = "false";
            this.IsSendEmailEnabled1.HeaderText = "";
            this.IsSendEmailEnabled1.Name = "IsSendEmailEnabled1";
            this.IsSendEmailEnabled1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IsSendEmailEnabled1.TrueValue = "true";
            this.IsSendEmailEnabled1.Width = 20;
            // 
            // drop
            // 
            this.drop.Location = new System.Drawing.Point(243, 442);
            this.drop.Name = "drop";
            this.drop.Size = new System.Drawing.Size(112, 23);
            this.drop.TabIndex = 2;
            this.drop.Text = "Delete Contacts";
            this.drop.UseVisualStyleBackColor = true;
            this.drop.Click += new System.EventHandler(this.drop_Click);
            // 
            // update
            // 
            this.update.Location = new System.Drawing.Point(379, 442);
            this.update.Name = "update";
            this.update.Size = new System.Drawing.Size(108, 23);
            this.update.TabIndex = 3;
            this.update.Text = "Recover Contacts";
            this.update.UseVisualStyleBackColor = true;
            this.update.Click += new System.EventHandler(this.update_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(214, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Deleted contacts in Teldatro Lite (Outlook)\r\n";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(391, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Deleted Contacts in Teldatro CRM\r\n";
            // 
            // btnskip
            // 
            this.btnskip.Location = new System.Drawing.Point(591, 469);
            this.btnskip.Name = "btnskip";
            this.btnskip.Size = new System.Drawing.Size(75, 23);
            this.btnskip.TabIndex = 6;
            this.btnskip.Text = "Skip";
            this.btnskip.UseVisualStyleBackColor = true;
            this.btnskip.Click += new System.EventHandler(this.btnskip_Click);
            // 
            // Cancal
            // 
            this.Cancal.Location = new System.Drawing.Point(672, 469);
            this.Cancal.Name = "Cancal";
            this.Cancal.Size = new System.Drawing.Size(75, 23);
            this.Cancal.TabIndex = 7;
            this.Cancal.Text = "Cancal";
            this.Cancal.UseVisualStyleBackColor = true;
            this.Cancal.Click += new System.EventHandler(this.Cancal_Click);
            // 
            // DeleteManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 495);
            this.Controls.Add(this.Cancal);
            this.Controls.Add(this.btnskip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.update);
            this.Controls.Add(this.drop);
            this.Controls.Add(this.GridDeletedinTeldatrolist);
            this.Controls.Add(this.GridDeletedinOutlooklist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "DeleteManagement";
            this.ShowInTaskbar = false;
            this.Text = "                                                                        Manage deleted contacts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeleteManagement_FormClosing);
            this.Load += new System.EventHandler(this.DeleteManagement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridDeletedinOutlooklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridDeletedinTeldatrolist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView GridDeletedinOutlooklist;
        private System.Windows.Forms.DataGridView GridDeletedinTeldatrolist;
        private System.Windows.Forms.Button drop;
        private System.Windows.Forms.Button update;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnskip;
        private System.Windows.Forms.Button Cancal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsSendEmailEnabled;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsSendEmailEnabled1;
    }
}
