using System.Text;

namespace DORSATO.Lorp.Common.Helpers
{
    public static class RandomHelpers
    {
        /// <summary>
        /// Besides letters and digits, the only characters a file name keeps.
        /// </summary>
        private static string allowedCharacters = " -_.,()[]'";

        /// <summary>
        /// Drops every character that is not allowed, so text made from replay data comes out a
        /// safe file name on Windows as well; "Centurion 7/1" gives "Centurion 71".
        /// </summary>
        public static string RemoveUnsafeCharacters(this string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c) || allowedCharacters.IndexOf(c) >= 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
