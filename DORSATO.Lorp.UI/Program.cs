/*
 * Keeps the application's shared state in static members, namely the replay collection, the user
 * settings and the vehicle reference data, and starts the UI. Settings and reference data load on
 * first access through their getters. When a load fails, the user is told and defaults or an empty
 * list take its place. The reference data file path comes from the settings, so the first read of
 * ReferenceVehicleData can trigger the settings load too. Main loads the settings before the main
 * form is created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORSATO.Lorp.Common;
using Const = DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Info;

namespace DORSATO.Lorp.UI
{
    static class Program
    {
        internal static frmManageConfig frmSettings = null;
        internal static frmMain frmCrawl = null;

        static List<ReplayInfo> replayCollection = new List<ReplayInfo>();
        public static List<ReplayInfo> ReplayCollection
        {
            get { return Program.replayCollection; }
            set { Program.replayCollection = value; }
        }

        /// <summary>
        /// Builds a new table from the current list on each call, so later changes to
        /// ReplayCollection are not reflected in a table already returned.
        /// </summary>
        public static ReplayCollectionAsDataTable ReplayCollectionAsData()
        {
            ReplayCollectionAsDataTable rcData = new ReplayCollectionAsDataTable();

            for (int i = 0; i < ReplayCollection.Count; i++)
                rcData.AddRow(ReplayCollection[i]);
            return rcData;
        }

        private static List<VehicleReferenceInfo> referenceVehicleData = null;
        public static List<VehicleReferenceInfo> ReferenceVehicleData
        {
            get
            {
                if (referenceVehicleData == null)
                    ReloadReferenceVehicleData();
                return referenceVehicleData;
            }
        }

        /// <summary>
        /// Empties the list in place rather than setting it to null, so the ReferenceVehicleData
        /// getter will not reload it, and any code holding this list sees it empty.
        /// </summary>
        public static void ClearReferenceVehicleData()
        {
            if (referenceVehicleData != null)
                referenceVehicleData.Clear();
        }
        public static void ReloadReferenceVehicleData()
        {
            // Clearing first means that code still holding the old list sees it empty even when
            // the read below fails.
            ClearReferenceVehicleData();
            try
            {
                referenceVehicleData = LorpSerializerHelper.ReadVehicleReferenceData(UserSettings.VRDfileLocation);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(
                      String.Format("Error reading Vehicle Reference Data file: '{1}'.{0}{0}You can still use Lorp but some vehicle metadata will not be populated.{0}{0}Error: {2}"
                        , Environment.NewLine
                        , UserSettings.VRDfileLocation
                        , e.Message)
                    , "Cannot load vehicle reference data.");
                // An empty list replaces a failed read, so the getter returns a usable list and
                // does not retry on every access.
                referenceVehicleData = new List<VehicleReferenceInfo>();
            }
        }

        private static SettingsInfo userSettings = null;
        public static SettingsInfo UserSettings
        {
            get
            {
                if (userSettings == null)
                    ReloadUserSettings();

                return userSettings;
            }
        }

        public static void ReloadUserSettings()
        {
            userSettings = null;
            try
            {
                userSettings = LorpSerializerHelper.ReadSettings(Const.LorpFolderNFileNames.LorpUserSettingsFullFilename);
            }
            catch (Exception ex)
            {
                // The details window is non-modal, so loading carries on with defaults while it is
                // shown.
                frmTextInfo frm = new frmTextInfo();
                frm.SetTextInfo(String.Format(
                    "Could not load settings, loading default settings instead.{0}{0}{1}{0}{0}{2}{0}{0}{3}", Environment.NewLine, ex.Message, ex.Source, ex.StackTrace));
                frm.Show();
                userSettings = CreateDefaultUserSettings();
            }
        }

        public static SettingsInfo CreateDefaultUserSettings()
        {
            // ReplayLocations has no new, so the collection initializer adds to the list the
            // SettingsInfo constructor must already have created. VRDfileLocation is a relative
            // path, resolved against the process's current directory when the file is opened.
            return new SettingsInfo()
            {
                ReplayLocations =
                        {
                            new ReplayLocationInfo(@"C:\WoT\Robins replay parser",true),
                            new ReplayLocationInfo(@"C:\WoT\World_of_Tanks 9.3\replays",false),
                        },

                DefaultCrawlSaveDataOption = "Vehicle-based and All-replay auto-collections",

                VRDfileLocation = "Lorp.ReferenceData.Vehicles.csv"
            };
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Loads settings, or defaults on failure, before the first form is created, so forms
            // that read UserSettings find it already filled.
            Program.ReloadUserSettings();
            Application.Run(new frmMain());
        }
    }
}
