/*
 * Scans a replay folder for .wotreplay files, parses each with BasicParser against
 * Program.ReferenceVehicleData, and keeps the ones that parse without errors in replayCollection.
 * The crawl handler is the entry point: it fills that list, sets the spinner's range from its
 * count and enables the view buttons. The summary, debug, data-grid and vehicle-performance
 * handlers then read the list, and the debug view also uses sourceDirectory from the same crawl.
 * Settings come from a file at construction, or from a fallback list, and are reapplied whenever
 * the single settings window raises SettingsChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.Parser;
using DORSATO.Lorp.Common.Helpers;
using DORSATO.Lorp.Common;
using DORSATO.Lorp.Common.Const;
using DORSATO.WoT.ReplayCrawler;
using System.IO;

namespace DORSATO.Lorp.UI
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Folder of the last crawl, read from the combo box when a crawl starts; the debug view
        /// looks the chosen replay up in this folder again.
        /// </summary>
        private string sourceDirectory = string.Empty;
        /// <summary>
        /// Holds only replays whose HasErrors was false, in crawl order, and is cleared at the
        /// start of each crawl. The spinner value is a 1-based index into it, so value 1 means
        /// element 0.
        /// </summary>
        private List<ReplayInfo> replayCollection = new List<ReplayInfo>();
        /// <summary>
        /// Only the vehicle-performance handler assigns this field; the grid and settings handlers
        /// build their own local table of the same name.
        /// </summary>
        private ReplayCollectionAsDataTable tbl;
        /// <summary>
        /// Created on first use and kept afterwards, so later Settings clicks show the same window
        /// and the change handler is attached only once.
        /// </summary>
        private frmManageConfig frmSettings;

        // read the settings and apply
        // to the controls.
        private void ApplySettings(SettingsInfo newSettings)
        {
            // Clearing first keeps the list from gaining duplicates when settings are applied
            // again after a change.
            cmbTargetFolder.Items.Clear();
            for (int i = 0; i < newSettings.ReplayLocations.Count; i++)
            {
                cmbTargetFolder.Items.Add(newSettings.ReplayLocations[i].Location);
                // With several default locations the last one wins, because each match overwrites
                // Text; with none, the combo box keeps whatever text it had.
                if (newSettings.ReplayLocations[i].IsDefaultlocation)
                {
                    cmbTargetFolder.Text = newSettings.ReplayLocations[i].Location;
                }
            }

        }

        public frmMain()
        {
            InitializeComponent();
            SettingsInfo settings;
            try
            {
                // Any failure here, such as a missing or unreadable settings file, drops into the
                // fallback below rather than stopping the form from opening.
                settings = LorpSerializerHelper.ReadSettings(LorpFolderNFileNames.LorpUserSettingsFullFilename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Could not load settings, loading default locations instead.{0}{0}{1}{0}{0}{2}{0}{0}{3}", Environment.NewLine, ex.Message, ex.Source, ex.StackTrace));
                // Fallback list with two locations, the first marked as default, so the combo box
                // still starts with a folder selected.
                settings = new SettingsInfo();
                settings.ReplayLocations.Add(new ReplayLocationInfo(@"C:\WoT\Adrians replay parser", true));
                settings.ReplayLocations.Add(new ReplayLocationInfo(@"C:\WoT\World_of_Tanks\replays", false));
            }
            ApplySettings(settings);
            sourceDirectory = @"C:\";
            // The view buttons and spinner stay disabled until a crawl finishes, because they all
            // read replayCollection, which is empty before then.
            numReplayNumber.Enabled = false;
            btnShowCrawlSummary.Enabled = false;
            btnShowDebugInfo.Enabled = false;
            btnShowAsDataGrid.Enabled = false;
            btnVehiclePerformance.Enabled = false;
            dtReplayDateFilter.Enabled = false;
            // The date picker starts at the current time; it stays disabled until the date-filter
            // checkbox is ticked.
            dtReplayDateFilter.Value = DateTime.Now;
            lblStatus.Visible = false;
        }

        private void btnSetTargetFolder_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked, so after Cancel the combo box gets the dialog's
            // current SelectedPath, which is the preset path or the last folder picked.
            folderBrowserDialog1.ShowDialog(this);
            cmbTargetFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        private void btnStartCrawl_Click(object sender, EventArgs e)
        {
            // The crawl runs on the UI thread, so the wait cursor and the explicit Refresh calls
            // below are what show progress while the form cannot repaint on its own.
            Cursor.Current = Cursors.WaitCursor;
            DateTime startTime = DateTime.Now;
            lblStatus.Visible = true;
            sourceDirectory = cmbTargetFolder.Text.Trim();
            txtInfo.Text = string.Format("Started @ {0}{1}", startTime, Environment.NewLine);
            replayCollection.Clear();

            StringBuilder sbInfo = new StringBuilder();
            ReplayInfo item;
            int allReplays = 0;
            int replaysToCheck = 0;
            int replaysProcessed = 0;
            int badReplaysProcessed = 0;
            // An empty folder box skips all scanning and leaves every counter at zero, so the
            // final status reads "Processing 0 of 0 complete."
            if (!sourceDirectory.Equals(string.Empty))
            {
                try
                {
                    string replayNameFilter = txtReplayNameFilter.Text.Trim();
                    // if the txt filter search is empty don't use a filter
                    if (replayNameFilter.Equals(string.Empty))
                    {
                        // With an empty filter every replay matches; a filter of "abc" becomes
                        // "*abc*.wotreplay", so any file whose name contains "abc" matches.
                        replayNameFilter = "*.wotreplay";
                    }
                    else
                    {
                        // otherwise, do a contains search
                        // by search for *<filter#*.wotreplay            # * is fuzzy search criterea.
                        replayNameFilter = string.Format("*{0}*.wotreplay", replayNameFilter);
                    }

                    // get the all the files
                    var files = Directory.EnumerateFiles(sourceDirectory, replayNameFilter);
                    // This loop only counts; EnumerateFiles is lazy, so the later no-date loop
                    // enumerates the directory a second time.
                    foreach (var file in files)
                    {
                        allReplays++;
                    }
                    replaysToCheck = allReplays;
                    replaysProcessed = 0;

                    // of we're filtering use LINQ to return list of of files matching filter
                    if (ckbxUseDateFilter.Checked)
                    {
                        // prepare the data
                        DirectoryInfo rootDir = new DirectoryInfo(sourceDirectory);
                        // The window runs from the value returned by ForceDateTo000000 up to the
                        // moment the crawl reached this line, compared against each file's
                        // CreationTime.
                        DateTime from_date = DateFunctions.ForceDateTo000000(dtReplayDateFilter.Value);
                        DateTime to_date = DateTime.Now;

                        // query the data with LINQ
                        var files_sorted = rootDir.GetFiles("*.wotreplay")
                                    .Where(file => file.CreationTime >= from_date && file.CreationTime <= to_date);

                        // This is a second GetFiles call with the same pattern and date test, so
                        // it counts the replays that the loop below parses.
                        var count = rootDir.GetFiles("*.wotreplay")
                                    .Where(file => file.CreationTime >= from_date && file.CreationTime <= to_date).Count();

                        // and process
                        replaysToCheck = count;
                        // This branch lists files with the fixed "*.wotreplay" pattern, so the
                        // filename filter has no effect here; the checkbox handler disables the
                        // filter box to match.
                        foreach (var file in files_sorted)
                        {
                            string replayName = file.FullName;
                            replaysProcessed++;

                            // Skipped is the name-filtered total minus the date-filtered count:
                            // with 15 files found and 10 in the date range, the label reads
                            // "Processing 3 of 10 (5 skipped)" on the third file.
                            lblStatus.Text = string.Format("Processing {1} of {0} ({3} skipped) - {2}", replaysToCheck, replaysProcessed, file, (allReplays - replaysToCheck)); lblStatus.Refresh();
                            // Files whose result reports errors are counted as bad and left out of
                            // replayCollection, so the spinner range covers good replays only.
                            item = BasicParser.ParseFile(replayName, Program.ReferenceVehicleData);
                            if (!item.HasErrors)
                            {
                                replayCollection.Add(item);
                            }
                            else
                            {
                                badReplaysProcessed++;
                            }
                        }
                    }
                    // otherwise no date filter
                    else
                    {
                        // process the replays
                        foreach (var file in files)
                        {
                            replaysProcessed++;
                            lblStatus.Text = string.Format("Processing {1} of {0} - {2}", allReplays, replaysProcessed, file); lblStatus.Refresh();
                            // Here the enumerated path string is passed straight to the parser,
                            // whereas the date branch passes FileInfo.FullName.
                            item = BasicParser.ParseFile(file, Program.ReferenceVehicleData);
                            if (!item.HasErrors)
                            {
                                replayCollection.Add(item);
                            }
                            else
                            {
                                badReplaysProcessed++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop early, but the completion steps below still run,
                    // so the buttons are enabled over whatever was collected before the failure.
                    txtInfo.Text +=
                        string.Format("{1}{0}{2}{0}{3}{0}{0}",
                            Environment.NewLine,
                            ex.Message,
                            ex.Source,
                            ex.StackTrace);
                    txtInfo.Refresh();
                }
            }
            else
            {
                txtInfo.Text += "No Files Found.";
                txtInfo.Refresh();
            }
            // The counts in these messages are files attempted, not files kept; kept replays
            // number replaysProcessed minus badReplaysProcessed.
            if (badReplaysProcessed == 0)
            {
                lblStatus.Text = string.Format("Processing {1} of {0} complete.", allReplays, replaysProcessed);
            }
            else
            {
                lblStatus.Text = string.Format("Processing {1} of {0} complete, {2} bad/temp file(s) skipped.", allReplays, replaysProcessed, badReplaysProcessed);
            }
            lblStatus.Refresh();

            // The elapsed time is printed as a TimeSpan, e.g. "00:00:04.1234567" for a crawl of
            // just over four seconds.
            txtInfo.Text += string.Format("Complete. {0} @ {1}", DateTime.Now.Subtract(startTime), DateTime.Now);
            txtInfo.Refresh();
            numReplayNumber.Minimum = 1;
            // The spinner's upper bound is the number of good replays, which keeps the debug
            // view's index inside replayCollection.
            numReplayNumber.Maximum = replayCollection.Count;
            numReplayNumber.Enabled = true;
            btnShowCrawlSummary.Enabled = true;
            btnShowDebugInfo.Enabled = true;
            btnShowAsDataGrid.Enabled = true;
            btnVehiclePerformance.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a plain-text summary of every kept replay and shows it in a new text window,
        /// which is opened before the text is built and filled after.
        /// </summary>
        private void btnShowSummary_Click(object sender, EventArgs e)
        {
            ReplayInfo item;
            StringBuilder sbInfo = new StringBuilder();
            frmTextInfo frmInfo = new frmTextInfo();
            frmInfo.Show();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                item = replayCollection[i];
                // Keeps only the part after the last backslash, e.g. "C:\r\a.wotreplay" gives
                // "a.wotreplay"; with no backslash LastIndexOf returns -1 and the whole name is
                // kept.
                sbInfo.AppendLine(string.Format("{0}", item.ReplayFilename.Substring(item.ReplayFilename.LastIndexOf("\\") + 1)));
                sbInfo.AppendLine(string.Format("   Replay Complete? {0}", item.IsComplete));
                sbInfo.AppendLine(string.Format("   Vehicle/Map: {0} on {1}", item.VehicleCommonName, item.Map));
                sbInfo.AppendLine(string.Format("   Processing Duration: {0}{1}", item.ProcessingDuration, Environment.NewLine));
            }
            frmInfo.Text = string.Format("Summary of {0} Replays", replayCollection.Count);
            frmInfo.SetTextInfo(sbInfo.ToString());
        }

        /// <summary>
        /// Wired to the Show Crawl Summary button; writes one tab-separated line per kept replay
        /// into the main text box, replacing its text.
        /// </summary>
        private void btnShowReplayDetail_Click(object sender, EventArgs e)
        {
            ReplayInfo replay;
            string strError = string.Empty;
            var txtReplays = new StringBuilder();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                replay = replayCollection[i];
                // A complete replay is reported as OK; otherwise MetaInfo is shown in its place in
                // the line.
                if (replay.IsComplete) { strError = "replay file OK"; } else { strError = replay.MetaInfo; }
                // Placeholders are taken out of order: {5} is the 1-based position, the same
                // number the spinner uses, and {6} is the status text chosen above.
                txtReplays.AppendLine(string.Format("#{5} - Player: {2}\t\t{4} Kills, {3} Dmg\t{6}\t{0} on {1}", replay.VehicleCommonName, replay.Map, replay.PlayerName, replay.DamageDealt, replay.EnemiesKilled, i + 1, strError));
            }
            txtInfo.Text = txtReplays.ToString();
        }

        private void btnShowDebugInfo_Click(object sender, EventArgs e)
        {
            // This local builder hides the form's txtInfo text box for the rest of the method,
            // which is why the catch block reaches the control through this.txtInfo.
            var txtInfo = new StringBuilder();

            frmTextInfo frmInfo = new frmTextInfo();
            frmInfo.Show();

            string replayName = string.Empty;
            if (!sourceDirectory.Equals(string.Empty))
            {
                try
                {
                    // get the all the files
                    DirectoryInfo rootDir = new DirectoryInfo(sourceDirectory);
                    // Finds the directory entry whose full path equals the replay picked by the
                    // spinner; spinner value 3 selects replayCollection[2].
                    var chosen = rootDir.GetFiles().Where(file => file.FullName == replayCollection[(int)numReplayNumber.Value - 1].ReplayFilename);
                    // ElementAt(0) throws when no file matched, for example after the replay was
                    // moved; the catch below then writes the exception into the debug text.
                    var choice = chosen.ElementAt(0);
                    replayName = choice.Name;
                    // The raw split is read from disk again rather than taken from the stored
                    // ReplayInfo, and its three arrays are printed as numbered sections.
                    RawReplayInfo rawSplit = BasicParser.GetRawSplit(choice.FullName);

                    txtInfo.AppendLine(string.Format("File: {0}{1}", rawSplit.ReplayFilename, Environment.NewLine));
                    if (!rawSplit.MetaInfo.Equals(string.Empty))
                    {
                        // show the meta info
                        txtInfo.AppendLine(string.Format("{0}Meta Info: ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~{0}", Environment.NewLine));
                        txtInfo.AppendLine(string.Format("{0}{1}", rawSplit.MetaInfo, Environment.NewLine));
                    }
                    txtInfo.AppendLine(string.Format("{0}General Info: ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~{0}", Environment.NewLine));
                    string[] general_info = rawSplit.GeneralData;
                    for (int i = 0; i < general_info.Length; i++)
                    {
                        // Each entry prints as "index = value", e.g. "0 = " followed by the first
                        // element; the third format argument has no placeholder and does not
                        // appear.
                        txtInfo.AppendLine(string.Format("{0} = {1}", i, general_info[i], Environment.NewLine));
                    }

                    txtInfo.AppendLine(string.Format("{0}Personal Info: ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~{0}", Environment.NewLine));
                    string[] personal_info = rawSplit.PersonalData;
                    for (int i = 0; i < personal_info.Length; i++)
                    {
                        txtInfo.AppendLine(string.Format("{0} = {1}", i, personal_info[i], Environment.NewLine));
                    }

                    txtInfo.AppendLine(string.Format("{0}Common Info: ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~{0}", Environment.NewLine));
                    string[] common_info = rawSplit.PlayerScoreboardData;
                    for (int i = 0; i < common_info.Length; i++)
                    {
                        txtInfo.AppendLine(string.Format("{0} = {1}", i, common_info[i], Environment.NewLine));
                    }

                }
                catch (Exception ex)
                {
                    txtInfo.AppendLine(
                        string.Format("{1}{0}{2}{0}{3}{0}{0}",
                            Environment.NewLine,
                            ex.Message,
                            ex.Source,
                            ex.StackTrace));
                    this.txtInfo.Refresh();
                }
            }
            // The window is filled after the try, so it shows either the raw data or the exception
            // text; replayName stays empty in the title when the lookup failed.
            frmInfo.SetTextInfo(txtInfo.ToString());
            frmInfo.Text = string.Format("Raw Debug Data for {0}", replayName);
        }

        /// <summary>
        /// Copies each kept replay into a new table, row by row through AddRow, and hands it to a
        /// new grid window, so every click opens a fresh snapshot.
        /// </summary>
        private void btnShowAsDataGrid_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            var tbl = new ReplayCollectionAsDataTable();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                tbl.AddRow(replayCollection[i]);
            }
            frmDatagrid frmReplays = new frmDatagrid();
            frmReplays.Show();
            frmReplays.SetDataSource(tbl);
            Cursor.Current = Cursors.Default;
        }

        private void btnVehiclePerformance_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Rebuilds the shared table from scratch on every click, so the new window reflects
            // the current replayCollection.
            tbl = new ReplayCollectionAsDataTable();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                tbl.AddRow(replayCollection[i]);
            }
            frmVehiclePerformance frmVehPerform = new frmVehiclePerformance();
            frmVehPerform.Show();
            frmVehPerform.SetDataSource(tbl);
        }

        /// <summary>
        /// Writes one line per kept replay, each field followed by ", ", so every line ends with a
        /// trailing separator before the newline.
        /// </summary>
        private void btnExportToCVS_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ReplayInfo replay;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                replay = replayCollection[i];
                // Fields go through ToString with no quoting, so a value containing a comma, such
                // as a map or player name, spreads over extra columns.
                sb.Append(replay.WhenPlayed.ToString() + ", ");
                sb.Append(replay.VehicleCommonName.ToString() + ", ");
                sb.Append(replay.Map.ToString() + ", ");
                sb.Append(replay.IsComplete.ToString() + ", ");
                sb.Append(replay.AmmoCost.ToString() + ", ");
                sb.Append(replay.AssistedDmgViaRadio.ToString() + ", ");
                sb.Append(replay.AssistedDmgViaTracking.ToString() + ", ");
                sb.Append(replay.BattleType.ToString() + ", ");
                sb.Append(replay.clientVersionFromXml.ToString() + ", ");
                sb.Append(replay.ConsumableCost.ToString() + ", ");
                sb.Append(replay.GameProfit.ToString() + ", ");
                sb.Append(replay.TotalCreditsEarntIncludingCompensation.ToString() + ", ");
                sb.Append(replay.DamageDealt.ToString() + ", ");
                sb.Append(replay.EnemiesDamaged.ToString() + ", ");
                sb.Append(replay.EnemiesKilled.ToString() + ", ");
                sb.Append(replay.EnemiesSpotted.ToString() + ", ");
                sb.Append(replay.FinesPaid.ToString() + ", ");
                sb.Append(replay.GameMode.ToString() + ", ");
                sb.Append(replay.MasteryLevel.ToString() + ", ");
                sb.Append(replay.MoERating.ToString() + ", ");
                sb.Append(replay.OriginalXP.ToString() + ", ");
                sb.Append(replay.PlayerName.ToString() + ", ");
                sb.Append(replay.PlayersTeam.ToString() + ", ");
                sb.Append(replay.ProcessingDuration.ToString() + ", ");
                sb.Append(replay.RepairCost.ToString() + ", ");
                sb.Append(replay.ReplayFilename.ToString() + ", ");
                sb.Append(replay.Result.ToString() + ", ");
                sb.Append(replay.ShotsFired.ToString() + ", ");
                sb.Append(replay.ShotsHit.ToString() + ", ");
                sb.Append(replay.ShotsPenetrated.ToString() + ", ");
                sb.Append(replay.TotalAssistedDmg.ToString() + ", ");
                sb.Append(replay.TotalCostIncludingFines.ToString() + ", ");
                sb.Append(replay.TotalDmg.ToString() + ", ");
                sb.Append(replay.WinningTeam.ToString() + ", ");
                sb.Append(Environment.NewLine);
            }
            // The name carries the date and time, e.g. "Test 2026-12-14 09-05-07.txt", so only an
            // export in the same second overwrites the earlier file. The Exports folder is made
            // when it is missing.
            string filename = string.Format(@"C:\WoT\Adrians replay parser\Exports\Test {0}.txt", DateFunctions.FilenameSafeDateTime());
            // UTF-8 keeps every character, e.g. U+0141 as the two bytes 0xC5 0x81.
            byte[] output = Encoding.UTF8.GetBytes(sb.ToString());

            // CreateDirectory makes every missing folder in the path and does nothing when the
            // folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            FileStream fs = File.Create(filename);
            try
            {
                // The encoded text is written one byte at a time; the finally block disposes the
                // stream even if a write throws.
                for (int i = 0; i < output.Length; i++)
                {
                    fs.WriteByte(output[i]);
                }
            }
            finally
            {
                if (fs != null) { fs.Dispose(); }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Date filtering and name filtering are exclusive in the form: ticking the box enables the
        /// date picker and disables the name filter box, unticking reverses both.
        /// </summary>
        private void ckbxUseDateFilter_CheckedChanged(object sender, EventArgs e)
        {
            dtReplayDateFilter.Enabled = ckbxUseDateFilter.Checked;
            if (ckbxUseDateFilter.Checked)
            {
                txtReplayNameFilter.Enabled = false;
            }
            else
            {
                txtReplayNameFilter.Enabled = true;
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            var tbl = new ReplayCollectionAsDataTable();
            for (int i = 0; i < replayCollection.Count; i++)
            {
                tbl.AddRow(replayCollection[i]);
            }
            // only allow create one instance
            if (frmSettings == null)
            {
                frmSettings = new frmManageConfig();
                frmSettings.SettingsChanged += new frmManageConfig.OnSettingsChanged(frmSettings_SettingsChanged);
            }
            // Show on the kept instance followed by Focus brings the existing settings window
            // forward instead of opening another.
            frmSettings.Show();
            frmSettings.Focus();
        }

        // a delegated object to manage changes.
        private void frmSettings_SettingsChanged(SettingsInfo newSettings)
        {
            // apply the changes.
            ApplySettings(newSettings);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the trimmed combo box text to explorer as its argument; if starting the process
        /// throws, the message box shows the folder and the exception message.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            string target = cmbTargetFolder.Text.Trim();
            try
            {
            System.Diagnostics.Process.Start("explorer", target);
            }

            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Sorry, can't open the folder '{0}', {1}", target, ex.Message));
            }
        }

    }
}
