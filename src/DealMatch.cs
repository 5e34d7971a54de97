/*
 * Shows one deal side by side: the locally stored row on the left and the cloud copy, fetched by
 * DealSynchronization, on the right, with all their value controls disabled. Load binds the
 * dropdowns first, then reads both deal ids from FrmSynchedDealUpdate, fills each panel and marks
 * a side "Changed" when its last modification is later than its last sync. The >> and << buttons
 * copy the shown values across and set the static direction flags. Save reads those flags and
 * either sends the local row to the cloud service or writes the cloud deal into local storage.
 * After a successful save it disposes the form and reloads the grids on the FrmSynchedDealUpdate
 * instance held by DealSync.
 */
using System;
using System.Windows.Forms;
using OutlookAddIn3.Classes;
using System.Data;
using OutlookAddIn3.Common;
using OutlookAddIn3.Sync;

namespace OutlookAddIn3
{
    public partial class DealMatch : Form
    {
        public DealMatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so the chosen direction outlives this form instance. The flags are cleared only
        /// by a save that succeeded.
        /// </summary>
        public static bool outlookDealSwap=false;
        /// <summary>
        /// Set by &lt;&lt;: with outlookDealSwap false, Save writes the loaded cloud deal into the
        /// local record.
        /// </summary>
        public static bool cloudDealSwap = false;
         /// <summary>
         /// Filled by Load from DealBL.GetDealByDealId; Load and Save read only row 0, and Save
         /// relies on Load having set it.
         /// </summary>
         private DataTable outlookDealdata;
        /// <summary>
        /// Null when the cloud lookup found nothing; in the cloud-to-local branch Save edits this
        /// same object before storing it.
        /// </summary>
        private ServiceReference1.DealDetail cloudDeal;

        /// <summary>
        /// The two branches test opposite flag pairs, so at most one runs per click; the flags also
        /// decide the message shown at the end.
        /// </summary>
        void BtnSave_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            // Local-to-cloud direction, chosen by >>.
            if (outlookDealSwap==true && cloudDealSwap==false)
            {
                // With no local row nothing is sent, msg stays empty, and because a flag is set no
                // prompt appears either, so the click does nothing visible.
                if (outlookDealdata.Rows.Count > 0)
                {
                    try
                    {
                        DataRow dr = outlookDealdata.Rows[0];
                        // A fresh DealDetail is built instead of editing cloudDeal, so only the
                        // fields copied below are sent. They come from the stored local row, not
                        // from the form controls, so the >> copy only changes what is shown.
                        // DealId comes from cloudDeal, so cloudDeal must be loaded; if it is null,
                        // the exception is caught, logged and shown, and the form stays open.
                        ServiceReference1.DealDetail objDeal = new ServiceReference1.DealDetail();
                        objDeal.DealId = cloudDeal.DealId;

                        // A DBNull column is left unset on objDeal, so that field keeps whatever
                        // default a new DealDetail carries when it is sent.
                        if (dr["BudgetValue"] != DBNull.Value)
                        {
                            objDeal.BudgetValue = Convert.ToDouble(dr["BudgetValue"]);
                        }
                        if (dr["SolutionRatingId"] != DBNull.Value)
                        {
                            objDeal.SolutionRatingId = Convert.ToInt32(dr["SolutionRatingId"]);
                        }
                        if (dr["ForecastDate"] != DBNull.Value)
                        {
                            objDeal.ForecastDate = Convert.ToDateTime(dr["ForecastDate"]);
                        }
                        if (dr["ChanceId"] != DBNull.Value)
                        {
                            objDeal.ChanceId = Convert.ToInt32(dr["ChanceId"]);
                        }
                        // The column may be absent from the table, so it is checked before the row
                        // is indexed, as Load does.
                        if (outlookDealdata.Columns.Contains("LearningId"))
                            if (dr["LearningId"] != DBNull.Value)
                            {
                                objDeal.LearningId = Convert.ToInt32(dr["LearningId"]);
                            }
                        if (dr["BudgetStageId"] != DBNull.Value)
                        {
                            objDeal.BudgetStageId = Convert.ToInt32(dr["BudgetStageId"]);
                        }
                        if (dr["DealStatusId"] != DBNull.Value)
                        {
                            // The stored id is cast straight to the enum, while Load shows it at
                            // index id - 1: DealStatusId 2 is shown at combo index 1 and sent as
                            // enum value 2.
                            objDeal.DealStatus = (ServiceReference1.DealStatus)Convert.ToInt16(dr["DealStatusId"]);
                        }
                        if (dr["QuoteVSBudgetId"] != DBNull.Value)
                        {
                            objDeal.QuoteVSBudgetId = Convert.ToInt32(dr["QuoteVSBudgetId"]);
                        }

                        // Both stamps come from this machine: its clock and the logged-in user's
                        // id.
                        objDeal.LastSynchedDate = DateTime.Now;
                        objDeal.LastModifiedById = Credentials.LoggedCredential.UserId;

                        var dealList = new System.Collections.Generic.List<ServiceReference1.DealDetail>();
                        dealList.Add(objDeal);
                        // The single deal is sent as a one-element list, turned into the array the
                        // service takes by DealSync.MapDealListToArray.
                        DealSynchronization.Service.UpdateDeals(Classes.DealSync.MapDealListToArray(dealList), 1, Classes.Credentials.LoggedCredential);

                        if (outlookDealdata.Rows.Count > 0)
                        {
                            // The local row is marked as synced only after UpdateDeals returned
                            // without throwing; a failure skips this and leaves msg empty.
                            if (outlookDealdata.Rows[0]["DealId"] != null)
                            {
                                long outlookDealId = Convert.ToInt64(outlookDealdata.Rows[0]["DealId"]);
                                DealBL.UpdateDealSyncStatus(outlookDealId, true);
                            }
                        }

                        msg = "Cloud deal has been updated successfully";
                    }
                    catch (Exception ex)
                    {
                        ExceptionLog.LogException(ex.StackTrace);
                        MessageBox.Show("Error:" + ex.Message);
                    }
                }
            }
            // Cloud-to-local direction, chosen by <<.
            if (outlookDealSwap == false && cloudDealSwap == true)
            {
                // The cloud id is read again from FrmSynchedDealUpdate at save time, not kept from
                // Load.
                long cloudDealId = FrmSynchedDealUpdate.cloudDealId;
                // Same reference as cloudDeal, so the DealId change below also changes the field.
                ServiceReference1.DealDetail objDeal = cloudDeal;
                if (outlookDealdata.Rows.Count > 0)
                {
                    if (outlookDealdata.Rows[0]["DealId"] != null)
                    {
                        try
                        {
                            // If the cloud lookup in Load returned null, nothing is saved and msg
                            // stays empty.
                            if (objDeal != null)
                            {
                                // The cloud id is swapped for the local one so DealBL.UpdateDeal
                                // writes the cloud values, as loaded rather than as shown, onto
                                // the local record.
                                objDeal.DealId = Convert.ToInt64(outlookDealdata.Rows[0]["DealId"]);
                                objDeal.LastSynchedDate = DateTime.Now;
                                DealBL.UpdateDeal(objDeal, objDeal.DealId);
                                // The cloud sync time is reported only for a positive cloud id; a
                                // non-positive id still counts as a success locally.
                                if (cloudDealId > 0)
                                {
                                    DealSynchronization.Service.UpdateDealSyncTime(cloudDealId, Credentials.LoggedCredential);
                                }
                                msg = "Personal deal has been updated successfully";
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionLog.LogException(ex.StackTrace);
                            MessageBox.Show("Error:" + ex.Message);
                        }
                    }
                }
            }
            // msg is set only when a branch finished without an exception, so a failed save leaves
            // the form open, with its direction, for another try.
            if (msg != string.Empty)
            {
                // Dispose closes the form, but this method keeps running to reset the flags and
                // reload the grids.
                this.Dispose();
            }

            // Both flags false means neither >> nor << has been clicked since the last successful
            // save.
            if(outlookDealSwap==false && cloudDealSwap==false)
            {
                MessageBox.Show("Please click >> or << to update changes accordingly.");    
            }
            else if (msg != string.Empty) { outlookDealSwap = false; cloudDealSwap = false; DealSync.frmSynchedDealUpdate.LoadGrids(); }
        }

        /// <summary>
        /// The form is found by its designer Name "DealMatch" among the open forms; the static
        /// flags are not reset here, so a later instance starts with this direction.
        /// </summary>
        void BtnCancel_Click(object sender, EventArgs e)
        {
            DealMatch frmDealMatch = (DealMatch)Application.OpenForms["DealMatch"];
            frmDealMatch.Close();
        }

        /// <summary>
        /// Copies only what is shown; Save takes its values from the stored row. Copying
        /// SelectedIndex works because each combo pair is bound to copies of one seed table, so
        /// positions line up.
        /// </summary>
        void BtnGotoCloud_Click(object sender, EventArgs e)
        {
            try
            {
                txtCloudAccountName.Text = txtOutAccountName.Text;
                txtCloudDealValue.Text = txtOutDealValue.Text;
                txtCloudBudgetValue.Text = txtOutBudgetValue.Text;
                cbCloudSolutionRating.SelectedIndex = cbSolutionRating.SelectedIndex;
                // The date moves as short-date text, so any time part is dropped.
                dTPCloudForcastDate.Text = dTPForcastDate.Text;
                cbCloudChance.SelectedIndex = cbOurChance.SelectedIndex;
                cbCloudBudgetStage.SelectedIndex = cbBudgetStage.SelectedIndex;
                cbCloudDealStatus.SelectedIndex = cbDealStatus.SelectedIndex;
                cbCloudLearning.SelectedIndex = cbLearning.SelectedIndex;
                outlookDealSwap = true;
                cloudDealSwap = false;
                // Only >> is disabled; << stays usable and flips the flags back to the other
                // direction.
                btnGotoCloud.Enabled = false;
            }catch(Exception ex){
                // An exception thrown before the flag lines leaves the direction unchanged and is
                // only logged, with no message to the user.
                ExceptionLog.LogException(ex.StackTrace);
            }
        }

        /// <summary>
        /// Mirror of &gt;&gt;: copies the cloud panel's shown values onto the local panel and
        /// selects the cloud-to-local direction.
        /// </summary>
        void BtnGotoPersonal_Click(object sender, EventArgs e)
        {
            try
            {
                txtOutAccountName.Text = txtCloudAccountName.Text;
                txtOutDealValue.Text = txtCloudDealValue.Text;
                txtOutBudgetValue.Text = txtCloudBudgetValue.Text;
                cbSolutionRating.SelectedIndex = cbCloudSolutionRating.SelectedIndex;
                dTPForcastDate.Text = dTPCloudForcastDate.Text;
                cbOurChance.SelectedIndex = cbCloudChance.SelectedIndex;
                cbBudgetStage.SelectedIndex = cbCloudBudgetStage.SelectedIndex;
                cbDealStatus.SelectedIndex = cbCloudDealStatus.SelectedIndex;
                cbLearning.SelectedIndex = cbCloudLearning.SelectedIndex;
                outlookDealSwap = false;
                cloudDealSwap = true;
                btnGotoPersonal.Enabled = false;
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.StackTrace);
            }
        }

        /// <summary>
        /// Any exception while loading is handled by the catch at the end, which closes the form.
        /// </summary>
        void DealMatch_Load(object sender, EventArgs e)
        {
            try
            {
                // Dropdowns must be bound before any SelectedIndex below is set; on an empty combo
                // an index of 0 or more throws and the catch closes the form.
                LoadDropDowns();

                long cloudDealId = FrmSynchedDealUpdate.cloudDealId;
                long outlookDealId = FrmSynchedDealUpdate.outlookDealId;

                outlookDealdata = DealBL.GetDealByDealId(outlookDealId);

                if (outlookDealdata.Rows.Count > 0)
                {
                    // Both default to DateTime.MinValue, so a missing LastSynchedOn with a present
                    // LastmodifiedOn shows "Changed", while two missing dates compare equal and
                    // show nothing.
                    DateTime LastModificationDate = new DateTime();
                    DateTime LastSynchedDate = new DateTime();

                    if (outlookDealdata.Columns.Contains("LastSynchedOn") && outlookDealdata.Rows[0]["LastSynchedOn"] != DBNull.Value)
                    {
                        LastSynchedDate = Convert.ToDateTime(outlookDealdata.Rows[0]["LastSynchedOn"]);
                    }

                    if (outlookDealdata.Columns.Contains("LastmodifiedOn") && outlookDealdata.Rows[0]["LastmodifiedOn"] != DBNull.Value)
                    {
                        LastModificationDate = Convert.ToDateTime(outlookDealdata.Rows[0]["LastmodifiedOn"]);
                    }

                    if (System.DateTime.Compare(LastModificationDate, LastSynchedDate) > 0)
                    {
                        label1.Text = "Changed";
                        label1.BackColor = System.Drawing.Color.Cyan;
                    }

                    txtOutAccountName.Text = outlookDealdata.Rows[0]["AccountName"].ToString();
                    // Both the deal value and budget value boxes show BudgetValue; the cloud panel
                    // does the same.
                    txtOutDealValue.Text = outlookDealdata.Rows[0]["BudgetValue"].ToString();
                    txtOutBudgetValue.Text = outlookDealdata.Rows[0]["BudgetValue"].ToString();
                    if (outlookDealdata.Rows[0]["SolutionRatingId"] != DBNull.Value)
                    {
                        // The id is used directly as a 0-based position: SolutionRatingId 2
                        // selects the third seed row. Chance, budget stage and learning ids are
                        // placed the same way.
                        cbSolutionRating.SelectedIndex = Convert.ToInt32(outlookDealdata.Rows[0]["SolutionRatingId"]);
                    }
                    // ForecastDate has no DBNull check; a null value makes Convert.ToDateTime
                    // throw, and the catch closes the form.
                    dTPForcastDate.Text = Convert.ToDateTime(outlookDealdata.Rows[0]["ForecastDate"]).ToShortDateString();
                    if (outlookDealdata.Rows[0]["ChanceId"] != DBNull.Value)
                    {
                        cbOurChance.SelectedIndex = Convert.ToInt32(outlookDealdata.Rows[0]["ChanceId"]);
                    }
                    if (outlookDealdata.Rows[0]["BudgetStageId"] != DBNull.Value)
                    {
                        cbBudgetStage.SelectedIndex = Convert.ToInt32(outlookDealdata.Rows[0]["BudgetStageId"]);
                    }
                    if (outlookDealdata.Columns.Contains("LearningId"))
                        if (outlookDealdata.Rows[0]["LearningId"] != DBNull.Value)
                        {
                            cbLearning.SelectedIndex = Convert.ToInt32(outlookDealdata.Rows[0]["LearningId"]);
                        }
                    if (outlookDealdata.Rows[0]["DealStatusId"] != DBNull.Value)
                    {
                        // Deal status ids are shifted down by one: DealStatusId 1 selects index 0.
                        cbDealStatus.SelectedIndex = Convert.ToInt32(outlookDealdata.Rows[0]["DealStatusId"]) - 1;
                    }
                }
                // Fetched even when no local row was found, leaving the left panel empty.
                cloudDeal = DealSynchronization.GetCloudDealByDealId(cloudDealId);
                if (cloudDeal != null)
                {
                    txtCloudAccountName.Text = cloudDeal.AccountName;
                    txtCloudDealValue.Text = cloudDeal.BudgetValue.ToString();
                    txtCloudBudgetValue.Text = cloudDeal.BudgetValue.ToString();
                    // Cloud ids are placed by position as on the local side, with no null handling
                    // since they are read as plain values.
                    cbCloudSolutionRating.SelectedIndex = cloudDeal.SolutionRatingId;
                    dTPCloudForcastDate.Text = cloudDeal.ForecastDate.ToShortDateString();
                    cbCloudChance.SelectedIndex = cloudDeal.ChanceId;
                    cbCloudBudgetStage.SelectedIndex = cloudDeal.BudgetStageId;
                    cbCloudLearning.SelectedIndex = cloudDeal.LearningId;
                    cbCloudDealStatus.SelectedIndex = Convert.ToInt32(cloudDeal.DealStatus) - 1;
                    // The cloud side's "Changed" mark uses the dates the service returned, with
                    // the same later-than-sync rule as the local side.
                    if (System.DateTime.Compare(cloudDeal.LastModificationDate, cloudDeal.LastSynchedDate) > 0)
                    {
                        label2.Text = "Changed";
                        label2.BackColor = System.Drawing.Color.Cyan;
                    }
                }
            }
            catch (Exception ex)
            {
                // A half-loaded screen would save or copy what it does not show, so it closes.
                ExceptionLog.LogException(ex.StackTrace);
                MessageBox.Show("Error:" + ex.Message);
                Close();
            }
        }

        /// <summary>
        /// Each pair of combos gets its own table instance, a Copy or a second seed call, because
        /// two combos bound to one DataTable on a form share a binding position and would move
        /// together.
        /// </summary>
        void LoadDropDowns()
        {
            try
            {
                DataTable dtBudgetsStageSeed = DealBL.GetBudgetStageSeed();
                DataTable dtBudgetsStageSeedOut = dtBudgetsStageSeed.Copy();
                cbBudgetStage.DataSource = dtBudgetsStageSeed;
                cbBudgetStage.DisplayMember = "BudgetStageValue";
                cbBudgetStage.ValueMember = "BudgetStageId";

                cbCloudBudgetStage.DataSource = dtBudgetsStageSeedOut;
                cbCloudBudgetStage.DisplayMember = "BudgetStageValue";
                cbCloudBudgetStage.ValueMember = "BudgetStageId";

                DataTable dtLearningSeed = DealBL.GetLearningSeed();
                DataTable dtLearningSeedOut = dtLearningSeed.Copy();
                cbLearning.DataSource = dtLearningSeed;
                cbLearning.DisplayMember = "LearningValue";
                cbLearning.ValueMember = "LearningId";

                cbCloudLearning.DataSource = dtLearningSeedOut;
                cbCloudLearning.DisplayMember = "LearningValue";
                cbCloudLearning.ValueMember = "LearningId";

                DataTable dtChanceSeed = DealBL.GetChanceValueSeed();
                DataTable dtChanceSeedOut = dtChanceSeed.Copy();
                cbOurChance.DataSource = dtChanceSeed;
                cbOurChance.DisplayMember = "ChanceValue";
                cbOurChance.ValueMember = "ChanceId";

                cbCloudChance.DataSource = dtChanceSeedOut;
                cbCloudChance.DisplayMember = "ChanceValue";
                cbCloudChance.ValueMember = "ChanceId";

                DataTable dtSolutionRatingSeed = DealBL.GetSolutionRatingSeed();
                cbSolutionRating.DataSource = dtSolutionRatingSeed;
                cbSolutionRating.DisplayMember = "SolutionRatingValue";
                cbSolutionRating.ValueMember = "SolutionRatingId";

                DataTable dtSolutionRatingSeedOut = dtSolutionRatingSeed.Copy();
                cbCloudSolutionRating.DataSource = dtSolutionRatingSeedOut;
                cbCloudSolutionRating.DisplayMember = "SolutionRatingValue";
                cbCloudSolutionRating.ValueMember = "SolutionRatingId";

                cbDealStatus.DataSource = DealBL.GetDealStatusSeed();
                cbDealStatus.DisplayMember = "DealStatusName";
                cbDealStatus.ValueMember = "DealStatusId";

                cbCloudDealStatus.DataSource = DealBL.GetDealStatusSeed();
                cbCloudDealStatus.DisplayMember = "DealStatusName";
                cbCloudDealStatus.ValueMember = "DealStatusId";
            }
            catch (Exception ex)
            {
                // Failures are only logged here; Load then finds unbound combos, its first
                // SelectedIndex set throws, and the form closes.
                ExceptionLog.LogException(ex.StackTrace);
            }
        }
    }
}
