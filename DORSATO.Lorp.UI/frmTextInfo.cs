using System.Windows.Forms;

namespace DORSATO.Lorp.UI
{
    /// <summary>
    /// Shows a text, read-only, in a window of its own.
    /// </summary>
    public partial class frmTextInfo : Form
    {
        public frmTextInfo()
        {
            InitializeComponent();
        }

        public void SetTextInfo(string text)
        {
            txtInfo.Text = text;
        }
    }
}
