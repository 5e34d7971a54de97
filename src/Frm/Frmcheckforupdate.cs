/*
 * Checks a remote service for a newer add-in build when the form loads and, if the user agrees,
 * downloads and starts the installer. The Load handler runs check, which reads this assembly's
 * four-part version, fetches settings through the shared service client and compares the two
 * versions part by part. A confirmed update starts a background WebClient download into the user's
 * Downloads folder, and the completion handler then starts the file and closes the form. The
 * settings field is set in check and read again by both download methods, so check must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using OutlookAddIn3.ServiceReference2;

namespace OutlookAddIn3.Frm
{
    public partial class Frmcheckforupdate : Form
    {      
        public static List<string> info = new List<string>();
        /// <summary>
        /// Created once when the class is first used and shared by every instance of the form.
        /// </summary>
        public static ServiceReference2.IquasarioliveClient Service = Common.ServiceInstance.GetQuasarioLiveInstance();

        /// <summary>
        /// Filled by check and read again later by downloadANDOpen and the completion handler.
        /// </summary>
        OutlookAddIn3.ServiceReference2.OutlookAddinSetting outlookAddinSetting;
        public Frmcheckforupdate()
        {
            InitializeComponent();
        }

        private void Frmcheckforupdate_Load(object sender, EventArgs e)
        {
            check();
        }

        private void check()
        {
            string _updatelocation = string.Empty;
            var version = this.GetType().Assembly.GetName().Version.ToString(4);
            string[] versions = version.Split('.');

            var credential = new ServiceReference2.Credential();
            credential.ShortAccountName = "<short-account-name>";
            credential.UserEmailID = "user@mail.example";
            credential.Password = "<password>";
            try
            {
                outlookAddinSetting = Service.GetOutlookAddinSettings(credential);
            }
            catch (Exception ex)
            {
                // On a service failure the form stays open showing the message, and no version
                // comparison is done.
                label1.Text = "Update check failed: " + ex.Message;
                return;
            }
            if (outlookAddinSetting != null)
            {
                _updatelocation = outlookAddinSetting.Updatelocation;
                string serverversion = outlookAddinSetting.Version;
                string[] serverversions = serverversion.Split('.');
                if (serverversions.Length > 0)
                {
                    if (Convert.ToInt32(serverversions[0]) > (Convert.ToInt32(versions[0])) || Convert.ToInt32(serverversions[0]) == (Convert.ToInt32(versions[0])) && Convert.ToInt32(serverversions[1]) == (Convert.ToInt32(versions[1])) && (Convert.ToInt32(serverversions[2]) == (Convert.ToInt32(versions[2]))) && (Convert.ToInt32(serverversions[3]) > (Convert.ToInt32(versions[3])))
                            || (Convert.ToInt32(serverversions[0]) == (Convert.ToInt32(versions[0])) && Convert.ToInt32(serverversions[1]) == (Convert.ToInt32(versions[1])) && (Convert.ToInt32(serverversions[2]) > (Convert.ToInt32(versions[2]))) || (Convert.ToInt32(serverversions[0]) == (Convert.ToInt32(versions[0])) && (Convert.ToInt32(serverversions[1]) > (Convert.ToInt32(versions[1]))))))
                    {
                        DialogResult dr = MessageBox.Show("New Version founud,Do you want to download ?", "", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                            label1.Text = "[" + outlookAddinSetting.InstallerFileName + "] Downloading....";
                            downloadANDOpen(_updatelocation, outlookAddinSetting.InstallerFileName);
                        }
                        else
                        {
                            // Declining closes the form, whereas when no update is found the form
                            // stays open showing the message.
                            Close();
                        }

                    }
                    else
                    {
                        label1.Text = "No Update found...";
                    }


                }
            }
        }

        private void downloadANDOpen(string url, string filename)
        {
            WebClient client = new WebClient();
            client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(client_DownloadFileCompleted);
            var installerPath = GetInstallerPath(outlookAddinSetting.InstallerFileName);
            // The download runs in the background, so the form stays open until the completion
            // handler runs.
            client.DownloadFileAsync(new Uri(url + "//" + filename), installerPath);
        }

        /// <summary>
        /// Resolves the name inside the Downloads folder and rejects any result outside it or equal
        /// to the folder itself. For example, "..\setup.msi" resolves to the profile folder and
        /// throws.
        /// </summary>
        private static string GetInstallerPath(string fileName)
        {
            var dir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var exactPath = Path.GetFullPath(Path.Combine(dir, "Downloads"));
            var fullPath = Path.GetFullPath(exactPath + "\\" + fileName);
            var basePrefix = exactPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= basePrefix.Length)
            {
                throw new ArgumentException("Installer file name must refer to a file inside the Downloads folder.", "fileName");
            }
            return fullPath;
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed download leaves no installer, or only part of one, so nothing is started.
            if (e.Error != null)
            {
                label1.Text = "[" + outlookAddinSetting.InstallerFileName + "] Download failed: " + e.Error.Message;
                return;
            }
            // Recomputes the same path the download wrote to and opens that file, then closes the
            // form.
            System.Diagnostics.Process.Start(GetInstallerPath(outlookAddinSetting.InstallerFileName));
            Close();
        }


    }
}
