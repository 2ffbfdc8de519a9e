namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One result row of VehiclePerformanceCalculator: a vehicle, or all vehicles when Vehicle is
    /// empty, over one scope.
    /// </summary>
    public class VehiclePerformanceInfo
    {
        public string Scope{get;set;}
        public string Vehicle{get;set;}
        public int BattleCount{get;set;}
        public int IncompleteBattleCount{get;set;}
        public int Victories{get;set;}
        public int Defeats{get;set;}
        public int Draws{get;set;}
        public double WinRate{get;set;}
        public double AverageWN8{get;set;}
        public double AverageDamageDealt{get;set;}
        public double AverageDamageAssisted{get;set;}
        public double AverageDamageReceived{get;set;}
        public double AverageDamageBlockedByArmor{get;set;}
        public int DamageProfit{get;set;}
        public double AverageRawXP{get;set;}
        public double AverageCreditProfit{get;set;}
    }
}
