using System;

namespace DORSATO.Lorp.Common.Helpers
{
    public static class DateFunctions
    {
        /// <summary>
        /// The same day at 00:00:00.
        /// </summary>
        public static DateTime ForceDateTo000000(DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// The current time as text that a file name can hold, e.g. "2026-12-14 09-05-07".
        /// </summary>
        public static string FilenameSafeDateTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
        }
    }
}
