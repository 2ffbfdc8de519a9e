/*
 * Static helpers that style DataGridView columns and summarise multi-cell selections. The
 * formatting methods set a column's numeric display format and right alignment, and optionally its
 * width or header colour. SelectionInformation reads the grid's current selection, totals the
 * numeric values, writes the sum, average and count as strings into a CellSummaryToolTip, and then
 * shows that tooltip at the top-left corner or hides it.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

using DORSATO.Lorp.UI.CustomControls;

namespace DORSATO.Lorp.UI
{
    class DataGridViewHelper
    {
        #region Colour formatting

        public static void FormatCell_Header(DataGridViewColumn column, Color colour)
        {
            column.HeaderCell.Style.BackColor = colour;
        }

        #endregion

        #region Number formatting

        /// <summary>
        /// Format "0" displays values rounded to whole numbers, so 12.6 shows as 13, while the
        /// stored value stays unchanged.
        /// </summary>
        public static void FormatCell_Number(DataGridViewColumn column)
        {
            column.DefaultCellStyle.Format = "0";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
        }

        public static void FormatCell_Number(DataGridViewColumn column, int width)
        {
            column.DefaultCellStyle.Format = "0";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            column.Width = width;
        }

        public static void FormatCell_N2(DataGridViewColumn column)
        {
            column.DefaultCellStyle.Format = "0.00";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
        }

        public static void FormatCell_N2(DataGridViewColumn column, int width)
        {
            column.DefaultCellStyle.Format = "0.00";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            column.Width = width;
        }

        public static void FormatCell_N2_Falkenberg(DataGridViewColumn column)
        {
            column.DefaultCellStyle.Format = "0.00";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            column.HeaderCell.Style.BackColor = Color.CornflowerBlue;
        }

        /// <summary>
        /// Format "c" uses the current culture's currency symbol and decimal places.
        /// </summary>
        public static void FormatCell_N2_Currency(DataGridViewColumn column)
        {
            column.DefaultCellStyle.Format = "c";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
        }

        #endregion

        #region Tooltip information for datagridviews

        /// <summary>
        /// The first selected cell's type decides which branch runs. A selection that mixes doubles
        /// and ints, or that contains a null value, fails the cast and lands in the catch, which
        /// hides the tooltip.
        /// </summary>
        public static void SelectionInformation(ref DataGridView dgv, ref CellSummaryToolTip tblCellSummaryToolTip)
        {
            try
            {
                if (dgv.SelectedCells.Count > 1)
                {
                    int cellCount = dgv.SelectedCells.Count;
                    int total = 0;
                    double totald = 0;
                    if (dgv.SelectedCells[0].ValueType == typeof(double))
                    {
                        for (int i = 0; i < cellCount; i++)
                        {
                            totald += (double)dgv.SelectedCells[i].Value;
                        }
                        tblCellSummaryToolTip.Sum = Math.Round(totald, 2).ToString();
                        // For 1.5, 2.25 and 3, the sum is 6.75 and the average is 2.25, each
                        // rounded to two decimals.
                        tblCellSummaryToolTip.Average = Math.Round(totald / cellCount, 2).ToString();
                        tblCellSummaryToolTip.Count = cellCount.ToString();
                    }
                    if (dgv.SelectedCells[0].ValueType == typeof(int))
                    {
                        for (int i = 0; i < cellCount; i++)
                        {
                            total += (int)dgv.SelectedCells[i].Value;
                        }
                        tblCellSummaryToolTip.Sum = total.ToString();
                        // Integer division truncates, so cells holding 3 and 4 give a sum of 7 and
                        // an average of 3.
                        tblCellSummaryToolTip.Average = (total / cellCount).ToString();
                        tblCellSummaryToolTip.Count = cellCount.ToString();
                    }

                    tblCellSummaryToolTip.Left = 5;
                    tblCellSummaryToolTip.Top = 5;

                    // Cells of any other type leave both totals at zero, so the tooltip stays
                    // hidden. It is also hidden when the numeric sum is zero or negative.
                    if (total > 0 | totald > 0)
                    {
                        tblCellSummaryToolTip.Visible = true;
                        tblCellSummaryToolTip.BringToFront();
                    }
                    else
                    {
                        tblCellSummaryToolTip.Visible = false;
                    }
                }
                else
                {
                    // A single selected cell or an empty selection hides the summary.
                    tblCellSummaryToolTip.Visible = false;
                }
            }
            catch 
            {
                tblCellSummaryToolTip.Visible = false;
            }

        }

        #endregion
        
    }
}
