namespace OutlookAddIn3
{
    partial class FrmRegister
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.ComboBox cbCountrySeed;
        private System.Windows.Forms.LinkLabel lnklblPrivacy;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.LinkLabel lnklblTerms;
        private System.Windows.Forms.CheckBox chkBoxTerms;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button BtnSubmit;
        private System.Windows.Forms.TextBox txtYourName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.Label lblYourName;
        private System.Windows.Forms.Label lblCompanyName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegister));
            this.label1 = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.cbCountrySeed = new System.Windows.Forms.ComboBox();
            this.lnklblPrivacy = new System.Windows.Forms.LinkLabel();
            this.lblAnd = new System.Windows.Forms.Label();
            this.lnklblTerms = new System.Windows.Forms.LinkLabel();
            this.chkBoxTerms = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.BtnSubmit = new System.Windows.Forms.Button();
            this.txtYourName = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.lblYourName = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Corbel", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "label1";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Location = new System.Drawing.Point(116, 105);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(181, 20);
            this.txtEmailAddress.TabIndex = 31;
            // 
            // cbCountrySeed
            // 
            this.cbCountrySeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountrySeed.FormattingEnabled = true;
            this.cbCountrySeed.Location = new System.Drawing.Point(116, 131);
            this.cbCountrySeed.Name = "cbCountrySeed";
            this.cbCountrySeed.Size = new System.Drawing.Size(181, 21);
            this.cbCountrySeed.TabIndex = 30;
            // 
            // lnklblPrivacy
            // 
            this.lnklblPrivacy.AutoSize = true;
            this.lnklblPrivacy.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lnklblPrivacy.Location = new System.Drawing.Point(224, 164);
            this.lnklblPrivacy.Name = "lnklblPrivacy";
            this.lnklblPrivacy.Size = new System.Drawing.Size(73, 13);
            this.lnklblPrivacy.TabIndex = 29;
            this.lnklblPrivacy.TabStop = true;
            this.lnklblPrivacy.Text = "Privacy Policy";
            this.lnklblPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblPrivacy_LinkClicked);
            // 
            // lblAnd
            // 
            this.lblAnd.AutoSize = true;
            this.lblAnd.Location = new System.Drawing.Point(201, 164);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(25, 13);
            this.lblAnd.TabIndex = 28;
            this.lblAnd.Text = "and";
            // 
            // lnklblTerms
            // 
            this.lnklblTerms.AutoSize = true;
            this.lnklblTerms.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lnklblTerms.Location = new System.Drawing.Point(110, 164);
            this.lnklblTerms.Name = "lnklblTerms";
            this.lnklblTerms.Size = new System.Drawing.Size(90, 13);
            this.lnklblTerms.TabIndex = 27;
            this.lnklblTerms.TabStop = true;
            this.lnklblTerms.Text = "Terms of Service ";
            this.lnklblTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblTerms_LinkClicked);
            // 
            // chkBoxTerms
            // 
            this.chkBoxTerms.AutoSize = true;
            this.chkBoxTerms.Location = new System.Drawing.Point(24, 163);
            this.chkBoxTerms.Name = "chkBoxTerms";
            this.chkBoxTerms.Size = new System.Drawing.Size(90, 17);
            this.chkBoxTerms.TabIndex = 26;
            this.chkBoxTerms.Text = "I Agree to the";
            this.chkBoxTerms.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(164, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BtnSubmit
            // 
            this.BtnSubmit.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnSubmit;
            this.BtnSubmit.Location = new System.Drawing.Point(75, 200);
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.Size = new System.Drawing.Size(75, 23);
            this.BtnSubmit.TabIndex = 24;
            this.BtnSubmit.UseVisualStyleBackColor = true;
            this.BtnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            // 
            // txtYourName
            // 
            this.txtYourName.Location = new System.Drawing.Point(116, 79);
            this.txtYourName.Name = "txtYourName";
            this.txtYourName.Size = new System.Drawing.Size(181, 20);
            this.txtYourName.TabIndex = 23;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(116, 53);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(181, 20);
            this.txtCompanyName.TabIndex = 22;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(21, 134);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(49, 13);
            this.lblCountry.TabIndex = 21;
            this.lblCountry.Text = "Country :";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(21, 108);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(79, 13);
            this.lblEmailAddress.TabIndex = 20;
            this.lblEmailAddress.Text = "Email Address :";
            // 
            // lblYourName
            // 
            this.lblYourName.AutoSize = true;
            this.lblYourName.Location = new System.Drawing.Point(21, 82);
            this.lblYourName.Name = "lblYourName";
            this.lblYourName.Size = new System.Drawing.Size(66, 13);
            this.lblYourName.TabIndex = 19;
            this.lblYourName.Text = "Your Name :";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(21, 56);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(88, 13);
            this.lblCompanyName.TabIndex = 18;
            this.lblCompanyName.Text = "Company Name :";
            // 
            // FrmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.cbCountrySeed);
            this.Controls.Add(this.lnklblPrivacy);
            this.Controls.Add(this.lblAnd);
            this.Controls.Add(this.lnklblTerms);
            this.Controls.Add(this.chkBoxTerms);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.BtnSubmit);
            this.Controls.Add(this.txtYourName);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.lblYourName);
            this.Controls.Add(this.lblCompanyName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register";
            this.Load += new System.EventHandler(this.FrmRegister_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
