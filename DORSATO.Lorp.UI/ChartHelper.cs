/*
 * Binds a chart series from two columns of a DataTable, reading string X labels from one column
 * and numeric Y values from another in row order, then passing both arrays to DataBindXY.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace DORSATO.Lorp.UI
{
	public static class ChartHelper
	{
		public static void SeriesAsDouble(Series series, string scopeColumnName, string valueColumnNameAsDouble, DataTable dataTable)
		{
			var scopes = dataTable.AsEnumerable().Select(row => row.Field<string>(scopeColumnName)).ToArray();
			var values = dataTable.AsEnumerable().Select(row => row.Field<double>(valueColumnNameAsDouble)).ToArray();

			series.Points.DataBindXY(scopes, values);
		}

		public static void SeriesAsInt(Series series, string scopeColumnName, string valueColumnNameAsInt, int skip, DataTable dataTable)
		{
			// Skip is applied to both arrays alike, so each label stays paired with its value.
			var scopes = dataTable.AsEnumerable().Select(row => row.Field<string>(scopeColumnName)).Skip(skip).ToArray();
			var values = dataTable.AsEnumerable().Select(row => row.Field<int>(valueColumnNameAsInt)).Skip(skip).ToArray();

			series.Points.DataBindXY(scopes, values);
		}
	}
}
