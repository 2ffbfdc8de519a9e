using DORSATO.WoT.Common.Info;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORSATO.WoT.ReplayCrawler
{
    class ExportToCSV
    {
        /// <summary>
        /// Returns an empty string for every input, null included.
        /// </summary>
        public string ExportToCSVa(List<ReplayInfo> replayCollection)
        {

            return "";
        }
    }
}
