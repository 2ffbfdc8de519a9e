/*
 * Summarises replay rows in a shared ReplayCollectionAsDataTable by artillery (SPG) presence,
 * producing one result row per filter query. The constructor first makes sure two computed columns
 * exist on the table: total SPG count and allied-minus-enemy SPG balance. It then caches the
 * positions of the columns it reads, so it must run before either query method.
 * ExecuteSPGImpactType1Query averages tier, SPG count, duration and balance for each filter, while
 * ExecuteSPGImpactType2Query splits average duration by top tier 2 to 10. Both methods append to
 * the caller's result table in query order and emit a zero row when a filter matches nothing.
 */
using DORSATO.Lorp.Common.Info;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DORSATO.Lorp.CalculationLogic
{
    /// <summary>
    /// SPG impact on battles calculator
    /// </summary>
    public class SPGImpactOnBattlesCalculator
    {
        /// <summary>
        /// Source data
        /// </summary>
        private ReplayCollectionAsDataTable _sourceData;
        /// <summary>
        /// Index of tiertop column
        ///</summary>
        private int indxTopTier = 0;
        /// <summary>
        /// Index of total SPG count column
        /// </summary>
        int indxSPGCount = 0;
        /// <summary>
        /// Index of battle duration column
        /// </summary>
        int indxBattleDuration = 0;
        /// <summary>
        /// Index of SPG balance column
        /// </summary>
        int indxSPGBalance = 0;

        /// <summary>
        /// Parametric constructor
        /// </summary>
        /// <param name="sourceData"></param>
        public SPGImpactOnBattlesCalculator(ReplayCollectionAsDataTable sourceData)
        {
            // The table is held by reference, so the columns added below appear on the caller's
            // table and stay there for any later calculator built over it.
            this._sourceData = sourceData;

            
            // Only the total column is checked; when it already exists both computed columns are
            // assumed present, so building a second calculator over the same table does not add
            // them twice.
            if (this.SourceData.Columns["TotalSGPCOUNT"] == null)
            {
                // DataTable expression column evaluated per row: a battle with 2 allied and 1
                // enemy SPG reads 3 here.
                this.SourceData.Columns.Add("TotalSGPCOUNT", typeof(int), string.Format("[{0}]+[{1}]",
                                                                          ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount,
                                                                          ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount));
                // The same example gives 1 here; a negative value means the enemy side had more
                // SPGs.
                this.SourceData.Columns.Add("MMSPGBalance", typeof(int), string.Format("[{0}]-[{1}]",
                                                                          ReplayCollectionAsDataTable.ColumnNames.AlliedSPGCount,
                                                                          ReplayCollectionAsDataTable.ColumnNames.EnemySPGCount));
            }


            // Indexes are resolved after the computed columns are added, since the lookups for
            // those two names would not find them earlier; the queries then read values by
            // position through ItemArray.
            indxTopTier = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.BattleTopTier);//Index of tiertop column
            indxSPGCount = SourceData.GetColumnIndexByName("TotalSGPCOUNT");
            indxBattleDuration = SourceData.GetColumnIndexByName(ReplayCollectionAsDataTable.ColumnNames.BattleDurationInSeconds);
            indxSPGBalance = SourceData.GetColumnIndexByName("MMSPGBalance");
        }

        private ReplayCollectionAsDataTable SourceData
        {
            get
            {
                return _sourceData;
            }

        }


        /// <summary>
        /// Execute querys
        /// </summary>
        public void ExecuteSPGImpactType1Query(List<SPGImpactOnBattlesQuery> querys, ref SPGImpact1CollectionAsDataTable resultset)
        {
            // Each query yields exactly one appended row; the locals below are reassigned for
            // every non-empty selection, and the empty branch writes literal zeros instead of
            // reusing them.
            SPGImpactInfoType1 rI;

            string sSort = "";
            DataRow[] dataRows = null;

            double avgTime = 0;
            double avgSPG = 0;
            double avgtopTier = 0;
            double avgBalance = 0;
            int battleCount = 0;


            for (int iQuery = 0; iQuery < querys.Count; iQuery++) //Zero index based collection
            {
                sSort = string.Format("[{0}]", ReplayCollectionAsDataTable.ColumnNames.WhenPlayed);
                // The filter is a DataTable.Select expression, and an empty filter selects every
                // row; sorting by play time does not change any of the averages taken here.
                dataRows = this.SourceData.Select(querys[iQuery].Query, sSort);

                if (dataRows.Length > 0)
                {
                    // The unboxing casts require the top tier, SPG count and balance columns to
                    // hold non-null ints and the duration column a double; a DBNull or other
                    // stored type throws InvalidCastException.
                    avgtopTier = dataRows.Average(s => (int)s.ItemArray[indxTopTier]);
                    // All averages are rounded to two decimals, e.g. top tiers 8, 8 and 9 average
                    // 8.333... and are stored as 8.33.
                    avgtopTier = Math.Round(avgtopTier, 2);

                    avgSPG = dataRows.Average(s => (int)s.ItemArray[indxSPGCount]);
                    avgSPG = Math.Round(avgSPG, 2);

                    avgTime = dataRows.Average(s => (double)s.ItemArray[indxBattleDuration]);
                    avgTime = Math.Round(avgTime, 2);

                    // Averaging the signed balance lets opposite imbalances cancel: battles at +1
                    // and -1 average 0.
                    avgBalance = dataRows.Average(s => (int)s.ItemArray[indxSPGBalance]);
                    avgBalance = Math.Round(avgBalance, 2);

                    battleCount = dataRows.Length;

                    rI = new SPGImpactInfoType1();
                    rI.Scope = querys[iQuery].RowScope;
                    rI.MapScope = querys[iQuery].MapScope;
                    rI.BattleCount = battleCount;
                    rI.AvgTotalSpgCount = avgSPG;
                    rI.TopTier = avgtopTier;
                    rI.AverageBattleDurationInSeconds = avgTime;
                    rI.AverageMMSPGBalance = avgBalance;
                    resultset.AddRow(rI);
                }
                else
                {
                    // A filter with no matches still produces a row so the result table keeps one
                    // row per query, with every average set to zero.
                    rI = new SPGImpactInfoType1();
                    rI.Scope = querys[iQuery].RowScope;
                    rI.MapScope = querys[iQuery].MapScope;
                    rI.BattleCount = 0;
                    rI.AvgTotalSpgCount = 0;
                    rI.TopTier =  0;
                    rI.AverageBattleDurationInSeconds = 0;
                    rI.AverageMMSPGBalance = 0;
                    resultset.AddRow(rI);
                }
            }//End for
        }//End ExecuteSPGImpactType1Query


        /// <summary>
        /// Execute querys
        /// </summary>
        public void ExecuteSPGImpactType2Query(List<SPGImpactOnBattlesQuery> querys, ref SPGImpact2CollectionAsDataTable resultset)
        {
            // For each query this builds one result row holding the matching battle count and the
            // average duration for each top tier from 2 to 10, running one extra Select per tier.
            SPGImpactInfoType2 rI;

            string sSort = "";
            DataRow[] dataRows = null;

            double avgTime = 0;
            double avgTime_Tier2 = 0;
            double avgTime_Tier3 = 0;
            double avgTime_Tier4 = 0;
            double avgTime_Tier5 = 0;
            double avgTime_Tier6 = 0;
            double avgTime_Tier7 = 0;
            double avgTime_Tier8 = 0;
            double avgTime_Tier9 = 0;
            double avgTime_Tier10 = 0;

            // Only these nine tiers get a value; battles whose top tier falls outside 2 to 10 are
            // included in BattleCount but in no tier average.
            int[] arrTiers = { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

            string sWhere = string.Empty;

            for (int iQuery = 0; iQuery < querys.Count; iQuery++) //Zero index based collection
            {
                // The tier averages live outside the loop, so they are cleared for each query;
                // otherwise a tier with no matches would keep the previous query's value.
                avgTime_Tier2 = 0;
                avgTime_Tier3 = 0;
                avgTime_Tier4 = 0;
                avgTime_Tier5 = 0;
                avgTime_Tier6 = 0;
                avgTime_Tier7 = 0;
                avgTime_Tier8 = 0;
                avgTime_Tier9 = 0;
                avgTime_Tier10 = 0;

                    sSort = string.Format("[{0}]", ReplayCollectionAsDataTable.ColumnNames.WhenPlayed);

                    rI = new SPGImpactInfoType2();
                    rI.Scope = querys[iQuery].RowScope;
                    rI.MapScope = querys[iQuery].MapScope;

                    // This first selection is used only for the battle count; the per-tier
                    // selections below replace dataRows.
                    dataRows = this.SourceData.Select(querys[iQuery].Query, sSort);

                    if (dataRows.Length > 0)
                    {
                        rI.BattleCount = dataRows.Length;
                    }
                    else
                    {
                        rI.BattleCount = 0;
                    }

                    // Each pass narrows the query to one top tier, e.g. for tier 5 a query Q
                    // becomes (Q) AND top tier = 5, and averages duration over that subset.
                    for (int i = 0; i < arrTiers.Length; i++)
                    {
                        // The query is wrapped in parentheses, so an OR in it stays inside; an
                        // empty query leaves the tier condition alone.
                        sWhere = string.Format("[{0}] = {1}", ReplayCollectionAsDataTable.ColumnNames.BattleTopTier, arrTiers[i]);
                        if (!string.IsNullOrEmpty(querys[iQuery].Query)) sWhere = string.Format("({0}) AND {1}", querys[iQuery].Query, sWhere);
                        dataRows = this.SourceData.Select(sWhere, sSort);

                        // A tier with no matching battles is skipped and keeps the zero set at the
                        // start of the query.
                        if (dataRows.Length > 0)
                        {
                                avgTime = dataRows.Average(s => (double)s.ItemArray[indxBattleDuration]);
                                avgTime = Math.Round(avgTime, 2);

                                // Each tier value matches exactly one of these branches, routing
                                // the rounded average into its own variable.
                                if (arrTiers[i] == 2)
                                {
                                    avgTime_Tier2 = avgTime;
                                }
                                if (arrTiers[i] == 3)
                                {
                                    avgTime_Tier3 = avgTime;
                                }
                                if (arrTiers[i] == 4)
                                {
                                    avgTime_Tier4 = avgTime;
                                }
                                if (arrTiers[i] == 5)
                                {
                                    avgTime_Tier5 = avgTime;
                                }
                                if (arrTiers[i] == 6)
                                {
                                    avgTime_Tier6 = avgTime;
                                }
                                if (arrTiers[i] == 7)
                                {
                                    avgTime_Tier7 = avgTime;
                                }
                                if (arrTiers[i] == 8)
                                {
                                    avgTime_Tier8 = avgTime;
                                }
                                if (arrTiers[i] == 9)
                                {
                                    avgTime_Tier9 = avgTime;
                                }
                                if (arrTiers[i] == 10)
                                {
                                    avgTime_Tier10 = avgTime;
                                }
                        }
                    }//End for

                    rI.AverageBattleDurationInSeconds_Tier2 = avgTime_Tier2;
                    rI.AverageBattleDurationInSeconds_Tier3 = avgTime_Tier3;
                    rI.AverageBattleDurationInSeconds_Tier4 = avgTime_Tier4;
                    rI.AverageBattleDurationInSeconds_Tier5 = avgTime_Tier5;
                    rI.AverageBattleDurationInSeconds_Tier6 = avgTime_Tier6;
                    rI.AverageBattleDurationInSeconds_Tier7 = avgTime_Tier7;
                    rI.AverageBattleDurationInSeconds_Tier8 = avgTime_Tier8;
                    rI.AverageBattleDurationInSeconds_Tier9 = avgTime_Tier9;
                    rI.AverageBattleDurationInSeconds_Tier10 = avgTime_Tier10;

                    // The row is appended even when nothing matched, in which case the count and
                    // every tier average are zero.
                    resultset.AddRow(rI);
            }//End for
        }//End ExecuteSPGImpactType2Query

    }
}
