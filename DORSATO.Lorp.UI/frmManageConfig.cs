using System;
using System.Windows.Forms;
using DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Info;

namespace DORSATO.Lorp.UI
{
    /// <summary>
    /// Edits the settings that the program reads: the replay folders, which of them is the
    /// default, and the vehicle reference data file.
    /// </summary>
    public partial class frmManageConfig : Form
    {
        public delegate void OnSettingsChanged(SettingsInfo newSettings);
        public event OnSettingsChanged SettingsChanged;

        public frmManageConfig()
        {
            InitializeComponent();

            SettingsInfo settings = Program.UserSettings;
            for (int i = 0; i < settings.ReplayLocations.Count; i++)
            {
                dgvReplayLocations.Rows.Add(settings.ReplayLocations[i].Location, settings.ReplayLocations[i].IsDefaultlocation);
            }
            txtVRDfileLocation.Text = settings.VRDfileLocation;
        }

        /// <summary>
        /// Saves the settings file, has the program read it again and tells the subscribers.
        /// The grid's new row and rows without a folder are left out.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvReplayLocations.EndEdit();
            SettingsInfo settings = new SettingsInfo();
            settings.DefaultCrawlSaveDataOption = Program.UserSettings.DefaultCrawlSaveDataOption;
            settings.VRDfileLocation = txtVRDfileLocation.Text.Trim();
            foreach (DataGridViewRow row in dgvReplayLocations.Rows)
            {
                string location = Convert.ToString(row.Cells[0].Value).Trim();
                if (!row.IsNewRow && !location.Equals(string.Empty))
                {
                    settings.ReplayLocations.Add(new ReplayLocationInfo(location, true.Equals(row.Cells[1].Value)));
                }
            }

            LorpSerializerHelper.SaveSettings(settings, LorpFolderNFileNames.LorpUserSettingsFullFilename);
            Program.ReloadUserSettings();
            Program.ReloadReferenceVehicleData();
            if (SettingsChanged != null)
                SettingsChanged(Program.UserSettings);
            this.Hide();
        }

        /// <summary>
        /// Hides rather than closes, so the main window can show the same instance again.
        /// </summary>
        private void frmManageConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
