/*
 * Picks one of ten bracket colours for a performance value by comparing it with one set of
 * threshold constants from the WN8 constants namespace: percentiles, minimum WN8 ratings or
 * minimum win rates. WotLabsWR holds the colours, and WotLabsWRColourHelper holds one method per
 * threshold set. Each method walks the same ladder from the lowest bracket upwards, and the last
 * threshold the value meets decides the colour.
 */
using System.Drawing;
using DORSATO.Lorp.Common.Const.WN8;

namespace DORSATO.Lorp.UI.CommonConsts
{
    /// <summary>
    /// Defines colours as defined by the WotLabs WR/WN8 colouring scheme as described on:
    /// 
    /// https://eu.wargaming.net/clans/wiki/World_of_Tanks_Clan_Wars_-_Statistics_Guide/#ncolumn1
    /// http://forum.worldoftanks.eu/index.php?/topic/423684-954/#entry6017340
    /// </summary>
    public static class WotLabsWR
    {
        /// <summary>
        /// None of the three helper methods returns this colour; only the ten bracket fields below
        /// can come out of them.
        /// </summary>
        public static Color NullColor = Color.Aqua;

        /// <summary>
        /// Bracket colours are listed from lowest to highest, and each name matches a threshold
        /// constant of the same name in the three threshold classes.
        /// </summary>
        public static Color Beginner_00 = Color.DarkRed;
        public static Color Basic_06 = Color.Red;
        public static Color BelowAverage_20 = Color.DarkOrange;
        public static Color Average_40 = Color.Gold;
        public static Color AboveAverage_63 = Color.YellowGreen;
        public static Color Good_82 = Color.Green;
        public static Color VeryGood_95 = Color.LightSeaGreen;
        public static Color Great_99 = Color.DodgerBlue;
        public static Color Unicum_99p9 = Color.DarkOrchid;
        public static Color SuperUnicum_99p99 = Color.Indigo;
    }

    public static class WotLabsWRColourHelper
    {
        /// <summary>
        /// Every check runs with no early exit, so a later passing check overwrites an earlier one.
        /// This gives the right bracket only while the constants rise in the order they are
        /// checked.
        /// </summary>
        public static Color GetColourByPercentile(double performanceValue)
        {
            // The colour starts at the lowest bracket, so any value below every threshold gets
            // Beginner_00.
            var bracketColour = WotLabsWR.Beginner_00;
            // For example, a value that meets Average_40 but not AboveAverage_63 passes the first
            // three checks, fails the rest, and ends as Gold. A NaN value fails every comparison
            // and stays DarkRed.
            if (performanceValue >= WN8PerformanceBracketPercentiles.Basic_06) { bracketColour = WotLabsWR.Basic_06; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.BelowAverage_20) { bracketColour = WotLabsWR.BelowAverage_20; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.Average_40) { bracketColour = WotLabsWR.Average_40; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.AboveAverage_63) { bracketColour = WotLabsWR.AboveAverage_63; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.Good_82) { bracketColour = WotLabsWR.Good_82; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.VeryGood_95) { bracketColour = WotLabsWR.VeryGood_95; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.Great_99) { bracketColour = WotLabsWR.Great_99; }
            if (performanceValue >= WN8PerformanceBracketPercentiles.Unicum_99p9) { bracketColour = WotLabsWR.Unicum_99p9; }
            // The top bracket has no upper bound, so any value at or above this threshold is
            // Indigo.
            if (performanceValue >= WN8PerformanceBracketPercentiles.SuperUnicum_99p99) { bracketColour = WotLabsWR.SuperUnicum_99p99; }

            return bracketColour;
        }

        /// <summary>
        /// This is the same ladder as GetColourByPercentile, but the value is compared with minimum
        /// WN8 ratings, so callers pass a rating, not a percentile.
        /// </summary>
        public static Color GetColourByWN8(double performanceValue)
        {
            var bracketColour = WotLabsWR.Beginner_00;
            // The comparisons use >=, so a rating exactly equal to a minimum already belongs to
            // that bracket rather than the one below.
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.Basic_06) { bracketColour = WotLabsWR.Basic_06; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.BelowAverage_20) { bracketColour = WotLabsWR.BelowAverage_20; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.Average_40) { bracketColour = WotLabsWR.Average_40; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.AboveAverage_63) { bracketColour = WotLabsWR.AboveAverage_63; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.Good_82) { bracketColour = WotLabsWR.Good_82; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.VeryGood_95) { bracketColour = WotLabsWR.VeryGood_95; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.Great_99) { bracketColour = WotLabsWR.Great_99; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.Unicum_99p9) { bracketColour = WotLabsWR.Unicum_99p9; }
            if (performanceValue >= WN8PerformanceBracketMinimumWN8Ratings.SuperUnicum_99p99) { bracketColour = WotLabsWR.SuperUnicum_99p99; }

            return bracketColour;
        }

        /// <summary>
        /// This is the same ladder again, against minimum win-rate constants. The value must use
        /// the same scale as those constants, because nothing here converts between a fraction and
        /// a percentage.
        /// </summary>
        public static Color GetColourByWR(double performanceValue)
        {
            var bracketColour = WotLabsWR.Beginner_00;
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.Basic_06) { bracketColour = WotLabsWR.Basic_06; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.BelowAverage_20) { bracketColour = WotLabsWR.BelowAverage_20; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.Average_40) { bracketColour = WotLabsWR.Average_40; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.AboveAverage_63) { bracketColour = WotLabsWR.AboveAverage_63; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.Good_82) { bracketColour = WotLabsWR.Good_82; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.VeryGood_95) { bracketColour = WotLabsWR.VeryGood_95; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.Great_99) { bracketColour = WotLabsWR.Great_99; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.Unicum_99p9) { bracketColour = WotLabsWR.Unicum_99p9; }
            if (performanceValue >= WN8PerformanceBracketMinimumWRRatings.SuperUnicum_99p99) { bracketColour = WotLabsWR.SuperUnicum_99p99; }

            return bracketColour;
        }

    }
}
