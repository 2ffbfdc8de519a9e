/*
 * Turns filtered subsets of replay rows into per-vehicle performance figures.
 * VehiclePerformanceQuery pairs a DataTable.Select filter with the labels copied onto its result
 * row. The calculator caches the positions of the source columns it reads once in its constructor.
 * ExecuteVehiclePerformanceQuerys then runs each query against the shared table, appends one
 * VehiclePerformanceInfo row per query in input order, and finally writes the average damage dealt
 * across all rows into the caller's summary.
 */
using DORSATO.Lorp.Common.Info;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DORSATO.Lorp.CalculationLogic
{
    /// <summary>
    /// Query
    /// </summary>
    public class VehiclePerformanceQuery
    {
        /// <summary>
        /// Filter expression
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Row scope
        /// </summary>
        public string RowScope { get; set; }

        /// <summary>
        /// Specfic vehicle, or empty string for total
        /// </summary>
        public string VehicleScope { get; set; }
    }

    /// <summary>
    /// Tiered vehicle performance calculator
    /// </summary>
    public class VehiclePerformanceCalculator
    {
        /// <summary>
        /// Source data
        /// </summary>
        private ReplayCollectionAsDataTable _sourceData;

        /// <summary>
        /// Index of damage dealt column
        /// </summary>
        private int indxDamageDealt = 0;

        /// <summary>
        /// Index of assisted damage column
        /// </summary>
        private int indxDamageAssisted = 0;

        /// <summary>
        /// Index of damage received column
        /// </summary>
        private int indxDamageRecieved = 0;

        /// <summary>
        /// Index of damage blocked column
        /// </summary>
        private int indxDamageBlocked = 0;

        /// <summary>
        /// Index of raw XP column
        /// </summary>
        private int indxRawXP = 0;

        /// <summary>
        /// Index of credit profit column
        /// </summary>
        private int indxCreditProfit = 0;

        /// <summary>
        /// Index of completed column
        /// </summary>
        private int indxIsComplete = 0;

        /// <summary>
        /// Index of Battle result column
        /// </summary>
        private int indxResult = 0;

        /// <summary>
        /// Index of WN8 column
        /// </summary>
        private int indxWN8 = 0;

        /// <summary>
        /// Parametric constructor
        /// </summary>
        /// <param name="sourceData"></param>
        public VehiclePerformanceCalculator(ReplayCollectionAsDataTable sourceData)
        {
            // Column positions are looked up once here so the per-row reads in the query method
            // can index ItemArray directly; the table must already contain every named column.
            this._sourceData = sourceData;

            indxDamageDealt = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.DamageDealt);
            indxDamageAssisted = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.TotalAssistedDamage);
            indxDamageRecieved = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.DamageReceived);
            indxDamageBlocked = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.DamageBlocked);
            indxRawXP = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.RawXP);
            indxCreditProfit = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.OverallCreditProfit);
            indxIsComplete = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.IsComplete);
            indxResult = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.Result);
            indxWN8 = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.WN8);
        }

        private ReplayCollectionAsDataTable SourceData
        {
            get
            {
                return _sourceData;
            }
            
        }

        /// <summary>
        /// Execute vehicle performance querys
        /// </summary>
        public void ExecuteVehiclePerformanceQuerys(List<VehiclePerformanceQuery> vehicleQuerys, ref VehiclePerformanceCollectionAsDataTable resultset, ref VehiclePerformanceInfo summary)
        {
            // Per query, damage, XP and WN8 figures are averaged and rounded to two decimals,
            // damage profit is a total, and battle outcomes are counted. The locals are
            // overwritten for every non-empty selection, and an empty selection appends a row of
            // zeros so the result table always holds one row per query.
            VehiclePerformanceInfo vI;

            string sSort = "";
            DataRow[] dataRows = null;

            double avgDmgDealt = 0;
            double avgDmgAssisted = 0;
            double avgDmgRecieved = 0;
            double avgBlocked = 0;
            int dmgProfit = 0;
            double xp = 0;
            double wn8=0;
            double credProfit=0;
            int victories = 0;
            int defeats = 0;
            int draws = 0;
            double winRate = 0;
            int battleCount=0;
            int battleCountIncomplete=0;

            for (int i = 0; i < vehicleQuerys.Count; i++)
            {
                sSort = string.Format("[{0}]", ReplayCollectionAsDataTable.ColumnNames.WhenPlayed);
                
                // An empty filter selects every row; the play-time sort does not affect any figure
                // computed below.
                dataRows = this.SourceData.Select(vehicleQuerys[i].Query, sSort);

                if (dataRows.Length > 0)
                {
                    // Each unboxing cast requires the column to hold a non-null int (a bool for
                    // the completion column and a string for the result column); any other stored
                    // value throws InvalidCastException.
                    avgDmgDealt = dataRows.Average(s => (int)s.ItemArray[indxDamageDealt]);
                    avgDmgDealt = System.Math.Round(avgDmgDealt, 2);

                    avgDmgAssisted = dataRows.Average(s => (int)s.ItemArray[indxDamageAssisted]);
                    avgDmgAssisted = System.Math.Round(avgDmgAssisted, 2);

                    avgDmgRecieved = dataRows.Average(s => (int)s.ItemArray[indxDamageRecieved]);
                    avgDmgRecieved = System.Math.Round(avgDmgRecieved, 2);

                    avgBlocked = dataRows.Average(s => (int)s.ItemArray[indxDamageBlocked]);
                    avgBlocked = System.Math.Round(avgBlocked, 2);

                    // A total, not an average: two battles dealing 1500 and 2000 while receiving
                    // 800 and 1200 give 3500 - 2000 = 1500. Enumerable.Sum over ints throws
                    // OverflowException if a total exceeds the int range.
                    dmgProfit = dataRows.Sum(s=>(int)s.ItemArray[indxDamageDealt])-dataRows.Sum(s => (int)s.ItemArray[indxDamageRecieved]);

                    xp = dataRows.Average(s => (int)s.ItemArray[indxRawXP]);
                    xp = System.Math.Round(xp, 2);

                    wn8 = dataRows.Average(s => (int)s.ItemArray[indxWN8]);
                    wn8 = System.Math.Round(wn8,2);

                    credProfit = dataRows.Average(s => (int)s.ItemArray[indxCreditProfit]);

                    // BattleCount counts only rows flagged complete, while the averages above
                    // include incomplete rows as well.
                    battleCount = dataRows.Count(s => (bool)s.ItemArray[indxIsComplete]);
                    battleCountIncomplete = dataRows.Count(s => !(bool)s.ItemArray[indxIsComplete]);

                    // Outcomes are matched by exact string; a row with any other result value
                    // falls into none of the three counts and so is left out of the win-rate
                    // denominator.
                    victories = dataRows.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Victory");
                    defeats = dataRows.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Defeat");
                    draws = dataRows.AsEnumerable().Count(s => (string)s.ItemArray[indxResult] == "Draw");

                    // Zero victories gives a zero rate directly, which also covers the case where
                    // no row has a recognised outcome and the total would be zero.
                    if (victories == 0)
                    {
                        winRate = 0;
                    }
                    else
                    {
                        double total = victories + defeats + draws;
                        // E.g. 6 victories, 3 defeats and 1 draw give 6 / 10 * 100 = 60; the sum
                        // is held as a double so the division is not integer division.
                        winRate = victories/total*100;
                    }
                    winRate = Math.Round(winRate, 2);
                                                            
                    vI = new VehiclePerformanceInfo();
                    vI.Scope = vehicleQuerys[i].RowScope;
                    vI.BattleCount = battleCount;
                    vI.Vehicle = vehicleQuerys[i].VehicleScope;
                    vI.AverageDamageDealt = avgDmgDealt;
                    vI.AverageDamageAssisted = avgDmgAssisted;
                    vI.AverageDamageReceived = avgDmgRecieved;
                    vI.DamageProfit = dmgProfit;
                    vI.AverageDamageBlockedByArmor = avgBlocked;
                    vI.AverageWN8 = wn8;
                    vI.WinRate = winRate;
                    vI.Victories = victories;
                    vI.Defeats = defeats;
                    vI.Draws = draws;
                    vI.AverageRawXP = xp;
                    vI.AverageCreditProfit = credProfit;
                    vI.IncompleteBattleCount = battleCountIncomplete;


                    resultset.AddRow(vI);
                }
                else
                {
                    // Vehicle and scope labels are still copied so the caller can match the empty
                    // row to its query.
                    vI = new VehiclePerformanceInfo();
                    vI.Scope = vehicleQuerys[i].RowScope;
                    vI.BattleCount = 0;
                    vI.Vehicle = vehicleQuerys[i].VehicleScope;
                    vI.AverageDamageDealt = 0;
                    vI.AverageDamageAssisted = 0;
                    vI.AverageDamageReceived = 0;
                    vI.DamageProfit = 0;
                    vI.AverageDamageBlockedByArmor = 0;
                    vI.AverageWN8 = 0;
                    vI.WinRate = 0;
                    vI.Victories = 0;
                    vI.Defeats = 0;
                    vI.Draws = 0;
                    vI.AverageRawXP = 0;
                    vI.AverageCreditProfit = 0;
                    vI.IncompleteBattleCount = 0;

                    resultset.AddRow(vI);
                }


            }


            //Calculate summary of total for player
            dataRows = this.SourceData.Select();
            // DataTable.Select with no arguments returns all rows, so the summary covers the whole
            // table regardless of the queries; when the table is empty the summary object is left
            // untouched.
            if (dataRows.Length > 0)
            {
                avgDmgDealt = dataRows.Average(s => (int)s.ItemArray[indxDamageDealt]);
                summary.AverageDamageDealt = Math.Round(avgDmgDealt, 2);
            }
        }
    }
}
