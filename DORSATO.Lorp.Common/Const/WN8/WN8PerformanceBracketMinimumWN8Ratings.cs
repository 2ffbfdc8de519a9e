namespace DORSATO.Lorp.Common.Const.WN8
{
    /// <summary>
    /// Minimum WN8 ratings rise with each tier. Beginner_00 at 0 means any rating meets at least
    /// that tier.
    /// </summary>
    public static class WN8PerformanceBracketMinimumWN8Ratings
    {
        public static int Beginner_00 = 0;
        public static int Basic_06 = 300;
        public static int BelowAverage_20 = 450;
        public static int Average_40 = 650;
        public static int AboveAverage_63 = 900;
        public static int Good_82 = 1200;
        public static int VeryGood_95 = 1600;
        public static int Great_99 = 2000;
        public static int Unicum_99p9 = 2450;
        public static int SuperUnicum_99p99 = 2900;
    }
}
