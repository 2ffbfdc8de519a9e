/*
 * Lets the user pick battle types and maps from two list boxes filled from a replay table, then
 * runs one of two SPG impact reports over that table and shows the result in a read-only grid.
 * SetDataSource stores the replay table and binds the distinct battle types and maps. Each button
 * handler then calls a report method that reads the current selections and turns them into a
 * DataView row filter. That method adds one labelled query per result row and hands the list to
 * SPGImpactOnBattlesCalculator. The filter builders filterDynamic and finalFilter are form fields,
 * reused and cleared by every report run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.CalculationLogic;
using DORSATO.WoT.ReplayCrawler;

namespace DORSATO.Lorp.UI
{
    public partial class frmRandomReports : Form
    {
        /// <summary>
        /// Replay table given to SetDataSource; each report builds its calculator from it, so
        /// SetDataSource has to run before either button is used.
        /// </summary>
        private ReplayCollectionAsDataTable tblReplayData;
        /// <summary>
        /// Label of the report last started, set by each button handler before it runs that report.
        /// </summary>
        private string currentReportForexportFilename = String.Empty;
        private string sort = String.Empty;

        /// <summary>
        /// Holds the filter part shared by all queries of one report run: the battle type, map and
        /// completeness clauses. It is cleared at the start of each report.
        /// </summary>
        System.Text.StringBuilder filterDynamic = new System.Text.StringBuilder();
        /// <summary>
        /// Rebuilt for every query as filterDynamic plus one row-specific clause, so no row clause
        /// ever alters the shared part.
        /// </summary>
        System.Text.StringBuilder finalFilter = new System.Text.StringBuilder();
        System.Text.StringBuilder topTierFilter = new System.Text.StringBuilder();
        System.Text.StringBuilder mapFilter = new System.Text.StringBuilder();
        System.Text.StringBuilder avgSpgCountFilter = new System.Text.StringBuilder();
        System.Text.StringBuilder wotVersionFilter = new System.Text.StringBuilder();
        /// <summary>
        /// View over the latest result table; replaced on each run and bound to the grid.
        /// </summary>
        DataView dvReportResults;

        /// <summary>
        /// Filled from the list boxes at the start of each report; after that never null, and empty
        /// when nothing is selected.
        /// </summary>
        private string[] selectedBattletype = null;
        private string[] selectedMap = null;

        public frmRandomReports()
        {
            InitializeComponent();
        }

        #region UI events
        /// <summary>
        /// Runs the per-tier SPG report. The tooltips are set after the report because the grid has
        /// no columns until the result view is bound; indexes 3 and 5 follow the result table's
        /// column order.
        /// </summary>
        private void btnSPGandBattleDuration_Click(object sender, EventArgs e)
        {
            ReportScope_VehiclePerformanceInfo timeScope1 = new ReportScope_VehiclePerformanceInfo();
            timeScope1.From = new DateTime(1900, 1, 1);
            timeScope1.Until = DateTime.Now;
            timeScope1.Scope = "All Time";
            ReportScope_VehiclePerformanceInfo[] timeScopes = new ReportScope_VehiclePerformanceInfo[] { timeScope1 };
            currentReportForexportFilename = "SPG Impact (all games)";
            RunSelectedReport_SPGImpactType1(timeScopes);
            dgvReportResults.Columns[3].ToolTipText = string.Format("This column shows how evenly balanced the teams were for SGP by vehicle count only (not tier).{0}A negative value means Team 1 got less SPG's (on average) where as a positive value means they had more.", Environment.NewLine);
            dgvReportResults.Columns[5].ToolTipText = String.Format("E.g.{0}300 seconds = 5 minutes{0}400 seconds = 6.66 minutes{0}500 seconds = 8.3 minutes", Environment.NewLine);
        } 
        #endregion
        /// <summary>
        /// Deletes each row whose first column holds the empty string and commits the deletions
        /// with AcceptChanges, so the bound list shows no blank entry. A DBNull value doesn't equal
        /// String.Empty and is kept.
        /// </summary>
        private void RemoveEmptyRows(ref System.Data.DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].ItemArray[0].Equals(String.Empty))
                {
                    dt.Rows[i].Delete();
                }
            }

            dt.AcceptChanges();
        }
        /// <summary>
        /// Returns the first column of every selected item. Items are DataRowView because the list
        /// boxes are bound to the one-column DataTables from SetDataSource. With nothing selected
        /// it returns an empty array, never null, which the report methods rely on when they read
        /// Length.
        /// </summary>
        private string[] getAllSelectedThings(ListBox lb)
        {
            string[] things = null;

            if (0 == lb.SelectedItems.Count)
            {
                things = new string[0];
            }
            else
            {
                things = new string[lb.SelectedItems.Count];
                DataRowView drv;
                for (int i = 0; i < lb.SelectedItems.Count; i++)
                {
                    drv = (DataRowView)lb.SelectedItems[i];
                    // The cast assumes a string column; ToTable keeps the source column's type.
                    things[i] = (string)drv.Row[0];
                }
            }
            return things;
        }
        /// <summary>
        /// Stores the replay table and fills both list boxes with its distinct battle types and
        /// maps. Call this before running any report.
        /// </summary>
        public void SetDataSource(ReplayCollectionAsDataTable dataSource)
        {
            tblReplayData = dataSource;

            System.Data.DataView dv = new System.Data.DataView(tblReplayData);
            // ToTable(true, column) returns a one-column table with duplicates removed; for
            // example, maps A, B, A give A, B.
            DataTable tblMaps = dv.ToTable(true, ReplayCollectionAsDataTable.ColumnNames.Map);
            DataTable tblBattleType = dv.ToTable(true, ReplayCollectionAsDataTable.ColumnNames.BattleType);
            DataTable tblGameMode = dv.ToTable(true, ReplayCollectionAsDataTable.ColumnNames.GameMode);

            // Blank battle types are dropped before binding, so they can't be chosen as a filter
            // value.
            RemoveEmptyRows(ref tblBattleType);
            lbBattleType.DataSource = tblBattleType;
            lbBattleType.DisplayMember = ReplayCollectionAsDataTable.ColumnNames.BattleType;
            lbBattleType.ValueMember = ReplayCollectionAsDataTable.ColumnNames.BattleType;
            
            RemoveEmptyRows(ref tblMaps);
            lbMap.DataSource = tblMaps;
            lbMap.DisplayMember = ReplayCollectionAsDataTable.ColumnNames.Map;
            lbMap.ValueMember = ReplayCollectionAsDataTable.ColumnNames.Map;
            // Binding selects the first map, and clearing it makes the report start over all maps.
            // An empty map list has no row to clear.
            if (lbMap.Items.Count > 0) lbMap.SetSelected(0, false);
            
        }

        #region report functions
        /// <summary>
        /// Builds 21 queries for the per-tier report: one for all matching battles, one per top
        /// tier from 2 to 10, one for battles with no SPG, and one per total SPG count band from 1
        /// to 10. The calculator then fills resultTable from them.
        /// </summary>
        private void RunSelectedReport_SPGImpactType1(ReportScope_VehiclePerformanceInfo[] timeScopes)
        {
            selectedBattletype = getAllSelectedThings(lbBattleType);
            selectedMap = getAllSelectedThings(lbMap);

            string mapScope = string.Empty;
            SPGImpact1CollectionAsDataTable resultTable = new SPGImpact1CollectionAsDataTable();
            DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery query;
            List<DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery> queryList = new List<SPGImpactOnBattlesQuery>();

            DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesCalculator c = new SPGImpactOnBattlesCalculator(tblReplayData);

            filterDynamic.Clear();
            #region build final filter

            // One battle type gives a bare clause. Several are joined with OR inside parentheses,
            // so a later AND applies to the whole group. Single quotes are doubled so that a value
            // like Bob's Map is written as 'Bob''s Map' in the filter expression.
            if (1 == selectedBattletype.Length)
            {
                filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.BattleType, selectedBattletype[0].Replace("'", "''"));
            }
            if (selectedBattletype.Length > 1)
            {
                filterDynamic.Append("(");
                for (int iBtfilter = 0; iBtfilter < selectedBattletype.Length; iBtfilter++)
                {
                    filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.BattleType, selectedBattletype[iBtfilter].Replace("'", "''"));
                    if (iBtfilter < selectedBattletype.Length - 1) filterDynamic.Append(" OR ");
                }
                filterDynamic.Append(")");
            }
            // Maps are always wrapped in parentheses, and AND is added only when a battle type
            // clause came first. For example, types T1 and T2 with map M give (type = 'T1' OR type
            // = 'T2') AND (map = 'M').
            if (selectedMap.Length > 0)
            {
                if (filterDynamic.Length > 0)
                    filterDynamic.Append(" AND ");

                filterDynamic.Append("(");
                for (int iMapFilter = 0; iMapFilter < selectedMap.Length; iMapFilter++)
                {
                    filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.Map, selectedMap[iMapFilter].Replace("'", "''"));
                    if (iMapFilter < selectedMap.Length - 1) filterDynamic.Append(" OR ");
                }
                filterDynamic.Append(")");
            }

            if (filterDynamic.Length > 0)
                filterDynamic.Append(" AND ");

            // Every query keeps only rows whose completeness column isn't 'false'. This clause
            // always ends filterDynamic, so each row clause below starts with AND.
            filterDynamic.AppendFormat("[{0}] <> 'false'", ReplayCollectionAsDataTable.ColumnNames.IsComplete);

            finalFilter.Clear();
            finalFilter.Append(filterDynamic.ToString());
            query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
            query.Query = finalFilter.ToString();
            // Map label for every row: no map selected gives All, one gives that map's name, and
            // three give 3 Various Maps.
            if (0 == selectedMap.Length) mapScope = "All";
            else if (1 == selectedMap.Length) mapScope = selectedMap[0];
            else mapScope = string.Format("{0} Various Maps", selectedMap.Length);
            query.MapScope = mapScope;
            query.RowScope = "All";
            queryList.Add(query);

            // Tier 1 has no row of its own, so battles with top tier 1 are counted only in the All
            // and SPG rows.
            int[] topTiersToInclude = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            for (int itopTier = 0; itopTier < topTiersToInclude.Length; itopTier++)
            {
                finalFilter.Clear();
                finalFilter.Append(filterDynamic.ToString());
                finalFilter.AppendFormat(" AND [{0}] = {1}", ReplayCollectionAsDataTable.ColumnNames.BattleTopTier, topTiersToInclude[itopTier].ToString());
                query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
                query.Query = finalFilter.ToString();
                query.MapScope = mapScope;
                query.RowScope = string.Format("Top Tier {0}", topTiersToInclude[itopTier]);
                queryList.Add(query);
            }

            finalFilter.Clear();
            finalFilter.Append(filterDynamic.ToString());
            // The sum of both teams' SPG counts equals zero, which matches battles without any
            // SPG.
            finalFilter.AppendFormat(" AND ([{0}] + [{1}]) = 0",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount);
            query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
            query.Query = finalFilter.ToString();
            query.MapScope = mapScope;
            query.RowScope = string.Format("Total SPG Count = 0",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount);
            queryList.Add(query);

            int[] avgSpgCountsToInclude = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

            
            // Each band covers the range from n up to, but not including, n + 1. For n = 3 it adds
            // ([allied] + [enemy]) >= 3 AND ([allied] + [enemy]) < 4. Totals of 11 or more fall in
            // no band and appear only in the All and tier rows.
            for (int iSpgCountFilter = 0; iSpgCountFilter < avgSpgCountsToInclude.Length; iSpgCountFilter++)
            {
                finalFilter.Clear();
                finalFilter.Append(filterDynamic.ToString());
                finalFilter.AppendFormat(" AND ([{0}] + [{1}]) >= {2} AND ([{0}] + [{1}]) < {3}",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount, avgSpgCountsToInclude[iSpgCountFilter], avgSpgCountsToInclude[iSpgCountFilter] + 1);
                query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
                query.Query = finalFilter.ToString();
                query.MapScope = mapScope;
                query.RowScope = string.Format("Total SPG Count >= {2} AND < {3}",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount, avgSpgCountsToInclude[iSpgCountFilter], avgSpgCountsToInclude[iSpgCountFilter] + 1);
                queryList.Add(query);
            }

            // The calculator receives all queries at once and fills resultTable, which is passed
            // by ref.
            c.ExecuteSPGImpactType1Query(queryList, ref resultTable);

            #endregion

            // Binding a new DataView replaces the previous report in the grid and regenerates its
            // columns, which the formatting below indexes by position.
            dvReportResults = new System.Data.DataView(resultTable);
            dgvReportResults.DataSource = dvReportResults;

            #region cosmetic formatting
            // Column indexes follow the layout of SPGImpact1CollectionAsDataTable; changing that
            // table's columns shifts these widths and formats.
            dgvReportResults.EnableHeadersVisualStyles = false;
            dgvReportResults.Columns[0].Width = 220;
            dgvReportResults.Columns[1].Width = 110;
            DataGridViewHelper.FormatCell_Number(dgvReportResults.Columns[2], 64); //battles
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[3], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[4], 80);

            DataGridViewHelper.FormatCell_Number(dgvReportResults.Columns[5], 64); //Seconds
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[6], 80);


            #endregion
        }

        /// <summary>
        /// Tier-count matrix report. It uses the same battle type and map filter as the per-tier
        /// report but builds 12 queries with no per-tier rows: All, no SPG, and the SPG count bands
        /// 1 to 10. The calculator's Type2 method fills a result table with twelve columns.
        /// </summary>
        private void RunSelectedReport_SPGImpactType2(ReportScope_VehiclePerformanceInfo[] timeScopes)
        {
            selectedBattletype = getAllSelectedThings(lbBattleType);
            selectedMap = getAllSelectedThings(lbMap);

            string mapScope = string.Empty;
            SPGImpact2CollectionAsDataTable resultTable = new SPGImpact2CollectionAsDataTable();
            DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery query;
            List<DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery> queryList
                                                = new List<SPGImpactOnBattlesQuery>();

            DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesCalculator c = new SPGImpactOnBattlesCalculator(tblReplayData);

            filterDynamic.Clear();
            #region build final filter

            if (1 == selectedBattletype.Length)
            {
                filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.BattleType, selectedBattletype[0].Replace("'", "''"));
            }
            if (selectedBattletype.Length > 1)
            {
                filterDynamic.Append("(");
                for (int iBtfilter = 0; iBtfilter < selectedBattletype.Length; iBtfilter++)
                {
                    filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.BattleType, selectedBattletype[iBtfilter].Replace("'", "''"));
                    if (iBtfilter < selectedBattletype.Length - 1) filterDynamic.Append(" OR ");
                }
                filterDynamic.Append(")");
            }
            if (selectedMap.Length > 0)
            {
                if (filterDynamic.Length > 0)
                    filterDynamic.Append(" AND ");

                filterDynamic.Append("(");
                for (int iMapFilter = 0; iMapFilter < selectedMap.Length; iMapFilter++)
                {
                    filterDynamic.AppendFormat("[{0}] = '{1}'", ReplayCollectionAsDataTable.ColumnNames.Map, selectedMap[iMapFilter].Replace("'", "''"));
                    if (iMapFilter < selectedMap.Length - 1) filterDynamic.Append(" OR ");
                }
                filterDynamic.Append(")");
            }

            if (filterDynamic.Length > 0)
                filterDynamic.Append(" AND ");

            // Stricter than the per-tier report's <> 'false': rows holding any other value in this
            // column are left out.
            filterDynamic.AppendFormat("[{0}] = 'true'", ReplayCollectionAsDataTable.ColumnNames.IsComplete);

            finalFilter.Clear();
            finalFilter.Append(filterDynamic.ToString());
            query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
            query.Query = finalFilter.ToString();
            if (0 == selectedMap.Length) mapScope = "All";
            else if (1 == selectedMap.Length) mapScope = selectedMap[0];
            else mapScope = string.Format("{0} Various Maps", selectedMap.Length);
            query.MapScope = mapScope;
            query.RowScope = "All";
            queryList.Add(query);


            finalFilter.Clear();
            finalFilter.Append(filterDynamic.ToString());
            finalFilter.AppendFormat(" AND ([{0}] + [{1}]) = 0",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount);
            query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
            query.Query = finalFilter.ToString();
            query.MapScope = mapScope;
            query.RowScope = string.Format("Total SPG Count = 0",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount);
            queryList.Add(query);

            // Same bands as the per-tier report; each one covers totals from n up to, but not
            // including, n + 1.
            int[] avgSpgCountsToInclude = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };


            for (int iSpgCountFilter = 0; iSpgCountFilter < avgSpgCountsToInclude.Length; iSpgCountFilter++)
            {
                finalFilter.Clear();
                finalFilter.Append(filterDynamic.ToString());
                finalFilter.AppendFormat(" AND ([{0}] + [{1}]) >= {2} AND ([{0}] + [{1}]) < {3}",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount, avgSpgCountsToInclude[iSpgCountFilter], avgSpgCountsToInclude[iSpgCountFilter] + 1);
                query = new DORSATO.Lorp.CalculationLogic.SPGImpactOnBattlesQuery();
                query.Query = finalFilter.ToString();
                query.MapScope = mapScope;
                query.RowScope = string.Format("Total SPG Count >= {2} AND < {3}",
                                ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount, ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount, avgSpgCountsToInclude[iSpgCountFilter], avgSpgCountsToInclude[iSpgCountFilter] + 1);
                queryList.Add(query);
            }

            c.ExecuteSPGImpactType2Query(queryList, ref resultTable);

            #endregion

            dvReportResults = new System.Data.DataView(resultTable);
            dgvReportResults.DataSource = dvReportResults;

            #region cosmetic formatting
            // Indexes 2 to 11 follow SPGImpact2CollectionAsDataTable: column 2 is a count, and the
            // rest are shown with two decimals.
            dgvReportResults.EnableHeadersVisualStyles = false;
            dgvReportResults.Columns[0].Width = 220;
            dgvReportResults.Columns[1].Width = 110;
            DataGridViewHelper.FormatCell_Number(dgvReportResults.Columns[2], 64); //battles
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[3], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[4], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[5], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[6], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[7], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[8], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[9], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[10], 80);
            DataGridViewHelper.FormatCell_N2(dgvReportResults.Columns[11], 80);

            #endregion
        }
        #endregion

        /// <summary>
        /// E exports the grid to CSV through ExportDataHelper whether or not a modifier is held.
        /// Ctrl+A selects every cell, so a copy includes the header text set by ClipboardCopyMode
        /// in the designer.
        /// </summary>
        private void dgvReportResults_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.E) ExportDataHelper.ExportToCSV(this, dgvReportResults);
            if (e.KeyCode == Keys.A && e.Control) dgvReportResults.SelectAll();
        }

        /// <summary>
        /// Runs the tier-count matrix report with the same all-time scope as the per-tier button;
        /// unlike that handler, it sets no column tooltips.
        /// </summary>
        private void btnSPGandBattleDurationTierCountMatrix_Click(object sender, EventArgs e)
        {
            ReportScope_VehiclePerformanceInfo timeScope1 = new ReportScope_VehiclePerformanceInfo();
            timeScope1.From = new DateTime(1900, 1, 1);
            timeScope1.Until = DateTime.Now;
            timeScope1.Scope = "All Time";
            ReportScope_VehiclePerformanceInfo[] timeScopes = new ReportScope_VehiclePerformanceInfo[] { timeScope1 };
            currentReportForexportFilename = "SPG Impact tier-count matrix (all games)";
            RunSelectedReport_SPGImpactType2(timeScopes);
        }




    }
}
