using System.Windows.Forms;

namespace OutlookAddIn3
{
    /// <summary>
    /// The common base of the add-in's contact dialogs.
    /// </summary>
    public class BaseFrom : Form
    {
        public BaseFrom()
        {
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }
    }
}
