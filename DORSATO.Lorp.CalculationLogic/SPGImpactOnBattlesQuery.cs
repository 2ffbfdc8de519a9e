using DORSATO.Lorp.Common.Info;

/// <summary>
/// DORSATO.Lorp.CalculationLogic
/// </summary>
namespace DORSATO.Lorp.CalculationLogic
{
	/// <summary>
	/// SPG impact on battles query with additional data characterizing the row and map scope for the query.
	/// </summary>
	public class SPGImpactOnBattlesQuery
	{
		/// <summary>
		/// Filter expression for the SPG impact analysis, with the same role as
		/// MapPerformanceQuery.Query.
		/// </summary>
		public string Query { get; set; }
		/// <summary>
		/// Scope and map labels for the result row built from this query.
		/// </summary>
		public string RowScope { get; set; }
		public string MapScope { get; set; }

		public SPGImpactOnBattlesQuery()
		{
		}
	} // class SPGImpactOnBattlesQuery
} // DORSATO.Lorp.CalculationLogic
