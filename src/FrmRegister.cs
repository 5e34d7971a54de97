/*
 * Registers a new account from the Outlook add-in: on load it fills the country list from DealBL
 * and pre-fills the user's name and, when it is a valid e-mail address, the address from the
 * current Outlook session. On Submit the fields are checked, a short account name is built from
 * the company name, and ServiceInstance.CheckValidAccount is called again and again, with a
 * growing numeric suffix, until it returns 0. The chosen short name, the field values and the
 * logged credential then go to CreateNewAccountWithOutlookAddIn, and a positive result shows a
 * success message and disposes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OutlookAddIn3.Common;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace OutlookAddIn3
{
    public partial class FrmRegister : Form
    {
        /// <summary>
        /// Accepts a local part that starts and ends with a letter or digit, then one or more
        /// domain labels of at least two characters each followed by a dot, then a final part of 2
        /// to 9 letters. It is used both on Submit and when deciding whether to pre-fill the
        /// address on load.
        /// </summary>
        private const string EmailPattern = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";

        public FrmRegister()
        {
            InitializeComponent();
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {

            // SelectedIndex must be above 0 because index 0 is the placeholder row inserted by
            // LoadDropDowns, and -1 (an empty list) also fails. Empty boxes are refused, but a box
            // holding only spaces passes.
            if (!string.IsNullOrEmpty(txtCompanyName.Text) && !string.IsNullOrEmpty(txtYourName.Text) && !string.IsNullOrEmpty(txtEmailAddress.Text) && cbCountrySeed.SelectedIndex > 0 && chkBoxTerms.Checked)
            {
                if (!Regex.IsMatch(txtEmailAddress.Text, EmailPattern))
                {
                    MessageBox.Show("Not a valid Email address", "Invalid Email Address");
                    return;
                }

                string accountName = txtCompanyName.Text;
                string clientName = txtYourName.Text;
                string email = txtEmailAddress.Text;
                string country = cbCountrySeed.Text;

                // Only the short name uses the trimmed text; accountName keeps what was typed.
                // Example: "Acme Trading Co" gives "Acme".
                string shortAccountName = GetShortAccountName(txtCompanyName.Text.Trim());

                // Keeps the unsuffixed base so each retry appends to it rather than to the last
                // attempt, giving "Acme", then "Acme1", "Acme2", and so on.
                string shortAccountNameTrimed = shortAccountName;

                short isValidShortAccountName;

                int appendNumberForToShortAccountName = 1;
               
                while (true)
                {
                    try
                    {
                        //Checking for Valid Short Account Name
                        isValidShortAccountName = ServiceInstance.Instance.CheckValidAccount(shortAccountName);
                    }
                    catch (Exception ex)
                    {
                        ExceptionLog.LogException(ex.StackTrace);
                        MessageBox.Show(Common.Message.Registerfail);
                        // This skips the disabling of Submit at the end, so the user can submit
                        // again.
                        return;
                    }

                    // A result of 0 accepts the current name; any other value moves on to the next
                    // suffix.
                    if (isValidShortAccountName == 0)
                    {
                        break;
                    }

                    shortAccountName = shortAccountNameTrimed + appendNumberForToShortAccountName;
                    appendNumberForToShortAccountName++;
                }


                bool isRegisteredNow = false;

                // Only a result above 0 counts as success; 0 or a negative value leaves
                // isRegisteredNow false and shows no message.
                try
                {
                    //Creating New Account From Outlook AddIn
                    if (ServiceInstance.Instance.CreateNewAccountWithOutlookAddIn(accountName, clientName, email, shortAccountName, country, Classes.Credentials.LoggedCredential) > 0)
                    {
                        isRegisteredNow = true;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionLog.LogException(ex.StackTrace);
                    MessageBox.Show(Common.Message.Registerfail);
                    return;
                }

                if (isRegisteredNow)
                {
                    MessageBox.Show(Common.Message.Registersuccess);
                    // Closes the form the same way Cancel does.
                    Dispose();
                }
            }
            else
            {
                // Reports only the first rule that fails, checked in this order: the terms box,
                // then the country, then the text boxes.
                if (!chkBoxTerms.Checked)
                {
                    MessageBox.Show("Please agree to the terms and privacy policy.", "Mandatory field");
                }
                else if (cbCountrySeed.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select a country", "Mandatory field");
                }
                else
                {
                    MessageBox.Show("All fields are mandatory", "Mandatory fields");
                }
                return;
            }
            // This is reached after a success, or after a create that returns no id. The
            // mandatory-field messages, a create that throws and the early returns for an invalid
            // email or a failed name check leave Submit enabled.
            BtnSubmit.Enabled = false;
        }

        /// <summary>
        ///  This method return ShortAccountName
        /// </summary>
        /// <param name="accountName"></param>
        /// <returns></returns>
        private string GetShortAccountName(string accountName)
        {
            // Empty or null input returns an empty string. With more than one space-separated word
            // only the first is kept, otherwise the whole text; either way non-letters are removed
            // and the result is cut to 12 characters. Example: "Blue-River2024Ltd" becomes
            // "BlueRiverLtd" (exactly 12), and "123" becomes "", so the retry loop would then try
            // "", "1", "2".
            string returnString = string.Empty;
            if (!string.IsNullOrEmpty(accountName))
            {
                string[] strings = accountName.Split(' ');
                if (strings.Length > 1)
                {
                    returnString = strings[0];

                    returnString = Regex.Replace(returnString, @"[^a-zA-Z]+", "");

                    if (returnString.Length > 12)
                    {
                        returnString = returnString.Substring(0, 12);
                    }
                }
                else
                {
                    returnString = accountName;

                    returnString = Regex.Replace(returnString, @"[^a-zA-Z]+", "");

                    if (returnString.Length > 12)
                    {
                        returnString = returnString.Substring(0, 12);
                    }
                }
            }
            return returnString;
        }

        private void FrmRegister_Load(object sender, EventArgs e)
        {
            //Load Required DropDowns
            LoadDropDowns();

            Microsoft.Office.Interop.Outlook.Application outlookApplication = OutlookManager.GetOutlookManagerInstanse();

            // The name is always overwritten from the session, while the e-mail box is filled and
            // locked only on a pattern match.
            txtYourName.Text = outlookApplication.Session.CurrentUser.Name;

            // A directory address, such as an Exchange mailbox's, is no e-mail address: the box
            // then stays open for the user to type one.
            if (!string.IsNullOrEmpty(outlookApplication.Session.CurrentUser.Address) && Regex.IsMatch(outlookApplication.Session.CurrentUser.Address, EmailPattern))
            {
                txtEmailAddress.Text = outlookApplication.Session.CurrentUser.Address;
                txtEmailAddress.Enabled = false;
            }

            this.label1.Text = Common.Message.Registerwindowcaption;
        }

        /// <summary>
        ///  This method load Country DropDown
        /// </summary>
        private void LoadDropDowns()
        {
            try
            {
                DataTable dtCountrySeed = DealBL.GetCountrySeed();
                // Only Name is set on the placeholder row; inserting it at position 0 before
                // binding makes it the first item, which Submit treats as no choice.
                DataRow dtrCountrySeed = dtCountrySeed.NewRow();
                dtrCountrySeed["Name"] = "<--Select Country-->";
                dtCountrySeed.Rows.InsertAt(dtrCountrySeed, 0);
                cbCountrySeed.DataSource = dtCountrySeed;
                cbCountrySeed.DisplayMember = "Name";
                cbCountrySeed.ValueMember = "CountryId";
            }
            catch (Exception ex)
            {
                // If loading fails the list stays empty, so SelectedIndex is -1 and Submit keeps
                // answering with the country message.
                ExceptionLog.LogException(ex.StackTrace);
                MessageBox.Show(Common.Message.Registerfail);
            }
        }

        private void lnklblTerms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link visited so it takes the visited colour, then opens the page with the
            // system's default handler for the address.
            lnklblTerms.LinkVisited = true;
             Process.Start("http://www.crmvendor.example/terms-of-services/");
        }

        private void lnklblPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnklblPrivacy.LinkVisited = true;            
            Process.Start("http://www.crmvendor.example/privacy/");     
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing typed is saved; the form is simply disposed.
            Dispose();
        }
    }
}
