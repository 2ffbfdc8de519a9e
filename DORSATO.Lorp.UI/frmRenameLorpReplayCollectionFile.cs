/*
 * Dialog for editing a file name. Rename strips unsafe characters, stores the result and raises
 * FilenameChanged with it. Both buttons only hide the form, so it can be shown again.
 */
using System;
using System.Windows.Forms;
using DORSATO.Lorp.Common.Helpers;

namespace DORSATO.Lorp.UI
{
    public partial class frmRenameLorpReplayCollectionFile : Form
    {
        public delegate void OnFilenameChanged(string msg);
        public event OnFilenameChanged FilenameChanged;
        private string filename=String.Empty;
        /// <summary>
        /// Setting the property only fills the text box; the getter returns the last name confirmed
        /// by Rename.
        /// </summary>
        public string FileName
        { get { return filename; }
            set { txtFilename.Text = value;
            txtFilename.Refresh();
            }
        }
        public frmRenameLorpReplayCollectionFile()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            filename = RandomHelpers.RemoveUnsafeCharacters(txtFilename.Text.Trim());
            if (null != FilenameChanged)
                FilenameChanged(filename);
            this.Visible = false;
        }

    }
}
