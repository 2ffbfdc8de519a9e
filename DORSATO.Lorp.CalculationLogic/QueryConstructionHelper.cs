using System;
using System.Linq;
using System.Text;

/// <summary>
/// DORSATO.Lorp.CalculationLogic
/// </summary>
namespace DORSATO.Lorp.CalculationLogic
{
	/// <summary>
	/// Provides methods to help construct queries.
	/// </summary>
	public static class QueryConstructionHelper
	{
		/// <summary>
		/// Builds "[col] = 'v'" for one value or "([col] = 'a' OR [col] = 'b')" for several. An
		/// empty array returns an empty string with no AND prefix, so callers can append the result
		/// unconditionally. A null array throws.
		/// </summary>
		public static string WhereIsOR(string[] selectedBattletype, string columnName, bool prefixWithAND)
		{
			StringBuilder sb = new StringBuilder();

			if (selectedBattletype.Length == 1)
			{
				if (prefixWithAND) sb.Append(" AND ");
				sb.AppendFormat("[{0}] = '{1}'", columnName, EscapeLiteral(selectedBattletype[0]));
			}

			if (selectedBattletype.Length > 1)
			{
				if (prefixWithAND) sb.Append(" AND ");
				sb.Append("(");
				for (int i = 0; i < selectedBattletype.Length; i++)
				{
					sb.AppendFormat("[{0}] = '{1}'", columnName, EscapeLiteral(selectedBattletype[i]));
					if (i < selectedBattletype.Length - 1) sb.Append(" OR ");
				}
				sb.Append(")");
			}

			return sb.ToString();
		}

		// doubles single quotes so the value stays a literal inside the filter expression
		private static string EscapeLiteral(string value)
		{
			// A null element yields an empty quoted literal through string formatting.
			return value == null ? null : value.Replace("'", "''");
		}
	} // class QueryConstructionHelper
} // DORSATO.Lorp.CalculationLogic
