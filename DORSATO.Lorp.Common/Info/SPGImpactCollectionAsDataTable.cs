using System.Data;

namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One row per SPGImpactInfoType1. frmRandomReports formats the columns by index, so the order
    /// here is fixed: the SPG balance is index 3 and the battle duration index 5.
    /// </summary>
    public class SPGImpact1CollectionAsDataTable : DataTable
    {
        public SPGImpact1CollectionAsDataTable()
        {
            Columns.Add("Scope", typeof(string));
            Columns.Add("Map Scope", typeof(string));
            Columns.Add("Battles", typeof(int));
            Columns.Add("Average SPG Balance", typeof(double));
            Columns.Add("Average Total SPG Count", typeof(double));
            Columns.Add("Average Battle Duration (Seconds)", typeof(double));
            Columns.Add("Average Top Tier", typeof(double));
        }

        public void AddRow(SPGImpactInfoType1 info)
        {
            Rows.Add(info.Scope
                   , info.MapScope
                   , info.BattleCount
                   , info.AverageMMSPGBalance
                   , info.AvgTotalSpgCount
                   , info.AverageBattleDurationInSeconds
                   , info.TopTier
                   );
        }
    }

    /// <summary>
    /// One row per SPGImpactInfoType2: scope, map scope, battle count, then the average battle
    /// duration for top tier 2 to 10.
    /// </summary>
    public class SPGImpact2CollectionAsDataTable : DataTable
    {
        public SPGImpact2CollectionAsDataTable()
        {
            Columns.Add("Scope", typeof(string));
            Columns.Add("Map Scope", typeof(string));
            Columns.Add("Battles", typeof(int));
            for (int tier = 2; tier <= 10; tier++)
            {
                Columns.Add(string.Format("Top Tier {0} Average Battle Duration (Seconds)", tier), typeof(double));
            }
        }

        public void AddRow(SPGImpactInfoType2 info)
        {
            Rows.Add(info.Scope
                   , info.MapScope
                   , info.BattleCount
                   , info.AverageBattleDurationInSeconds_Tier2
                   , info.AverageBattleDurationInSeconds_Tier3
                   , info.AverageBattleDurationInSeconds_Tier4
                   , info.AverageBattleDurationInSeconds_Tier5
                   , info.AverageBattleDurationInSeconds_Tier6
                   , info.AverageBattleDurationInSeconds_Tier7
                   , info.AverageBattleDurationInSeconds_Tier8
                   , info.AverageBattleDurationInSeconds_Tier9
                   , info.AverageBattleDurationInSeconds_Tier10
                   );
        }
    }
}
