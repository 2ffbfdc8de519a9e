using System;
using System.Data;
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

        private DataTable tblReplayLocations = new DataTable();

        public frmManageConfig()
        {
            InitializeComponent();

            tblReplayLocations.Columns.Add("Replay Folder", typeof(string));
            tblReplayLocations.Columns.Add("Default", typeof(bool));
            SettingsInfo settings = Program.UserSettings;
            for (int i = 0; i < settings.ReplayLocations.Count; i++)
            {
                tblReplayLocations.Rows.Add(settings.ReplayLocations[i].Location, settings.ReplayLocations[i].IsDefaultlocation);
            }
            dgvReplayLocations.DataSource = tblReplayLocations;
            txtVRDfileLocation.Text = settings.VRDfileLocation;
        }

        /// <summary>
        /// Saves the settings file, has the program read it again and tells the subscribers.
        /// Rows without a folder are left out.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvReplayLocations.EndEdit();
            SettingsInfo settings = new SettingsInfo();
            settings.DefaultCrawlSaveDataOption = Program.UserSettings.DefaultCrawlSaveDataOption;
            settings.VRDfileLocation = txtVRDfileLocation.Text.Trim();
            foreach (DataRow row in tblReplayLocations.Select())
            {
                string location = row[0].ToString().Trim();
                if (!location.Equals(string.Empty))
                {
                    settings.ReplayLocations.Add(new ReplayLocationInfo(location, row[1].Equals(true)));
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
