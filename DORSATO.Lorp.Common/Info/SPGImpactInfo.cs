namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One result row of SPGImpactOnBattlesCalculator.ExecuteSPGImpactType1Query.
    /// </summary>
    public class SPGImpactInfoType1
    {
        public string Scope{get;set;}
        public string MapScope{get;set;}
        public int BattleCount{get;set;}
        public double AverageMMSPGBalance{get;set;}
        public double AvgTotalSpgCount{get;set;}
        public double AverageBattleDurationInSeconds{get;set;}
        /// <summary>
        /// The average top tier of the battles.
        /// </summary>
        public double TopTier{get;set;}
    }

    /// <summary>
    /// One result row of SPGImpactOnBattlesCalculator.ExecuteSPGImpactType2Query: the average
    /// battle duration for each top tier.
    /// </summary>
    public class SPGImpactInfoType2
    {
        public string Scope{get;set;}
        public string MapScope{get;set;}
        public int BattleCount{get;set;}
        public double AverageBattleDurationInSeconds_Tier2{get;set;}
        public double AverageBattleDurationInSeconds_Tier3{get;set;}
        public double AverageBattleDurationInSeconds_Tier4{get;set;}
        public double AverageBattleDurationInSeconds_Tier5{get;set;}
        public double AverageBattleDurationInSeconds_Tier6{get;set;}
        public double AverageBattleDurationInSeconds_Tier7{get;set;}
        public double AverageBattleDurationInSeconds_Tier8{get;set;}
        public double AverageBattleDurationInSeconds_Tier9{get;set;}
        public double AverageBattleDurationInSeconds_Tier10{get;set;}
    }
}
