using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DORSATO.Lorp.CalculationLogic;
using DORSATO.Lorp.Common.Info;

namespace DORSATO.Lorp.UI
{
    /// <summary>
    /// Shows VehiclePerformanceCalculator's results: a row per vehicle, then the total row.
    /// </summary>
    public partial class frmVehiclePerformance : Form
    {
        public frmVehiclePerformance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs one query per vehicle in the table and one for all of them (VehicleScope empty),
        /// each within a scope that covers all time.
        /// </summary>
        public void SetDataSource(ReplayCollectionAsDataTable dataSource)
        {
            ReportScope_VehiclePerformanceInfo timeScope = new ReportScope_VehiclePerformanceInfo("All Time", new DateTime(1900, 1, 1), DateTime.Now);
            string scopeFilter = string.Format(CultureInfo.InvariantCulture, "[{0}] >= #{1:MM/dd/yyyy HH:mm:ss}# AND [{0}] <= #{2:MM/dd/yyyy HH:mm:ss}#",
                                               ReplayCollectionAsDataTable.ColumnNames.WhenPlayed, timeScope.From, timeScope.Until);

            List<VehiclePerformanceQuery> queryList = new List<VehiclePerformanceQuery>();
            DataTable tblVehicles = new DataView(dataSource).ToTable(true, ReplayCollectionAsDataTable.ColumnNames.Vehicle);
            for (int i = 0; i <= tblVehicles.Rows.Count; i++)
            {
                // The last pass is the total row.
                string vehicle = i < tblVehicles.Rows.Count ? tblVehicles.Rows[i][0].ToString() : string.Empty;
                VehiclePerformanceQuery query = new VehiclePerformanceQuery();
                query.Query = scopeFilter;
                if (i < tblVehicles.Rows.Count)
                    query.Query += QueryConstructionHelper.WhereIsOR(new string[] { vehicle }, ReplayCollectionAsDataTable.ColumnNames.Vehicle, true);
                query.RowScope = timeScope.Scope;
                query.VehicleScope = vehicle;
                queryList.Add(query);
            }

            VehiclePerformanceCollectionAsDataTable resultTable = new VehiclePerformanceCollectionAsDataTable();
            VehiclePerformanceInfo summary = new VehiclePerformanceInfo();
            VehiclePerformanceCalculator c = new VehiclePerformanceCalculator(dataSource);
            c.ExecuteVehiclePerformanceQuerys(queryList, ref resultTable, ref summary);

            dgvVehiclePerformance.DataSource = resultTable;
            dgvVehiclePerformance.Columns[1].Width = 200;
            for (int i = 2; i < dgvVehiclePerformance.Columns.Count; i++)
            {
                if (dgvVehiclePerformance.Columns[i].ValueType == typeof(double))
                    DataGridViewHelper.FormatCell_N2(dgvVehiclePerformance.Columns[i], 80);
                else
                    DataGridViewHelper.FormatCell_Number(dgvVehiclePerformance.Columns[i], 64);
            }
            lblSummary.Text = string.Format("Average damage dealt over all battles: {0}", summary.AverageDamageDealt);
        }
    }
}
