/*
 * Saves and loads the application's data files. Diary entries, user settings, replay collections
 * and single raw replays go through XmlSerializer, while vehicle reference data uses a
 * comma-separated text format written and read by a matching pair of methods. The diary and
 * settings methods let I/O and XML errors reach the caller. The replay collection methods catch
 * every exception and show its details, including all inner exceptions, in a non-modal frmTextInfo
 * window. Raw replays are written to a fixed folder under a name built from the replay's own file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using DORSATO.Lorp.Parser;
using DORSATO.Lorp.Common;
using Const = DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.CalculationLogic;

namespace DORSATO.Lorp.UI
{
    public class LorpSerializerHelper
    {
        /// <summary>
        /// Lets callers check first, because the Read methods open with FileMode.Open and throw
        /// when the file is missing.
        /// </summary>
        public static bool FileExists(string filename)
        {
            FileInfo savedata = new FileInfo(filename);
            return savedata.Exists;
        }

        
        public static void SaveDiary(List<DiaryEntryInfo> diaryEntries, string filename)
        {
            XmlSerializer writer = new XmlSerializer(typeof(List<DiaryEntryInfo>));
            // StreamWriter creates the file or overwrites an existing one; any exception from
            // opening or serializing goes to the caller.
            using (TextWriter tw = new StreamWriter(filename))
            {
                writer.Serialize(tw, diaryEntries);
                tw.Close();
            }
        }

        public static List<DiaryEntryInfo> ReadDiary(string filename)
        {
            List<DiaryEntryInfo> diaryEntries;
            XmlSerializer writer = new XmlSerializer(typeof(List<DiaryEntryInfo>));
            // A missing file throws from the stream constructor, and malformed XML makes
            // Deserialize throw InvalidOperationException; neither is caught here.
            using (FileStream tr = new FileStream(filename, FileMode.Open))
            {
                diaryEntries = (List<DiaryEntryInfo>)writer.Deserialize(tr);
            }
            return diaryEntries;
        }

        public static void SaveSettings(SettingsInfo settings, string filename)
        {
            XmlSerializer writer = new XmlSerializer(typeof(SettingsInfo));
            using (TextWriter tw = new StreamWriter(filename))
            {
                writer.Serialize(tw, settings);
                tw.Close();
            }
        }

        public static SettingsInfo ReadSettings(string filename)
        {
            SettingsInfo settings;
            XmlSerializer writer = new XmlSerializer(typeof(SettingsInfo));
            // Exceptions go to the caller; Program.ReloadUserSettings catches them and falls back
            // to default settings.
            using (FileStream tr = new FileStream(filename, FileMode.Open))
            {
                settings = (SettingsInfo)writer.Deserialize(tr);
            }
            return settings;
        }

        /// <summary>
        /// Failures are not rethrown, so the caller carries on unaware; the only sign of an error
        /// is the details window.
        /// </summary>
        public static void SaveReplayCollection(List<ReplayInfo> replayCollection, string filename)
        {
            XmlSerializer writer = new XmlSerializer(typeof(List<ReplayInfo>));
            try
            {
                using (TextWriter tw = new StreamWriter(filename))
                {
                    writer.Serialize(tw, replayCollection);
                    tw.Close();
                }
            }
            catch(Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                // The report starts with the file name and a blank line, then the message, source
                // and stack trace, with a blank line after the trace.
                sb.AppendFormat("Error saving Replay Collection File: '{1}'{0}{0}", Environment.NewLine, filename);
                sb.AppendFormat("{1}{0}", Environment.NewLine, ex.Message );
                sb.AppendFormat("{1}{0}", Environment.NewLine, ex.Source);
                sb.AppendFormat("{1}{0}{0}", Environment.NewLine, ex.StackTrace);

                // Follows the InnerException chain from the outermost cause inward, adding one
                // block per exception.
                for (Exception iex = ex.InnerException; iex != null; iex = iex.InnerException)
                {
                    sb.AppendFormat("Inner Exception:{0}", Environment.NewLine, iex.Message);
                    sb.AppendFormat("{1}{0}", Environment.NewLine, iex.Message);
                    sb.AppendFormat("{1}{0}", Environment.NewLine, iex.Source);
                    sb.AppendFormat("{1}{0}{0}", Environment.NewLine, iex.StackTrace);
                }

                frmTextInfo frm = new frmTextInfo();
                frm.SetTextInfo( sb.ToString() );
                // Show rather than ShowDialog, so the window stays open without blocking the
                // caller.
                frm.Show();
            }
        }

        /// <summary>
        /// Returns null when anything fails, after showing the error window, so callers must check
        /// for null instead of catching an exception.
        /// </summary>
        public static List<ReplayInfo> ReadReplayCollection(string filename)
        {
            List<ReplayInfo> replayCollection;
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(List<ReplayInfo>));
                using (FileStream tr = new FileStream(filename, FileMode.Open))
                {
                    replayCollection = (List<ReplayInfo>)writer.Deserialize(tr);
                }
                return replayCollection;
            }
            catch(Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Error opening Replay Collection File: '{1}'{0}{0}", Environment.NewLine, filename);
                sb.AppendFormat("{1}{0}", Environment.NewLine, ex.Message );
                sb.AppendFormat("{1}{0}", Environment.NewLine, ex.Source);
                sb.AppendFormat("{1}{0}{0}", Environment.NewLine, ex.StackTrace);

                for (Exception iex = ex.InnerException; iex != null; iex = iex.InnerException)
                {
                    sb.AppendFormat("Inner Exception:{0}", Environment.NewLine, iex.Message);
                    sb.AppendFormat("{1}{0}", Environment.NewLine, iex.Message);
                    sb.AppendFormat("{1}{0}", Environment.NewLine, iex.Source);
                    sb.AppendFormat("{1}{0}{0}", Environment.NewLine, iex.StackTrace);
                }

                frmTextInfo frm = new frmTextInfo();
                frm.SetTextInfo(sb.ToString());
                frm.Show();
            }
            // Reached only after the catch block has run, because a successful read returns inside
            // the try.
            return null;
        }


        public static void SaveRawReplay(RawReplayInfo rawReplay)
        {
            XmlSerializer writer = new XmlSerializer(typeof(RawReplayInfo));
            string filename = rawReplay.ReplayFilename;
            // Keeps only the text after the last backslash; with no backslash LastIndexOf gives
            // -1, so the start is 0 and the whole name is kept. For example "C:\r\a.wotreplay"
            // becomes "a.wotreplay", saved as "Raw a.wotreplay.xml" in the raw replay folder.
            filename = filename.Substring(filename.LastIndexOf("\\") + 1);
            filename = String.Format("{1}\\Raw {0}.xml", filename, Const.LorpFolderNFileNames.SavedRawReplayDataFolder);
            using (TextWriter tw = new StreamWriter(filename))
            {
                writer.Serialize(tw, rawReplay);
                tw.Close();
            }
        }

        public static void TestJSON()
        {
            ReplayInfo oneReplay = new ReplayInfo();
            oneReplay.ReplayFilename = "fake.txt";
            oneReplay.Map = "Wellington";
            oneReplay.VehicleID = "germany-E-75";
        }

        /// <summary>
        /// Reads the whole file, splits it into lines and each line into comma-separated fields,
        /// and returns only the rows whose Tier and all five numbers parse. Exceptions from opening
        /// or reading the file go to the caller, which Program.ReloadUserSettings's neighbour
        /// ReloadReferenceVehicleData catches.
        /// </summary>
        public static List<VehicleReferenceInfo> ReadVehicleReferenceData(string filename)
        {
            List<VehicleReferenceInfo> data = new List<VehicleReferenceInfo>();
            VehicleReferenceInfo row;

            string[] lineseperators = new string[] { Environment.NewLine };
            char[] fieldseperators = new char[] { ',' };
            string[] fields;
            int n;
            bool keep;
            double d = 0;
            using (StreamReader r = new StreamReader(filename))
            {
                string vehicles = r.ReadToEnd();
                // Lines are split on Environment.NewLine, and empty lines are dropped before
                // parsing.
                string[] lines = vehicles.Split(lineseperators, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < lines.Length; i++)
                {
                    keep = true;
                    fields = lines[i].Split(fieldseperators);
                    // A line with fewer than ten fields is skipped without notice.
                    if (fields.Length >= 10)
                    {
                        row = new VehicleReferenceInfo();

                        // A Tier that is not an integer sets keep to false, so the row is dropped
                        // after the remaining fields are read.
                        if (!int.TryParse(fields[1], out n))
                        {
                            n = -1;
                            keep = false;
                        }

                        row.ID = fields[0];
                        row.Tier = n;
                        row.VehicleClass = fields[2];
                        row.Nation = fields[3];
                        row.CommonName = fields[4];

                        // Parsed with a point as the decimal mark, as SaveVehicleReferenceData
                        // writes them, whatever the current culture.
                        if (!Double.TryParse(fields[5], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            d = 0;
                            keep = false;
                        }
                        row.WN8ExpectedFrag = d;

                        if (!Double.TryParse(fields[6], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            d = 0;
                            keep = false;
                        }
                        row.WN8ExpectedDamage = d;

                        if (!Double.TryParse(fields[7], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            d = 0;
                            keep = false;
                        }
                        row.WN8ExpectedSpots = d;

                        if (!Double.TryParse(fields[8], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            d = 0;
                            keep = false;
                        }
                        row.WN8ExpectedDefensePoints = d;

                        if (!Double.TryParse(fields[9], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            d = 0;
                            keep = false;
                        }
                        row.WN8ExpectedWinRate = d;

                        // WotLabsID is set only when there are exactly eleven fields; ten fields
                        // leave it unset, and twelve or more also leave it unset.
                        if (fields.Length == 11)
                            row.WotLabsID = fields[10];

                        // One bad field drops the whole row; for example a Tier of "x" or a damage
                        // value of "abc" means the line never reaches the list.
                        if (keep)
                            data.Add(row);
                    }
                }
            }
            return data;
        }

        public static void SaveVehicleReferenceData(List<VehicleReferenceInfo> data, string filename)
        {
            VehicleReferenceInfo temp;

            // StreamWriter overwrites any existing file, and exceptions go to the caller.
            using (TextWriter tw = new StreamWriter(filename))
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // A null WotLabsID is written as an empty eleventh field, which
                    // ReadVehicleReferenceData reads back as an empty string, not null.
                    temp = data[i];
                    // Always writes eleven fields, so a row read back by ReadVehicleReferenceData
                    // keeps its WotLabsID. Doubles take a point as the decimal mark, matching the
                    // reader, so no comma is added to a field.
                    tw.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}",
                        temp.ID
                        , temp.Tier
                        , temp.VehicleClass
                        , temp.Nation
                        , temp.CommonName
                        , temp.WN8ExpectedFrag
                        , temp.WN8ExpectedDamage
                        , temp.WN8ExpectedSpots
                        , temp.WN8ExpectedDefensePoints
                        , temp.WN8ExpectedWinRate
                        , temp.WotLabsID));
                }
                tw.Close();
            }

        }
    }
}
