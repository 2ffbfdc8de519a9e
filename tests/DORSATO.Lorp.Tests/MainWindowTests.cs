using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.UI;
using DORSATO.WoT.ReplayCrawler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DORSATO.Lorp.Tests
{
    /// <summary>
    /// The main window's jobs, each through the button that runs it, in a working folder that holds
    /// the settings, the VRD file and a replay folder as the program's own folder does.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly string folder = TestData.NewFolder();
        private readonly string startFolder = Environment.CurrentDirectory;
        private readonly frmMain main;

        public MainWindowTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "replays"));
            File.WriteAllText(Path.Combine(folder, "Lorp.txt"), File.ReadAllText(Path.Combine(startFolder, "Lorp.txt")));
            File.WriteAllLines(Path.Combine(folder, "Lorp.ReferenceData.Vehicles.csv"), new[]
            {
                "ussr-R04_T-34,5,MT,ussr,T-34,1,500,1.2,0.8,52,2",
                "germany-G19_Wespe,6,SPG,germany,Wespe,0.9,400,0.3,1,50,7",
            });
            TestData.WriteCompleteReplay(Path.Combine(folder, "replays", "20251214_t34_won.wotreplay"), 1);
            TestData.WriteCompleteReplay(Path.Combine(folder, "replays", "20251215_t34_lost.wotreplay"), 2, "15.12.2025 20:00:00");
            TestData.WriteReplay(Path.Combine(folder, "replays", "20251216_left.wotreplay"), 1, TestData.General().ToString());
            File.WriteAllText(Path.Combine(folder, "replays", "temp.wotreplay"), "still being written");

            Environment.CurrentDirectory = folder;
            Program.ReloadUserSettings();
            Program.ReloadReferenceVehicleData();
            main = new frmMain();
            main.Show();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        private static T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        private List<ReplayInfo> Crawled()
        {
            return Field<List<ReplayInfo>>(main, "replayCollection");
        }

        [Fact]
        public void CrawlKeepsTheReplaysAndCountsTheBadFile()
        {
            Assert.Equal("replays", Field<ComboBox>(main, "cmbTargetFolder").Text);

            Click(main, "btnStartCrawl");

            Assert.Equal("Processing 4 of 4 complete, 1 bad/temp file(s) skipped.", Field<Label>(main, "lblStatus").Text);
            List<ReplayInfo> replays = Crawled().OrderBy(r => r.ReplayFilename).ToList();
            Assert.Equal(new[] { "Victory", "Defeat", "" }, replays.Select(r => r.Result));
            Assert.Equal("T-34", replays[0].VehicleCommonName);
            Assert.Equal(1, replays[0].FriendlySPG);
            Assert.Equal(3, Field<NumericUpDown>(main, "numReplayNumber").Maximum);
            Assert.True(Field<Button>(main, "btnShowAsDataGrid").Enabled);
        }

        [Fact]
        public void NameFilterCrawlsOnlyTheMatchingFiles()
        {
            Field<TextBox>(main, "txtReplayNameFilter").Text = "t34";

            Click(main, "btnStartCrawl");

            Assert.Equal("Processing 2 of 2 complete.", Field<Label>(main, "lblStatus").Text);
            Assert.Equal(2, Crawled().Count);
        }

        [Fact]
        public void DateFilterCrawlsOnlyFilesCreatedFromThatDay()
        {
            Field<CheckBox>(main, "ckbxUseDateFilter").Checked = true;
            Assert.False(Field<TextBox>(main, "txtReplayNameFilter").Enabled);
            Field<DateTimePicker>(main, "dtReplayDateFilter").Value = DateTime.Now.AddDays(1);

            Click(main, "btnStartCrawl");
            Assert.Empty(Crawled());

            Field<DateTimePicker>(main, "dtReplayDateFilter").Value = DateTime.Now;
            Click(main, "btnStartCrawl");
            Assert.Equal(3, Crawled().Count);
            Assert.EndsWith("1 bad/temp file(s) skipped.", Field<Label>(main, "lblStatus").Text);
        }

        [Fact]
        public void CrawlSummaryListsEachReplay()
        {
            Field<TextBox>(main, "txtReplayNameFilter").Text = "left";
            Click(main, "btnStartCrawl");

            Click(main, "btnShowCrawlSummary");

            string summary = Field<TextBox>(main, "txtInfo").Text;
            Assert.StartsWith("#1 - Player: Alice", summary);
            Assert.Contains("Incomplete replay", summary);
            Assert.Contains("T-34 on Malinovka", summary);
        }

        [Fact]
        public void DebugDetailShowsTheRawSectionsOfTheChosenReplay()
        {
            Field<TextBox>(main, "txtReplayNameFilter").Text = "won";
            Click(main, "btnStartCrawl");

            Click(main, "btnShowDebugInfo");

            frmTextInfo detail = Opened<frmTextInfo>();
            Assert.Equal("Raw Debug Data for 20251214_t34_won.wotreplay", detail.Text);
            string text = Field<TextBox>(detail, "txtInfo").Text;
            Assert.Contains("File: " + Path.Combine(folder, "replays", "20251214_t34_won.wotreplay"), text);
            Assert.Contains("\"mapDisplayName\":\"Malinovka\"", text);
            Assert.Contains("\"damageDealt\":1320", text);
            Assert.Contains("\"winnerTeam\":1", text);
        }

        [Fact]
        public void DataGridShowsARowPerReplay()
        {
            Click(main, "btnStartCrawl");

            Click(main, "btnShowAsDataGrid");

            DataGridView grid = Field<DataGridView>(Opened<frmDatagrid>(), "dgvData");
            ReplayCollectionAsDataTable table = (ReplayCollectionAsDataTable)grid.DataSource;
            Assert.Equal(3, table.Rows.Count);
            Assert.Equal(table.Columns.Count, grid.Columns.Count);
            Assert.Equal(3, table.Select("[Vehicle] = 'T-34'").Length);
            Assert.Single(table.Select("[Result] = 'Victory' AND [Damage Dealt] = 1320"));
        }

        [Fact]
        public void DataGridExportsTheSelectedRowsOnE()
        {
            Click(main, "btnStartCrawl");
            Click(main, "btnShowAsDataGrid");
            frmDatagrid window = Opened<frmDatagrid>();
            DataGridView grid = Field<DataGridView>(window, "dgvData");
            grid.Rows[1].Selected = true;
            // Answers the save dialog with its own proposed name, in the working folder.
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    answer.Stop();
                    ((IButtonControl)dialog.AcceptButton).PerformClick();
                }
            };
            answer.Start();

            typeof(frmDatagrid).GetMethod("dataGridView1_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                               .Invoke(window, new object[] { grid, new KeyPressEventArgs('e') });

            string[] lines = File.ReadAllLines(Directory.GetFiles(folder, "WoT Replay Data *.csv").Single());
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Filename,Is Complete,When Played,Vehicle,Map,", lines[0]);
            Assert.Equal(76, lines[1].Split(',').Length);
            Assert.Equal(Convert.ToString(grid.Rows[1].Cells[12].Value), lines[1].Split(',')[12]);
        }

        [Fact]
        public void VehiclePerformanceShowsEachVehicleAndTheTotal()
        {
            Click(main, "btnStartCrawl");

            Click(main, "btnVehiclePerformance");

            frmVehiclePerformance window = Opened<frmVehiclePerformance>();
            VehiclePerformanceCollectionAsDataTable result = (VehiclePerformanceCollectionAsDataTable)Field<DataGridView>(window, "dgvVehiclePerformance").DataSource;
            Assert.Equal(2, result.Rows.Count);
            Assert.Equal(new object[] { "All Time", "T-34", 2, 1, 1, 1, 0, 50.0 }, result.Rows[0].ItemArray.Take(8));
            Assert.Equal(new object[] { "All Time", "", 2, 1 }, result.Rows[1].ItemArray.Take(4));
            Assert.Equal("Average damage dealt over all battles: 880", Field<Label>(window, "lblSummary").Text);
        }

        [Fact]
        public void SettingsAreSavedAndAppliedToTheMainWindow()
        {
            Click(main, "btnSettings");
            frmManageConfig settings = Opened<frmManageConfig>();
            DataGridView locations = Field<DataGridView>(settings, "dgvReplayLocations");
            locations.Rows[0].Cells[1].Value = false;
            locations.Rows.Add("other replays", true);
            Field<TextBox>(settings, "txtVRDfileLocation").Text = "Other.csv";
            File.WriteAllText(Path.Combine(folder, "Other.csv"), "");

            Click(settings, "btnSave");

            SettingsInfo saved = LorpSerializerHelper.ReadSettings(Path.Combine(folder, "Lorp.txt"));
            Assert.Equal(new[] { "replays", "other replays" }, saved.ReplayLocations.Select(l => l.Location));
            Assert.True(saved.ReplayLocations[1].IsDefaultlocation);
            Assert.Equal("Other.csv", Program.UserSettings.VRDfileLocation);
            Assert.Empty(Program.ReferenceVehicleData);
            ComboBox folders = Field<ComboBox>(main, "cmbTargetFolder");
            Assert.Equal("other replays", folders.Text);
            Assert.Equal(2, folders.Items.Count);
            Assert.False(settings.Visible);
        }
    }
}
