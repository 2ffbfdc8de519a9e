/*
 * Computes WN8 ratings by comparing a player's averages with a vehicle's expected values. Every
 * step is a helper returning CalculationEvidence, which pairs the numeric result with the formula
 * written out with its values; the public rating methods keep only Result. The flow is a ratio of
 * player value to expected value, normalisation against a per-stat weight, then the weighted sum
 * in Calculate_WN8. The prediction methods invert the damage-only form of that sum to find the
 * damage needed for a target rating.
 */
using DORSATO.Lorp.Common.Info;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORSATO.Lorp.CalculationLogic.WNxHelper
{
    /// <summary>
    /// Simple WN8 calulator
    /// </summary>
    public class WN8
    {
        /// <summary>
        /// Calculate the indicative WN8 damage value. Use for 'traditional' WN8 damage calculation
        /// </summary>
        /// <param name="vInfo"></param>
        /// <returns></returns>
        public static double CalculateIndicativeWN8Damage(VehicleReferenceInfo vInfo, double damageDealt)
        {
            // With frag, spot, defence and win terms fixed at 1.0 the sum collapses to 1190 *
            // rDAMAGEc + 375; equal damage and expectation (r = 1, rDAMAGEc = 1) gives 980 + 210 +
            // 155 + 75 + 145 = 1565.
            double r = Calculate_R(damageDealt, vInfo.WN8ExpectedDamage).Result;
            double rDAMAGEc = Calculate_RC_Simple(r, 0.22).Result;

            var damageRes = Calculate_WN8(980, rDAMAGEc, 210, 1.0, 155, 1.0, 75, 1.0, 145, 1.0, 1.8);

            double wn8 = damageRes.Result;

            return wn8;
        }

        /// <summary>
        /// More acurately WN8 caluclator and made to re-align with WG results, hopefully...
        /// </summary>
        /// <param name="vInfo"></param>
        /// <param name="avgDamage"></param>
        /// <param name="avgSpots"></param>
        /// <param name="avgFrag"></param>
        /// <param name="avgDef"></param>
        /// <param name="avgWR"></param>
        /// <returns></returns>
        public static double CalculateWN8(VehicleReferenceInfo vInfo, double avgDamage, double avgSpots, double avgFrag, double avgDef, double avgWR)
        {
            if (vInfo == null)
            {
                return 0;
            }

            // Damage is the base term of the sum, so a zero expectation returns 0 instead of
            // dividing by it.
            if (vInfo.WN8ExpectedDamage == 0)
            {
                return 0;
            }

            double rDAMAGE  = Calculate_R(avgDamage, vInfo.WN8ExpectedDamage).Result;
            double rSPOT = Calculate_R(avgSpots, vInfo.WN8ExpectedSpots).Result;
            double rFRAG = Calculate_R(avgFrag, vInfo.WN8ExpectedFrag).Result;
            double rDEF = Calculate_R(avgDef, vInfo.WN8ExpectedDefensePoints).Result;
            double rWIN = Calculate_R(avgWR, vInfo.WN8ExpectedWinRate).Result;


            double rWINx = Calculate_RC_Simple(rWIN, 0.71).Result;
            double rDAMAGEc = Calculate_RC_Simple(rDAMAGE, 0.22).Result;
            // The complex correction caps frags, spots and defence at rDAMAGEc plus a small
            // margin, so none of them can outweigh damage; with rFRAG 1.5 and rDAMAGEc 0.5, (1.5 -
            // 0.12) / 0.88 = 1.57 is capped at 0.7.
            double rFRAGc = Calculate_RC_Complex(rFRAG, rDAMAGEc, 0.2, 0.12).Result;
            double rSPOTc = Calculate_RC_Complex(rSPOT, rDAMAGEc, 0.1, 0.38).Result;
            double rDEFc = Calculate_RC_Complex(rDEF, rDAMAGEc, 0.1, 0.1).Result;

            var damageRes = Calculate_WN8(980, rDAMAGEc, 210, rFRAGc, 155, rSPOTc, 75, rDEFc, 145, rWINx, 1.8);

            double wn8 = damageRes.Result;

            // A zero expected value with a zero player value makes a ratio 0/0 = NaN, which
            // Math.Min and Math.Max pass through to the sum, and that case reports 0. A nonzero
            // player value gives infinity instead, which the caps above bound.
            if (Double.IsNaN(wn8))
            {
                return 0;
            }

            return wn8;
        }

        #region helpers

        /// <summary>
        /// Calculation Evidence
        /// </summary>
        public class CalculationEvidence
        {
            public string Evidence { get; set; }

            public double Result { get; set; }

            public CalculationEvidence(string evidence, double result)
            {
                this.Evidence = evidence;
                this.Result = result;
            }
        }


        public static CalculationEvidence Calculate_R(double playerValue, double expected)
        {
            // Ratio of player value to expected value; the evidence string is built with
            // string.Format, so its numbers follow the current culture's formatting.
            return new CalculationEvidence(string.Format("{0}/{1}", playerValue, expected), (playerValue / expected));
        }


        public static CalculationEvidence Calculate_RC_Simple(double r, double weight)
        {
            // Rescales the ratio so the weight maps to 0 and 1 maps to 1, clamped at 0: r = 0.61
            // with weight 0.22 gives 0.39 / 0.78 = 0.5.
            double calc = Math.Max(0, (r - weight) / (1- weight));

            return new CalculationEvidence(string.Format("Math.Max(0, ({0} - {1}) / (1 - {1}))", r, weight), calc);

        }

        public static CalculationEvidence Calculate_RC_Complex(double r, double rDAMAGEc, double rDAMAGEc_weight, double weight)
        {
            double calc = Math.Max(0, Math.Min(rDAMAGEc + rDAMAGEc_weight, (r - weight) / (1 - weight)));
            return new CalculationEvidence(string.Format("Math.Max(0, Math.Min({1} + {2}, ({0} - {3}) / (1 - {3})))", r, rDAMAGEc, rDAMAGEc_weight, weight), calc);
        }

        public static CalculationEvidence Calculate_WN8(int m1, double rDAMAGEc, int m2, double rFRAGc, int m3, double rSPOTc, int m4, double rDEFc, int m5, double rWINc, double m6)
        {
            // m6 caps the win term, so with the weights used in this class at most 145 * 1.8 = 261
            // comes from win rate.
            double calc = (m1*rDAMAGEc) + (m2 *rDAMAGEc * rFRAGc) + (m3 * rFRAGc * rSPOTc) + (m4 * rDEFc *  rFRAGc) + (m5 * Math.Min(m6, rWINc));
            // m1: number; damage
            // m2 damage * frags
            // m3 frags * spots
            // m4 def * frag
            // m5 * win

       
            return new CalculationEvidence(string.Format("({0} * {1}) + ({2} * {1} * {3}) + ({4} * {3} * {5}) + ({6} * {7} * {3}) + ({8} * Math.Min({10}, {9}))", m1, rDAMAGEc, m2, rFRAGc, m3, rSPOTc, m4, rDEFc, m5, rWINc, m6), calc);
        }
        #endregion        

        #region wn8 level predictions
        public class RequiredDamageInfo
        {
            public double WN8 { get; set; }
            public double RequiredDamage { get; set; }
            public RequiredDamageInfo(double wn8, double requiredDamage)
            {
                this.WN8 = wn8;
                this.RequiredDamage = requiredDamage;
            }
        }

        /// <summary>
        /// The required average damage for a certain WN8 value
        /// </summary>
        /// <param name="desiredWN8"></param>
        /// <param name="expectedDamage"></param>
        /// <returns></returns>
        public static double CalculateRequiredDamageForDesiredWN8Level(double desiredWN8, double expectedDamage)
        {       
            // Inverse of the damage-only formula: WN8 = 1190 * rDAMAGEc + 375 with rDAMAGEc = (r -
            // 0.22) / 0.78, solved for r and multiplied by expected damage. For 1565 and expected
            // 1000: 1190 / 1190 = 1, then 1 * 0.78 + 0.22 = 1, so 1000 damage.
            double x = (desiredWN8 - 375)/1190; //x = (WN8-375)/1190
            x = x*0.78;
            x = x + 0.22;
            x = x * expectedDamage;
            
            return Math.Round(x,2);
        }

        /// <summary>
        /// Runthrough of multiple WN8 calaculations. Should return 5 items for WN8 1200, 1600, 2000, 2450, and 2900
        /// </summary>
        /// <param name="expectedDamage"></param>
        /// <returns></returns>
        public static List<RequiredDamageInfo> CalculateRequiredDamageForDesiredWN8Level(double expectedDamage)
        {
            // Targets are evaluated in ascending order, so the list is ordered by WN8 and, for a
            // positive expected damage, each required damage is higher than the one before.
            List<RequiredDamageInfo> rlist = new List<RequiredDamageInfo>();
            rlist.Add(new RequiredDamageInfo(1200, CalculateRequiredDamageForDesiredWN8Level(1200, expectedDamage)));
            rlist.Add(new RequiredDamageInfo(1600, CalculateRequiredDamageForDesiredWN8Level(1600, expectedDamage)));
            rlist.Add(new RequiredDamageInfo(2000, CalculateRequiredDamageForDesiredWN8Level(2000, expectedDamage)));
            rlist.Add(new RequiredDamageInfo(2450, CalculateRequiredDamageForDesiredWN8Level(2450, expectedDamage)));
            rlist.Add(new RequiredDamageInfo(2900, CalculateRequiredDamageForDesiredWN8Level(2900, expectedDamage)));
            return rlist;
        }

        #endregion
    }
}
