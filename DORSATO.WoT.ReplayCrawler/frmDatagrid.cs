/*
 * Shows a data source in a read-only grid and then styles its columns by fixed position: widths,
 * right alignment, two-decimal formatting, and header colours that mark groups of stats. Callers
 * construct the form and then call SetDataSource, which binds first and then formats. Pressing
 * lowercase "e" in the grid hands the form and the grid to ExportDataHelper for CSV export.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DORSATO.Lorp.Common.Info;
namespace DORSATO.WoT.ReplayCrawler
{
    public partial class frmDatagrid : Form
    {
        public frmDatagrid()
        {
            // InitializeComponent creates dgvData and wires the grid and form events, so dgvData
            // is null until this call returns.
            InitializeComponent();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Binding generates the columns, so formatting can only run after the data source is set.
        /// </summary>
        public void SetDataSource(object dataSource)
        {
            // Setting DataSource makes the grid generate one column per bound property by default,
            // and ConfigFormat needs those columns to exist before it indexes them.
            this.dgvData.DataSource = dataSource;
            ConfigFormat();
        }

        /// <summary>
        /// Columns are addressed by index only, so this assumes the bound data yields at least 46
        /// columns in a fixed property order. A source with fewer columns throws at the first
        /// missing index. Adding, removing or reordering properties on the bound type shifts every
        /// position below.
        /// </summary>
        private void ConfigFormat()
        {
            //default is automatically generated column names with columnName 
            dgvData.EnableHeadersVisualStyles = false;
            // Widths are in pixels. Only columns 0 and 4 are given fixed widths, and every other
            // column keeps its generated width.
            dgvData.Columns[0].Width = 400;
            dgvData.Columns[4].Width = 200;
            DataGridViewColumn column;
            // Column 8 is greyed in both its header and its data cells, whereas the group colours
            // below touch headers only.
            column = dgvData.Columns[8];
            column.DefaultCellStyle.BackColor = Color.LightGray;
            FormatCell_Header(column, Color.LightGray);
            // Column 14 is formatted as N2 but gets no header colour, so it sits outside the
            // coloured groups.
            FormatCell_N2(this.dgvData.Columns[14]);
            FormatCell_Number(this.dgvData.Columns[15]);
            FormatCell_Number(this.dgvData.Columns[16]);
            FormatCell_Number(this.dgvData.Columns[17]);
            FormatCell_Number(this.dgvData.Columns[18]);
            FormatCell_Number(this.dgvData.Columns[19]);
            FormatCell_Number(this.dgvData.Columns[20]);
            FormatCell_Number(this.dgvData.Columns[21]);
            FormatCell_Number(this.dgvData.Columns[22]);
            FormatCell_Number(this.dgvData.Columns[23]);
            FormatCell_Number(this.dgvData.Columns[24]);
            FormatCell_Number(this.dgvData.Columns[25]);
            FormatCell_Number(this.dgvData.Columns[26]);
            // Header colours mark stat groups and need not match the number formatting ranges.
            FormatCell_Header(dgvData.Columns[16], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[17], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[18], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[19], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[20], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[21], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[22], Color.LightCoral);
            FormatCell_Header(dgvData.Columns[23], Color.LightCoral);

            FormatCell_Number(this.dgvData.Columns[28]);
            // Column 29 gets the same grey header and cell treatment as column 8.
            column = dgvData.Columns[29];
            column.DefaultCellStyle.BackColor = Color.LightGray;
            FormatCell_Header(column, Color.LightGray);
            FormatCell_Number(this.dgvData.Columns[30]);
            FormatCell_Number(this.dgvData.Columns[31]);
            FormatCell_Number(this.dgvData.Columns[32]);
            FormatCell_N2(this.dgvData.Columns[33]);
            FormatCell_N2(this.dgvData.Columns[34]);
            FormatCell_N2(this.dgvData.Columns[35]);
            // The pink group spans columns 30 to 35. It mixes right-aligned values without a
            // format string (30 to 32) with N2 columns (33 to 35).
            FormatCell_Header(dgvData.Columns[30], Color.LightPink);
            FormatCell_Header(dgvData.Columns[31], Color.LightPink);
            FormatCell_Header(dgvData.Columns[32], Color.LightPink);
            FormatCell_Header(dgvData.Columns[33], Color.LightPink);
            FormatCell_Header(dgvData.Columns[34], Color.LightPink);
            FormatCell_Header(dgvData.Columns[35], Color.LightPink);
            FormatCell_Number(this.dgvData.Columns[37]);
            FormatCell_Number(this.dgvData.Columns[38]);
            FormatCell_Number(this.dgvData.Columns[39]);
            FormatCell_Number(this.dgvData.Columns[40]);
            FormatCell_Number(this.dgvData.Columns[41]);
            FormatCell_Number(this.dgvData.Columns[42]);
            FormatCell_Number(this.dgvData.Columns[43]);
            FormatCell_Number(this.dgvData.Columns[44]);
            FormatCell_Number(this.dgvData.Columns[45]);
            // The steel-blue header range, columns 37 to 45, is the same as the right-alignment
            // range set just above.
            FormatCell_Header(dgvData.Columns[37], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[38], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[39], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[40], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[41], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[42], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[43], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[44], Color.LightSteelBlue);
            FormatCell_Header(dgvData.Columns[45], Color.LightSteelBlue);

            

        }

        /// <summary>
        /// Sets only the header cell, leaving data cells' colour unchanged.
        /// </summary>
        private void FormatCell_Header(DataGridViewColumn column, Color colour)
        {
            // The header colour only shows because ConfigFormat sets EnableHeadersVisualStyles to
            // false first. With visual styles on, the system theme draws headers and ignores this
            // BackColor.
            column.HeaderCell.Style.BackColor = colour;

        }

        private void FormatCell_Number(DataGridViewColumn column)
        {
            // Only the alignment changes here. No Format string is set, so values keep their
            // default text form.
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;

        }
        /// <summary>
        /// N2 gives two decimals with group separators, so 1234.5 shows as "1,234.50" under en-US
        /// culture.
        /// </summary>
        private void FormatCell_N2(DataGridViewColumn column)
        {
            // The format string applies only to values that support numeric formatting. Text cells
            // in such a column display unchanged.
            column.DefaultCellStyle.Format = "N2";
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
        }

        private void dataGridView1_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
        }
       
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
   
        }
                private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }
                private void frmDatagrid_Load(object sender, EventArgs e)
                {

                }

                private void frmDatagrid_KeyPress(object sender, KeyPressEventArgs e)
                {

                }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar carries the typed character, not the physical key, so the same key gives
            // different characters with and without Shift.
            char key = e.KeyChar;
            // The match is case-sensitive, so Shift+E does not export.
            if (key.ToString().Equals("e"))
            {
                ExportSelectedRows();
            }
        }

        private void ExportSelectedRows()
        {
            // Despite the method's name, the whole grid is passed, and ExportDataHelper decides
            // which rows are written.
            ExportDataHelper.ExportToCSV(this, dgvData);
        }
    }
}
