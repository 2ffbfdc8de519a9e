/*
 * Runs a list of filter queries against a replay table and turns each one into exactly one result
 * row, appended in list order. The constructor looks up the positions of the needed columns once.
 * Both execute methods then read values by position from every matching row.
 * ExecuteMapPerformanceQuerys averages the per-battle stats, rounds them to two decimals, and adds
 * a battle count and a win rate. ExecuteMapPerformanceByTierQuerys computes the overall win rate
 * and WN8, then re-runs each query once for every player tier from 1 to 10. It also raises the
 * status event before each query. A query with no matching rows still produces a row, carrying
 * only its scope and map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DORSATO.Lorp.Common.Info;

/// <summary>
/// DORSATO.Lorp.CalculationLogic
/// </summary>
namespace DORSATO.Lorp.CalculationLogic
{
	/// <summary>
	/// Map performance query with additional data characterizing the row and map scope for the query.
	/// </summary>
	public class MapPerformanceQuery
	{
		/// <summary>
		/// Passed as the filter to the source table's Select together with a sort by play time. The
		/// by-tier method also appends " AND [tier]=n" to it, so it must be a complete condition
		/// that can be followed by that suffix.
		/// </summary>
		public string Query { get; set; }
		/// <summary>
		/// Copied verbatim into the result row's Scope, whether or not the query matches any rows.
		/// </summary>
		public string RowScope { get; set; }
		/// <summary>
		/// Copied verbatim into the result row's Map, and used in the status message of the by-tier
		/// method.
		/// </summary>
		public string MapScope { get; set; }

		public MapPerformanceQuery()
		{
		}
	} // class MapPerformanceQuery


	/// <summary>
	/// Provides calculations of map performance.
	/// </summary>
	public class MapPerformanceCalculator
	{
		// processing status update delegate
		public delegate void OnProcessingStatusUpdate(string msg);
		/// <summary>
		/// Raised only by ExecuteMapPerformanceByTierQuerys, once per query, before that query is
		/// run.
		/// </summary>
		public event OnProcessingStatusUpdate ProcessingStatusUpdate; // processing status update event


		/// <summary>
		/// Column positions are resolved once in the constructor, and every average reads values by
		/// these positions. The table's column layout must therefore stay as it was when the
		/// calculator was built.
		/// </summary>
		private int indxPlayersTier;
		private int indxDamageDealt;
		private int indxAssistedDmgViaRadio;
		private int indxCapPointsCaptured;
		private int indxCapPointsDefended;
		private int indxLifeTimeInSeconds;
		private int indxBattleDurationInSeconds;
		private int indxSurvivalDuration;
		private int indxEnemiesKilled;
		private int indxRawXP;
		private int indxOverallCreditProfit;
		private int indxResult;
		private int indxWN8;


		private ReplayCollectionAsDataTable _sourceData;


		/// <summary>
		/// Initializes a new instance of the <see cref="MapPerformanceCalculator"/> class. 
		/// </summary>
		/// <param name="sourceData">ReplayCollectionAsDataTable instance as reference to the source data.</param>
		public MapPerformanceCalculator(ReplayCollectionAsDataTable sourceData)
		{
			// initialize member
			_sourceData = sourceData;


			// store column indexes to avoid computing them in the loop for every source row over and over again
			indxPlayersTier = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.PlayersTier);
			indxDamageDealt = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.DamageDealt);
			indxAssistedDmgViaRadio = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.AssistedDamageViaRadio);
			indxCapPointsCaptured = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.CapPointsCaptured);
			indxCapPointsDefended = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.CapPointsDefended);
			indxLifeTimeInSeconds = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.LifeTimeInSeconds);
			indxBattleDurationInSeconds = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.BattleDurationInSeconds);
			indxSurvivalDuration = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.SurvivalDuration);
			indxEnemiesKilled = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.EnemiesKilled);
			indxRawXP = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.RawXP);
			indxOverallCreditProfit = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.OverallCreditProfit);
			indxResult = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.Result);
			indxWN8 = sourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.WN8);
		}


		private ReplayCollectionAsDataTable SourceData { get { return _sourceData; } }


		/// <summary>
		/// Executes the map performance query Querys.
		/// </summary>
		/// <param name="mapQuerys">Query querys as input. <see cref="MapPerformanceQuery"/></param>
		/// <param name="resultset">Resultset as output <see cref="MapPerformanceCollectionAsDataTable"/>.</param>
		public void ExecuteMapPerformanceQuerys(List<MapPerformanceQuery> mapQuerys, ref MapPerformanceCollectionAsDataTable resultset)
		{
			MapPerformanceInfo mapPerfInfo;
			string sortOrder;
			DataRow[] queryResult = null;
			// Declared outside the loop, but each one is reassigned inside the matching branch
			// before it is used, so no value carries over from the previous query.
			double avgDamageDealt = 0;
			double avgSpottingDamage = 0;
			double avgCapPointsCaptured = 0;
			double avgCapPointsDefended = 0;
			double avgLifeTimeInSeconds = 0;
			double avgBattleDurationInSeconds = 0;
			double avgSurvivalDuration = 0;
			double avgEnemiesKilled = 0;
			double avgWN8 = 0;
			double avgRawXP = 0;
			double avgCreditProfit = 0;
			double winRate = 0;

			// Held as a double so that winCount / battles divides in floating point; with an int
			// it would truncate to 0 for any rate below 100%.
			double battles = 0;
			int battleCount = 0;
			double avgPlayerTier = 0;
			int winCount;
			int drawCount;
			int defeatCount;


			// for each map quey, execute query and calculate results 
			// for map performance and store it in resultset
			for (int i = 0; i < mapQuerys.Count; i++)
			{
				sortOrder = string.Format("[{0}]", ReplayCollectionAsDataTable.ColumnNames.WhenPlayed);

				queryResult = SourceData.Select(mapQuerys[i].Query, sortOrder); 

				// Enumerable.Average throws on an empty sequence, so queries that match nothing
				// must take the else branch.
				if (queryResult.Length > 0)
				{
					// The cast unboxes, so the stored value must be a boxed int exactly; DBNull or
					// another numeric type throws InvalidCastException. Example: tiers 8, 8 and 9
					// average to 8.333…, which rounds to 8.33.
					avgPlayerTier = queryResult.Average(s => (int)s.ItemArray[indxPlayersTier]);
					avgPlayerTier = Math.Round(avgPlayerTier, 2);

					avgDamageDealt = queryResult.Average(s => (int)s.ItemArray[indxDamageDealt]);
					avgDamageDealt = Math.Round(avgDamageDealt, 2);

					avgSpottingDamage = queryResult.Average(s => (int)s.ItemArray[indxAssistedDmgViaRadio]);
					avgSpottingDamage = Math.Round(avgSpottingDamage, 2);

					avgCapPointsCaptured = queryResult.Average(s => (int)s.ItemArray[indxCapPointsCaptured]);
					avgCapPointsCaptured = Math.Round(avgCapPointsCaptured, 2);

					avgCapPointsDefended = queryResult.Average(s => (int)s.ItemArray[indxCapPointsDefended]);
					avgCapPointsDefended = Math.Round(avgCapPointsDefended, 2);

					// These three duration columns are unboxed as double rather than int.
					avgLifeTimeInSeconds = queryResult.Average(s => (double)s.ItemArray[indxLifeTimeInSeconds]);
					avgLifeTimeInSeconds = Math.Round(avgLifeTimeInSeconds, 2);

					avgBattleDurationInSeconds = queryResult.Average(s => (double)s.ItemArray[indxBattleDurationInSeconds]);
					avgBattleDurationInSeconds = Math.Round(avgBattleDurationInSeconds, 2);

					avgSurvivalDuration = queryResult.Average(s => (double)s.ItemArray[indxSurvivalDuration]);
					avgSurvivalDuration = Math.Round(avgSurvivalDuration, 2);

					avgEnemiesKilled = queryResult.Average(s => (int)s.ItemArray[indxEnemiesKilled]);
					avgEnemiesKilled = Math.Round(avgEnemiesKilled, 2);

					avgWN8 = queryResult.Average(s => (int)s.ItemArray[indxWN8]);
					avgWN8 = Math.Round(avgWN8, 2);

					avgRawXP = queryResult.Average(s => (int)s.ItemArray[indxRawXP]);
					avgRawXP = Math.Round(avgRawXP, 2);

					avgCreditProfit = queryResult.Average(s => (int)s.ItemArray[indxOverallCreditProfit]);

					// Counts every matched row, while battles below sums only Victory, Defeat and
					// Draw. A row with any other Result value raises BattleCount but not the
					// win-rate denominator.
					battleCount = queryResult.Length;
					// Uses exact, case-sensitive string comparison against the stored result text.
					winCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Victory");
					defeatCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Defeat");
					drawCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Draw");

					// With no victories the rate is set to 0 directly. This also avoids computing
					// 0/0 (NaN) when none of the three result values occur.
					if (winCount == 0)
					{
						winRate = 0;
					}
					else
					{
						battles = winCount + defeatCount + drawCount;
						// Example: 3 victories, 1 defeat and 1 draw give 3 / 5.0 * 100 = 60, which
						// stays 60 after rounding.
						winRate = (winCount / battles) * 100;
					}
					winRate = Math.Round(winRate, 2);

					// store data in the result set
					mapPerfInfo = new MapPerformanceInfo();
					// One row is added per query, so the result set's row order matches the query
					// list.
					mapPerfInfo.Scope = mapQuerys[i].RowScope;
					mapPerfInfo.Map = mapQuerys[i].MapScope;
					mapPerfInfo.BattleCount = battleCount;
					mapPerfInfo.PlayersAverageTier = avgPlayerTier;
					mapPerfInfo.WinRate = winRate;
					mapPerfInfo.AverageCapPointsCaptured = avgCapPointsCaptured;
					mapPerfInfo.AverageCapPointsDefended = avgCapPointsDefended;
					mapPerfInfo.AverageLifeTimeInSeconds = avgLifeTimeInSeconds;
					mapPerfInfo.AverageBattleDurationInSeconds = avgBattleDurationInSeconds;
					mapPerfInfo.AverageSurvivalDuration = avgSurvivalDuration;
					mapPerfInfo.AverageDamageDealt = avgDamageDealt;
					mapPerfInfo.AverageSpottingDamage = avgSpottingDamage;
					mapPerfInfo.AverageEnemiesKilled = avgEnemiesKilled;
					mapPerfInfo.AverageWN8 = avgWN8;
					mapPerfInfo.AverageRawXP = avgRawXP;
					mapPerfInfo.AverageCreditProfit = avgCreditProfit;
					resultset.AddRow(mapPerfInfo);
				} // if
				else
				{
					// no results for the query
					mapPerfInfo = new MapPerformanceInfo();
					// Only Scope and Map are set; every other field keeps the default that
					// MapPerformanceInfo's constructor gives it.
					mapPerfInfo.Scope = mapQuerys[i].RowScope;
					mapPerfInfo.Map = mapQuerys[i].MapScope;
					resultset.AddRow(mapPerfInfo);
				}
			} // for
		} // ExecuteMapPerformanceQuerys


		/// <summary>
		/// Executes the map performance by tier query Querys.
		/// </summary>
		/// <param name="mapQuerys">The map querys.</param>
		/// <param name="resultset">The resultset.</param>
		public void ExecuteMapPerformanceByTierQuerys(List<MapPerformanceQuery> mapQuerys, ref MapPerformanceByTierCollectionAsDataTable resultset)
		{
			MapPerformanceByTierInfo mapPerfInfo;
			string sortOrder;
			DataRow[] queryResult = null;

			double winRate = 0;

			int winCount;
			int drawCount;
			int defeatCount;
			double battles = 0;


			// for each map quey, execute query and calculate results 
			// for map performance and store it in resultset
			for (int i = 0; i < mapQuerys.Count; i++)
			{
				// Subscribers are checked first because invoking a null event delegate throws
				// NullReferenceException.
				if (ProcessingStatusUpdate != null)
					ProcessingStatusUpdate(
						string.Format("Processing {0}...", mapQuerys[i].MapScope)
					);

				sortOrder = string.Format("[{0}]", ReplayCollectionAsDataTable.ColumnNames.WhenPlayed);

				queryResult = SourceData.Select(mapQuerys[i].Query, sortOrder); 

				if (queryResult.Length > 0)
				{

					winCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Victory");
					defeatCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Defeat");
					drawCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Draw");

					// Same win-rate rule as the other method, applied here to all rows of the
					// query.
					if (winCount == 0)
					{
						winRate = 0;
					}
					else
					{
						battles = winCount + defeatCount + drawCount;
						winRate = (winCount / battles) * 100;
					}
					winRate = Math.Round(winRate, 2);

					

					// store data in the result set
					mapPerfInfo = new MapPerformanceByTierInfo();
					mapPerfInfo.Scope = mapQuerys[i].RowScope;
					mapPerfInfo.Map = mapQuerys[i].MapScope;
					// The overall figures are stored before the tier loop because that loop
					// reassigns queryResult to the per-tier rows.
					mapPerfInfo.Overall.BattleCount = queryResult.Length;
					mapPerfInfo.Overall.WinRate  = winRate;
					// Math.Round without digits rounds to a whole number, with midpoints going to
					// the even neighbour: 1234.5 becomes 1234 and 1235.5 becomes 1236.
					mapPerfInfo.Overall.AverageWN8  = Math.Round(queryResult.Average(s => (int)s.ItemArray[indxWN8]));

					// collect tier data if available
					for (int tier = 1; tier <= 10; tier++)
					{
						// Narrows the same filter to a single tier by appending a tier condition,
						// for example "<query> AND [<tier column>]=7". A tier with no matches
						// leaves its TierInfo entry untouched.
						queryResult = SourceData.Select(string.Format("{0} AND [{1}]={2}", mapQuerys[i].Query, ReplayCollectionAsDataTable.ColumnNames.PlayersTier, tier), sortOrder);
						if (queryResult.Length > 0)
						{
							winCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Victory");
							defeatCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Defeat");
							drawCount = queryResult.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Draw");

							// The per-tier win rate follows the same rule: 0 when there are no
							// victories, otherwise victories over the Victory, Defeat and Draw
							// total.
							if (winCount == 0)
							{
								winRate = 0;
							}
							else
							{
								battles = winCount + defeatCount + drawCount;
								winRate = (winCount / battles) * 100;
							}
							winRate = Math.Round(winRate, 2);

							// TierInfo is indexed directly by tier number, so it must provide
							// entries at indexes 1 through 10.
							mapPerfInfo.TierInfo[tier].BattleCount = queryResult.Length;
							mapPerfInfo.TierInfo[tier].WinRate = winRate;
							// Averages WN8 over this tier's rows only, rounded to a whole number
							// like the overall value.
							mapPerfInfo.TierInfo[tier].AverageWN8 = Math.Round(queryResult.Average(s => (int)s.ItemArray[indxWN8]));
						}
					}

					// finally add row to resultset
					resultset.AddRow(mapPerfInfo);
				} // if
				else
				{
					// no results for the query
					mapPerfInfo = new MapPerformanceByTierInfo();
					// Sets only Scope and Map, so Overall and every tier entry keep the defaults
					// from MapPerformanceByTierInfo's constructor.
					mapPerfInfo.Scope = mapQuerys[i].RowScope;
					mapPerfInfo.Map = mapQuerys[i].MapScope;
					resultset.AddRow(mapPerfInfo);
				}
			} // for
		} // ExecuteMapPerformanceByTierQuerys






	} // class MapPerformanceCalculator
} // DORSATO.Lorp.CalculationLogic
