/*
 * Builds CSV text from a DataGridView's selected rows and writes it to a file chosen through a
 * save dialog. The static ExportToCSV first checks that some rows are selected, then asks for a
 * path with a timestamped default name. It builds a header line and one line per row in a
 * StringBuilder, turns each character into one byte, and writes those bytes to the file.
 */
using DORSATO.Lorp.Common.Info;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORSATO.WoT.ReplayCrawler
{
    public class ExportDataHelper
    {
        public string ExportToCSV(List<ReplayInfo> replayCollection)
        {

            return "";
        }

        /// <summary>
        /// Writes the grid's selected rows, under a header of its column names, to a CSV file that
        /// the user picks; with no row selected it says so instead.
        /// </summary>
        public static void ExportToCSV(IWin32Window owner, DataGridView dgvData)
        {
            if (dgvData.SelectedRows.Count == 0)
            {
                MessageBox.Show(owner, "Cannot export data - no rows selected, please select one or more rows and try again.", "Export Error");
            }
            else
            {

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                // Local time fields are not zero-padded, so month 3, day 7 at 9:05:03 gives "3-7
                // 9-5-3" for those parts.
                saveFileDialog1.FileName = String.Format("WoT Replay Data {0}-{1}-{2} {3}-{4}-{5}.csv", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                DialogResult dialogResult = saveFileDialog1.ShowDialog(owner);
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    StringBuilder sb = new StringBuilder();


                    // Every column but the last gets a trailing comma, and the last is appended
                    // alone, so three columns give "A,B,C" with no trailing separator.
                    for (int i = 0; i < dgvData.Columns.Count - 1 ; i++)
                    {
                        sb.AppendFormat("{0},",dgvData.Columns[i].Name);
                    }
                    sb.Append(dgvData.Columns[dgvData.Columns.Count - 1].Name);
                    sb.Append(Environment.NewLine);

                    for (int i = 0; i < dgvData.SelectedRows.Count; i++)
                    {
                        // Cells are read by column index, the same order the header used, so each
                        // value lines up under its name.
                        for (int j = 0; j < dgvData.Columns.Count - 1; j++)
                        {
                            sb.AppendFormat("{0},", Convert.ToString(dgvData.SelectedRows[i].Cells[j].Value));
                        }
                        sb.Append(Convert.ToString(dgvData.SelectedRows[i].Cells[dgvData.Columns.Count - 1].Value));
                        sb.Append(Environment.NewLine);
                    }

                    char[] charData = sb.ToString().ToCharArray();
                    byte[] byteData = new byte[charData.Length];
                    for (int i = 0; i < charData.Length; i++)
                    {
                        // The cast keeps only the low eight bits of each character, giving exactly
                        // one byte per character.
                        byteData[i] = (byte)charData[i];
                    }


                    // File.Create replaces any existing file at the chosen path.
                    using (FileStream fs = File.Create(saveFileDialog1.FileName))
                    {
                        for (int i = 0; i < byteData.Length; i++)
                        {
                            fs.WriteByte(byteData[i]);
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }
    }
}
