/*
 * Shared chart colours named by what they mark: damage dealt, assisted and received, win rate,
 * battle count, overall, three neutral shades, and positive or negative values.
 */
using System.Drawing;

namespace DORSATO.Lorp.UI.CommonConsts
{
	internal static class Colors
	{
		/// <summary>
		/// NullColor is Aqua, the same as WotLabsWR.NullColor.
		/// </summary>
		public static Color NullColor = Color.Aqua;
		public static Color DamageDealt = Color.DodgerBlue;
		public static Color DamageAssisted = Color.ForestGreen;
		public static Color DamageRecieved = Color.OrangeRed;
		public static Color WinRate = Color.MediumVioletRed;
		public static Color BattleCount = Color.SlateBlue;
		public static Color Overall = Color.DeepSkyBlue;
		public static Color NeutralA = Color.DimGray;
		public static Color NeutralB = Color.MidnightBlue;
		public static Color NeutralC = Color.Olive;
		public static Color Positive = Color.Green;
		public static Color Negative = Color.DarkRed;
	}
}
