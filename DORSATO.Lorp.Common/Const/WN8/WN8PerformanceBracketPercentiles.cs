namespace DORSATO.Lorp.Common.Const.WN8
{
    /// <summary>
    /// The percentile at which each tier starts, as its name gives it. Beginner_00 at 0 means any
    /// value meets at least that tier.
    /// </summary>
    public static class WN8PerformanceBracketPercentiles
    {
        public static double Beginner_00 = 0;
        public static double Basic_06 = 6;
        public static double BelowAverage_20 = 20;
        public static double Average_40 = 40;
        public static double AboveAverage_63 = 63;
        public static double Good_82 = 82;
        public static double VeryGood_95 = 95;
        public static double Great_99 = 99;
        public static double Unicum_99p9 = 99.9;
        public static double SuperUnicum_99p99 = 99.99;
    }
}
