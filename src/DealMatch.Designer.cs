namespace OutlookAddIn3
{
    partial class DealMatch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DealMatch));
            this.lblOutAccName = new System.Windows.Forms.Label();
            this.txtOutAccountName = new System.Windows.Forms.TextBox();
            this.txtCloudAccountName = new System.Windows.Forms.TextBox();
            this.lblOutDealStatus = new System.Windows.Forms.Label();
            this.lblOutLearning = new System.Windows.Forms.Label();
            this.txtCloudDealValue = new System.Windows.Forms.TextBox();
            this.txtOutDealValue = new System.Windows.Forms.TextBox();
            this.lblOutDealvalue = new System.Windows.Forms.Label();
            this.lblOutBudgetValue = new System.Windows.Forms.Label();
            this.lblOutSolutionRating = new System.Windows.Forms.Label();
            this.txtCloudBudgetValue = new System.Windows.Forms.TextBox();
            this.txtOutBudgetValue = new System.Windows.Forms.TextBox();
            this.lblOutBudgetStage = new System.Windows.Forms.Label();
            this.lblOutForecastDate = new System.Windows.Forms.Label();
            this.lblOutOurChance = new System.Windows.Forms.Label();
            this.lblCloudOurChance = new System.Windows.Forms.Label();
            this.lblCloudForecastDate = new System.Windows.Forms.Label();
            this.lblCloudBudgetStage = new System.Windows.Forms.Label();
            this.lblCloudSolutionRating = new System.Windows.Forms.Label();
            this.lblCloudBudgetValue = new System.Windows.Forms.Label();
            this.lblCloudDealValue = new System.Windows.Forms.Label();
            this.lblCloudLearning = new System.Windows.Forms.Label();
            this.lblCLoudDealStatus = new System.Windows.Forms.Label();
            this.lblCloudAccountName = new System.Windows.Forms.Label();
            this.groupBoxOutlookDeal = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbOurChance = new System.Windows.Forms.ComboBox();
            this.cbLearning = new System.Windows.Forms.ComboBox();
            this.cbBudgetStage = new System.Windows.Forms.ComboBox();
            this.cbDealStatus = new System.Windows.Forms.ComboBox();
            this.cbSolutionRating = new System.Windows.Forms.ComboBox();
            this.dTPForcastDate = new System.Windows.Forms.DateTimePicker();
            this.groupBoxCloudDeal = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCloudLearning = new System.Windows.Forms.ComboBox();
            this.cbCloudBudgetStage = new System.Windows.Forms.ComboBox();
            this.cbCloudDealStatus = new System.Windows.Forms.ComboBox();
            this.cbCloudChance = new System.Windows.Forms.ComboBox();
            this.cbCloudSolutionRating = new System.Windows.Forms.ComboBox();
            this.dTPCloudForcastDate = new System.Windows.Forms.DateTimePicker();
            this.btnGotoCloud = new System.Windows.Forms.Button();
            this.btnGotoPersonal = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblMsgDealMatch = new System.Windows.Forms.Label();
            this.groupBoxOutlookDeal.SuspendLayout();
            this.groupBoxCloudDeal.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOutAccName
            // 
            this.lblOutAccName.AutoSize = true;
            this.lblOutAccName.Location = new System.Drawing.Point(15, 28);
            this.lblOutAccName.Name = "lblOutAccName";
            this.lblOutAccName.Size = new System.Drawing.Size(78, 13);
            this.lblOutAccName.TabIndex = 0;
            this.lblOutAccName.Text = "Account Name";
            // 
            // txtOutAccountName
            // 
            this.txtOutAccountName.Enabled = false;
            this.txtOutAccountName.Location = new System.Drawing.Point(116, 28);
            this.txtOutAccountName.Name = "txtOutAccountName";
            this.txtOutAccountName.Size = new System.Drawing.Size(120, 20);
            this.txtOutAccountName.TabIndex = 1;
            // 
            // txtCloudAccountName
            // 
            this.txtCloudAccountName.Enabled = false;
            this.txtCloudAccountName.Location = new System.Drawing.Point(122, 28);
            this.txtCloudAccountName.Name = "txtCloudAccountName";
            this.txtCloudAccountName.Size = new System.Drawing.Size(120, 20);
            this.txtCloudAccountName.TabIndex = 3;
            // 
            // lblOutDealStatus
            // 
            this.lblOutDealStatus.AutoSize = true;
            this.lblOutDealStatus.Location = new System.Drawing.Point(15, 65);
            this.lblOutDealStatus.Name = "lblOutDealStatus";
            this.lblOutDealStatus.Size = new System.Drawing.Size(62, 13);
            this.lblOutDealStatus.TabIndex = 4;
            this.lblOutDealStatus.Text = "Deal Status";
            // 
            // lblOutLearning
            // 
            this.lblOutLearning.AutoSize = true;
            this.lblOutLearning.Location = new System.Drawing.Point(15, 102);
            this.lblOutLearning.Name = "lblOutLearning";
            this.lblOutLearning.Size = new System.Drawing.Size(48, 13);
            this.lblOutLearning.TabIndex = 8;
            this.lblOutLearning.Text = "Learning";
            // 
            // txtCloudDealValue
            // 
            this.txtCloudDealValue.Enabled = false;
            this.txtCloudDealValue.Location = new System.Drawing.Point(124, 132);
            this.txtCloudDealValue.Name = "txtCloudDealValue";
            this.txtCloudDealValue.Size = new System.Drawing.Size(118, 20);
            this.txtCloudDealValue.TabIndex = 15;
            // 
            // txtOutDealValue
            // 
            this.txtOutDealValue.Enabled = false;
            this.txtOutDealValue.Location = new System.Drawing.Point(116, 132);
            this.txtOutDealValue.Name = "txtOutDealValue";
            this.txtOutDealValue.Size = new System.Drawing.Size(120, 20);
            this.txtOutDealValue.TabIndex = 13;
            // 
            // lblOutDealvalue
            // 
            this.lblOutDealvalue.AutoSize = true;
            this.lblOutDealvalue.Location = new System.Drawing.Point(15, 135);
            this.lblOutDealvalue.Name = "lblOutDealvalue";
            this.lblOutDealvalue.Size = new System.Drawing.Size(59, 13);
            this.lblOutDealvalue.TabIndex = 12;
            this.lblOutDealvalue.Text = "Deal Value";
            // 
            // lblOutBudgetValue
            // 
            this.lblOutBudgetValue.AutoSize = true;
            this.lblOutBudgetValue.Location = new System.Drawing.Point(15, 239);
            this.lblOutBudgetValue.Name = "lblOutBudgetValue";
            this.lblOutBudgetValue.Size = new System.Drawing.Size(71, 13);
            this.lblOutBudgetValue.TabIndex = 16;
            this.lblOutBudgetValue.Text = "Budget Value";
            // 
            // lblOutSolutionRating
            // 
            this.lblOutSolutionRating.AutoSize = true;
            this.lblOutSolutionRating.Location = new System.Drawing.Point(15, 169);
            this.lblOutSolutionRating.Name = "lblOutSolutionRating";
            this.lblOutSolutionRating.Size = new System.Drawing.Size(96, 13);
            this.lblOutSolutionRating.TabIndex = 20;
            this.lblOutSolutionRating.Text = "Solution Presented";
            // 
            // txtCloudBudgetValue
            // 
            this.txtCloudBudgetValue.Enabled = false;
            this.txtCloudBudgetValue.Location = new System.Drawing.Point(124, 236);
            this.txtCloudBudgetValue.Name = "txtCloudBudgetValue";
            this.txtCloudBudgetValue.Size = new System.Drawing.Size(118, 20);
            this.txtCloudBudgetValue.TabIndex = 27;
            // 
            // txtOutBudgetValue
            // 
            this.txtOutBudgetValue.Enabled = false;
            this.txtOutBudgetValue.Location = new System.Drawing.Point(116, 236);
            this.txtOutBudgetValue.Name = "txtOutBudgetValue";
            this.txtOutBudgetValue.Size = new System.Drawing.Size(120, 20);
            this.txtOutBudgetValue.TabIndex = 25;
            // 
            // lblOutBudgetStage
            // 
            this.lblOutBudgetStage.AutoSize = true;
            this.lblOutBudgetStage.Location = new System.Drawing.Point(15, 203);
            this.lblOutBudgetStage.Name = "lblOutBudgetStage";
            this.lblOutBudgetStage.Size = new System.Drawing.Size(72, 13);
            this.lblOutBudgetStage.TabIndex = 24;
            this.lblOutBudgetStage.Text = "Budget Stage";
            // 
            // lblOutForecastDate
            // 
            this.lblOutForecastDate.AutoSize = true;
            this.lblOutForecastDate.Location = new System.Drawing.Point(15, 275);
            this.lblOutForecastDate.Name = "lblOutForecastDate";
            this.lblOutForecastDate.Size = new System.Drawing.Size(74, 13);
            this.lblOutForecastDate.TabIndex = 28;
            this.lblOutForecastDate.Text = "Forecast Date";
            // 
            // lblOutOurChance
            // 
            this.lblOutOurChance.AutoSize = true;
            this.lblOutOurChance.Location = new System.Drawing.Point(15, 305);
            this.lblOutOurChance.Name = "lblOutOurChance";
            this.lblOutOurChance.Size = new System.Drawing.Size(64, 13);
            this.lblOutOurChance.TabIndex = 32;
            this.lblOutOurChance.Text = "Our Chance";
            // 
            // lblCloudOurChance
            // 
            this.lblCloudOurChance.AutoSize = true;
            this.lblCloudOurChance.Location = new System.Drawing.Point(18, 305);
            this.lblCloudOurChance.Name = "lblCloudOurChance";
            this.lblCloudOurChance.Size = new System.Drawing.Size(64, 13);
            this.lblCloudOurChance.TabIndex = 44;
            this.lblCloudOurChance.Text = "Our Chance";
            // 
            // lblCloudForecastDate
            // 
            this.lblCloudForecastDate.AutoSize = true;
            this.lblCloudForecastDate.Location = new System.Drawing.Point(18, 275);
            this.lblCloudForecastDate.Name = "lblCloudForecastDate";
            this.lblCloudForecastDate.Size = new System.Drawing.Size(74, 13);
            this.lblCloudForecastDate.TabIndex = 43;
            this.lblCloudForecastDate.Text = "Forecast Date";
            // 
            // lblCloudBudgetStage
            // 
            this.lblCloudBudgetStage.AutoSize = true;
            this.lblCloudBudgetStage.Location = new System.Drawing.Point(18, 203);
            this.lblCloudBudgetStage.Name = "lblCloudBudgetStage";
            this.lblCloudBudgetStage.Size = new System.Drawing.Size(72, 13);
            this.lblCloudBudgetStage.TabIndex = 42;
            this.lblCloudBudgetStage.Text = "Budget Stage";
            // 
            // lblCloudSolutionRating
            // 
            this.lblCloudSolutionRating.AutoSize = true;
            this.lblCloudSolutionRating.Location = new System.Drawing.Point(18, 169);
            this.lblCloudSolutionRating.Name = "lblCloudSolutionRating";
            this.lblCloudSolutionRating.Size = new System.Drawing.Size(96, 13);
            this.lblCloudSolutionRating.TabIndex = 41;
            this.lblCloudSolutionRating.Text = "Solution Presented";
            // 
            // lblCloudBudgetValue
            // 
            this.lblCloudBudgetValue.AutoSize = true;
            this.lblCloudBudgetValue.Location = new System.Drawing.Point(18, 239);
            this.lblCloudBudgetValue.Name = "lblCloudBudgetValue";
            this.lblCloudBudgetValue.Size = new System.Drawing.Size(71, 13);
            this.lblCloudBudgetValue.TabIndex = 40;
            this.lblCloudBudgetValue.Text = "Budget Value";
            // 
            // lblCloudDealValue
            // 
            this.lblCloudDealValue.AutoSize = true;
            this.lblCloudDealValue.Location = new System.Drawing.Point(18, 135);
            this.lblCloudDealValue.Name = "lblCloudDealValue";
            this.lblCloudDealValue.Size = new System.Drawing.Size(59, 13);
            this.lblCloudDealValue.TabIndex = 39;
            this.lblCloudDealValue.Text = "Deal Value";
            // 
            // lblCloudLearning
            // 
            this.lblCloudLearning.AutoSize = true;
            this.lblCloudLearning.Location = new System.Drawing.Point(18, 102);
            this.lblCloudLearning.Name = "lblCloudLearning";
            this.lblCloudLearning.Size = new System.Drawing.Size(48, 13);
            this.lblCloudLearning.TabIndex = 38;
            this.lblCloudLearning.Text = "Learning";
            // 
            // lblCLoudDealStatus
            // 
            this.lblCLoudDealStatus.AutoSize = true;
            this.lblCLoudDealStatus.Location = new System.Drawing.Point(18, 65);
            this.lblCLoudDealStatus.Name = "lblCLoudDealStatus";
            this.lblCLoudDealStatus.Size = new System.Drawing.Size(62, 13);
            this.lblCLoudDealStatus.TabIndex = 37;
            this.lblCLoudDealStatus.Text = "Deal Status";
            // 
            // lblCloudAccountName
            // 
            this.lblCloudAccountName.AutoSize = true;
            this.lblCloudAccountName.Location = new System.Drawing.Point(18, 31);
            this.lblCloudAccountName.Name = "lblCloudAccountName";
            this.lblCloudAccountName.Size = new System.Drawing.Size(78, 13);
            this.lblCloudAccountName.TabIndex = 36;
            this.lblCloudAccountName.Text = "Account Name";
            // 
            // groupBoxOutlookDeal
            // 
            this.groupBoxOutlookDeal.Controls.Add(this.label1);
            this.groupBoxOutlookDeal.Controls.Add(this.cbOurChance);
            this.groupBoxOutlookDeal.Controls.Add(this.cbLearning);
            this.groupBoxOutlookDeal.Controls.Add(this.cbBudgetStage);
            this.groupBoxOutlookDeal.Controls.Add(this.cbDealStatus);
            this.groupBoxOutlookDeal.Controls.Add(this.cbSolutionRating);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutAccName);
            this.groupBoxOutlookDeal.Controls.Add(this.dTPForcastDate);
            this.groupBoxOutlookDeal.Controls.Add(this.txtOutAccountName);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutDealStatus);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutLearning);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutDealvalue);
            this.groupBoxOutlookDeal.Controls.Add(this.txtOutDealValue);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutBudgetValue);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutSolutionRating);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutOurChance);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutBudgetStage);
            this.groupBoxOutlookDeal.Controls.Add(this.txtOutBudgetValue);
            this.groupBoxOutlookDeal.Controls.Add(this.lblOutForecastDate);
            this.groupBoxOutlookDeal.Location = new System.Drawing.Point(26, 29);
            this.groupBoxOutlookDeal.Name = "groupBoxOutlookDeal";
            this.groupBoxOutlookDeal.Size = new System.Drawing.Size(250, 339);
            this.groupBoxOutlookDeal.TabIndex = 45;
            this.groupBoxOutlookDeal.TabStop = false;
            this.groupBoxOutlookDeal.Text = "Deal in Teldatro Lite (Outlook)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 55;
            // 
            // cbOurChance
            // 
            this.cbOurChance.Enabled = false;
            this.cbOurChance.FormattingEnabled = true;
            this.cbOurChance.Location = new System.Drawing.Point(117, 302);
            this.cbOurChance.Name = "cbOurChance";
            this.cbOurChance.Size = new System.Drawing.Size(121, 21);
            this.cbOurChance.TabIndex = 54;
            // 
            // cbLearning
            // 
            this.cbLearning.Enabled = false;
            this.cbLearning.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLearning.FormattingEnabled = true;
            this.cbLearning.Location = new System.Drawing.Point(117, 99);
            this.cbLearning.Name = "cbLearning";
            this.cbLearning.Size = new System.Drawing.Size(121, 22);
            this.cbLearning.TabIndex = 52;
            // 
            // cbBudgetStage
            // 
            this.cbBudgetStage.Enabled = false;
            this.cbBudgetStage.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBudgetStage.FormattingEnabled = true;
            this.cbBudgetStage.Location = new System.Drawing.Point(117, 199);
            this.cbBudgetStage.Name = "cbBudgetStage";
            this.cbBudgetStage.Size = new System.Drawing.Size(121, 22);
            this.cbBudgetStage.TabIndex = 52;
            // 
            // cbDealStatus
            // 
            this.cbDealStatus.Enabled = false;
            this.cbDealStatus.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDealStatus.FormattingEnabled = true;
            this.cbDealStatus.Location = new System.Drawing.Point(117, 62);
            this.cbDealStatus.Name = "cbDealStatus";
            this.cbDealStatus.Size = new System.Drawing.Size(121, 22);
            this.cbDealStatus.TabIndex = 51;
            // 
            // cbSolutionRating
            // 
            this.cbSolutionRating.Enabled = false;
            this.cbSolutionRating.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSolutionRating.FormattingEnabled = true;
            this.cbSolutionRating.Location = new System.Drawing.Point(117, 165);
            this.cbSolutionRating.Name = "cbSolutionRating";
            this.cbSolutionRating.Size = new System.Drawing.Size(121, 22);
            this.cbSolutionRating.TabIndex = 51;
            // 
            // dTPForcastDate
            // 
            this.dTPForcastDate.Enabled = false;
            this.dTPForcastDate.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dTPForcastDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTPForcastDate.Location = new System.Drawing.Point(117, 270);
            this.dTPForcastDate.Name = "dTPForcastDate";
            this.dTPForcastDate.Size = new System.Drawing.Size(121, 20);
            this.dTPForcastDate.TabIndex = 53;
            // 
            // groupBoxCloudDeal
            // 
            this.groupBoxCloudDeal.Controls.Add(this.label2);
            this.groupBoxCloudDeal.Controls.Add(this.cbCloudLearning);
            this.groupBoxCloudDeal.Controls.Add(this.cbCloudBudgetStage);
            this.groupBoxCloudDeal.Controls.Add(this.cbCloudDealStatus);
            this.groupBoxCloudDeal.Controls.Add(this.cbCloudChance);
            this.groupBoxCloudDeal.Controls.Add(this.cbCloudSolutionRating);
            this.groupBoxCloudDeal.Controls.Add(this.dTPCloudForcastDate);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudAccountName);
            this.groupBoxCloudDeal.Controls.Add(this.txtCloudAccountName);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudOurChance);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudForecastDate);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudBudgetStage);
            this.groupBoxCloudDeal.Controls.Add(this.txtCloudDealValue);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudSolutionRating);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudBudgetValue);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudDealValue);
            this.groupBoxCloudDeal.Controls.Add(this.txtCloudBudgetValue);
            this.groupBoxCloudDeal.Controls.Add(this.lblCloudLearning);
            this.groupBoxCloudDeal.Controls.Add(this.lblCLoudDealStatus);
            this.groupBoxCloudDeal.Location = new System.Drawing.Point(349, 29);
            this.groupBoxCloudDeal.Name = "groupBoxCloudDeal";
            this.groupBoxCloudDeal.Size = new System.Drawing.Size(257, 339);
            this.groupBoxCloudDeal.TabIndex = 46;
            this.groupBoxCloudDeal.TabStop = false;
            this.groupBoxCloudDeal.Text = "Deal in Teldatro CRM (Online)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(122, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 61;
            // 
            // cbCloudLearning
            // 
            this.cbCloudLearning.Enabled = false;
            this.cbCloudLearning.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCloudLearning.FormattingEnabled = true;
            this.cbCloudLearning.Location = new System.Drawing.Point(122, 99);
            this.cbCloudLearning.Name = "cbCloudLearning";
            this.cbCloudLearning.Size = new System.Drawing.Size(121, 22);
            this.cbCloudLearning.TabIndex = 57;
            // 
            // cbCloudBudgetStage
            // 
            this.cbCloudBudgetStage.Enabled = false;
            this.cbCloudBudgetStage.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCloudBudgetStage.FormattingEnabled = true;
            this.cbCloudBudgetStage.Location = new System.Drawing.Point(124, 199);
            this.cbCloudBudgetStage.Name = "cbCloudBudgetStage";
            this.cbCloudBudgetStage.Size = new System.Drawing.Size(118, 22);
            this.cbCloudBudgetStage.TabIndex = 58;
            // 
            // cbCloudDealStatus
            // 
            this.cbCloudDealStatus.Enabled = false;
            this.cbCloudDealStatus.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCloudDealStatus.FormattingEnabled = true;
            this.cbCloudDealStatus.Location = new System.Drawing.Point(122, 62);
            this.cbCloudDealStatus.Name = "cbCloudDealStatus";
            this.cbCloudDealStatus.Size = new System.Drawing.Size(121, 22);
            this.cbCloudDealStatus.TabIndex = 56;
            // 
            // cbCloudChance
            // 
            this.cbCloudChance.Enabled = false;
            this.cbCloudChance.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCloudChance.FormattingEnabled = true;
            this.cbCloudChance.Location = new System.Drawing.Point(124, 302);
            this.cbCloudChance.Name = "cbCloudChance";
            this.cbCloudChance.Size = new System.Drawing.Size(118, 22);
            this.cbCloudChance.TabIndex = 60;
            // 
            // cbCloudSolutionRating
            // 
            this.cbCloudSolutionRating.Enabled = false;
            this.cbCloudSolutionRating.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCloudSolutionRating.FormattingEnabled = true;
            this.cbCloudSolutionRating.Location = new System.Drawing.Point(124, 160);
            this.cbCloudSolutionRating.Name = "cbCloudSolutionRating";
            this.cbCloudSolutionRating.Size = new System.Drawing.Size(118, 22);
            this.cbCloudSolutionRating.TabIndex = 55;
            // 
            // dTPCloudForcastDate
            // 
            this.dTPCloudForcastDate.Enabled = false;
            this.dTPCloudForcastDate.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dTPCloudForcastDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTPCloudForcastDate.Location = new System.Drawing.Point(124, 270);
            this.dTPCloudForcastDate.Name = "dTPCloudForcastDate";
            this.dTPCloudForcastDate.Size = new System.Drawing.Size(118, 20);
            this.dTPCloudForcastDate.TabIndex = 59;
            // 
            // btnGotoCloud
            // 
            this.btnGotoCloud.Location = new System.Drawing.Point(291, 131);
            this.btnGotoCloud.Name = "btnGotoCloud";
            this.btnGotoCloud.Size = new System.Drawing.Size(43, 23);
            this.btnGotoCloud.TabIndex = 47;
            this.btnGotoCloud.Text = ">>";
            this.btnGotoCloud.UseVisualStyleBackColor = true;
            this.btnGotoCloud.Click += new System.EventHandler(this.BtnGotoCloud_Click);
            // 
            // btnGotoPersonal
            // 
            this.btnGotoPersonal.Location = new System.Drawing.Point(291, 154);
            this.btnGotoPersonal.Name = "btnGotoPersonal";
            this.btnGotoPersonal.Size = new System.Drawing.Size(43, 23);
            this.btnGotoPersonal.TabIndex = 48;
            this.btnGotoPersonal.Text = "<<";
            this.btnGotoPersonal.UseVisualStyleBackColor = true;
            this.btnGotoPersonal.Click += new System.EventHandler(this.BtnGotoPersonal_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 388);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::OutlookAddIn3.Properties.Resources.btnsave1;
            this.btnSave.Location = new System.Drawing.Point(201, 388);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 49;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // lblMsgDealMatch
            // 
            this.lblMsgDealMatch.AutoSize = true;
            this.lblMsgDealMatch.Font = new System.Drawing.Font("Corbel", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblMsgDealMatch.Location = new System.Drawing.Point(144, 0);
            this.lblMsgDealMatch.Name = "lblMsgDealMatch";
            this.lblMsgDealMatch.Size = new System.Drawing.Size(313, 15);
            this.lblMsgDealMatch.TabIndex = 51;
            this.lblMsgDealMatch.Text = "Please click  >>  or  <<  to update changes accordingly.";
            // 
            // DealMatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 430);
            this.Controls.Add(this.lblMsgDealMatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnGotoPersonal);
            this.Controls.Add(this.btnGotoCloud);
            this.Controls.Add(this.groupBoxCloudDeal);
            this.Controls.Add(this.groupBoxOutlookDeal);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DealMatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare and save changes to deals";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DealMatch_Load);
            this.groupBoxOutlookDeal.ResumeLayout(false);
            this.groupBoxOutlookDeal.PerformLayout();
            this.groupBoxCloudDeal.ResumeLayout(false);
            this.groupBoxCloudDeal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOutAccName;
        private System.Windows.Forms.TextBox txtOutAccountName;
        private System.Windows.Forms.TextBox txtCloudAccountName;
        private System.Windows.Forms.Label lblOutDealStatus;
        private System.Windows.Forms.Label lblOutLearning;
        private System.Windows.Forms.TextBox txtCloudDealValue;
        private System.Windows.Forms.TextBox txtOutDealValue;
        private System.Windows.Forms.Label lblOutDealvalue;
        private System.Windows.Forms.Label lblOutBudgetValue;
        private System.Windows.Forms.Label lblOutSolutionRating;
        private System.Windows.Forms.TextBox txtCloudBudgetValue;
        private System.Windows.Forms.TextBox txtOutBudgetValue;
        private System.Windows.Forms.Label lblOutBudgetStage;
        private System.Windows.Forms.Label lblOutForecastDate;
        private System.Windows.Forms.Label lblOutOurChance;
        private System.Windows.Forms.Label lblCloudOurChance;
        private System.Windows.Forms.Label lblCloudForecastDate;
        private System.Windows.Forms.Label lblCloudBudgetStage;
        private System.Windows.Forms.Label lblCloudSolutionRating;
        private System.Windows.Forms.Label lblCloudBudgetValue;
        private System.Windows.Forms.Label lblCloudDealValue;
        private System.Windows.Forms.Label lblCloudLearning;
        private System.Windows.Forms.Label lblCLoudDealStatus;
        private System.Windows.Forms.Label lblCloudAccountName;
        private System.Windows.Forms.GroupBox groupBoxOutlookDeal;
        private System.Windows.Forms.GroupBox groupBoxCloudDeal;
        private System.Windows.Forms.Button btnGotoCloud;
        private System.Windows.Forms.Button btnGotoPersonal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbBudgetStage;
        private System.Windows.Forms.ComboBox cbSolutionRating;
        private System.Windows.Forms.DateTimePicker dTPForcastDate;
        private System.Windows.Forms.ComboBox cbLearning;
        private System.Windows.Forms.ComboBox cbDealStatus;
        private System.Windows.Forms.ComboBox cbCloudLearning;
        private System.Windows.Forms.ComboBox cbCloudBudgetStage;
        private System.Windows.Forms.ComboBox cbCloudDealStatus;
        private System.Windows.Forms.ComboBox cbCloudChance;
        private System.Windows.Forms.ComboBox cbCloudSolutionRating;
        private System.Windows.Forms.DateTimePicker dTPCloudForcastDate;
        private System.Windows.Forms.ComboBox cbOurChance;
        private System.Windows.Forms.Label lblMsgDealMatch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
