/*
 * Presents VehiclePerformanceInfo results as a DataTable with sixteen typed columns. The
 * constructor defines the columns once, and AddRow adds one row per info object, placing each
 * value by position.
 */
using System.Data;

namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One row per VehiclePerformanceInfo, in the column order set in the constructor.
    /// </summary>
    public class VehiclePerformanceCollectionAsDataTable : DataTable
    {
        /// <summary>
        /// The strings are the column headers. Each column's type matches the property AddRow puts
        /// in that position: DamageProfit is int, while the rates and averages are double.
        /// </summary>
        public VehiclePerformanceCollectionAsDataTable()
        {
            Columns.Add("Scope", typeof(string));
            Columns.Add("Vehicle", typeof(string));
            Columns.Add("Battles", typeof(int));
            Columns.Add("Incomplete Battles", typeof(int));
            Columns.Add("Victories", typeof(int));
            Columns.Add("Defeats", typeof(int));
            Columns.Add("Draws", typeof(int));
            Columns.Add("Win Rate (%)", typeof(double));
            Columns.Add("Average WN8", typeof(double));
            Columns.Add("Average Damage Dealt", typeof(double));
            Columns.Add("Average Damage Assisted", typeof(double));
            Columns.Add("Average Damage Received", typeof(double));
            Columns.Add("Average Damage Blocked by Armor", typeof(double));
            Columns.Add("Damage Profit", typeof(int));
            Columns.Add("Average Raw XP", typeof(double));
            Columns.Add("Average Credit Profit", typeof(double));
        }

        /// <summary>
        /// A column added, removed or moved in the constructor needs the same change here. Passing
        /// more values than there are columns makes Rows.Add throw, and passing fewer leaves the
        /// last columns at their defaults.
        /// </summary>
        public void AddRow(VehiclePerformanceInfo info)
        {
            // Positional, in the column order above.
            Rows.Add(info.Scope
                   , info.Vehicle
                   , info.BattleCount
                   , info.IncompleteBattleCount
                   , info.Victories
                   , info.Defeats
                   , info.Draws
                   , info.WinRate
                   , info.AverageWN8
                   , info.AverageDamageDealt
                   , info.AverageDamageAssisted
                   , info.AverageDamageReceived
                   , info.AverageDamageBlockedByArmor
                   , info.DamageProfit
                   , info.AverageRawXP
                   , info.AverageCreditProfit
                   );
        }
    }
}
