/*
 * Holds the minimum WR rating for each named WN8 performance bracket as public static ints.
 */
namespace DORSATO.Lorp.Common.Const.WN8
{
    public static class WN8PerformanceBracketMinimumWRRatings
    {
        /// <summary>
        /// Values rise strictly from 0 to 65, stepping by one from 46 to 48 and by five from 60 to
        /// 65.
        /// </summary>
        public static int Beginner_00 = 0;
        public static int Basic_06 = 46;
        public static int BelowAverage_20 = 47;
        public static int Average_40 = 48;
        public static int AboveAverage_63 = 50;
        public static int Good_82 = 52;
        public static int VeryGood_95 = 54;
        public static int Great_99 = 56;
        public static int Unicum_99p9 = 60;
        public static int SuperUnicum_99p99 = 65;
    }

}
