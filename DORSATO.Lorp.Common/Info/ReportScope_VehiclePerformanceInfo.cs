/*
 * Holds a scope string with a From/Until date range, filled either by the three-argument
 * constructor or through the public setters.
 */
using System;
using System.Linq;

namespace DORSATO.Lorp.Common.Info
{
    public class ReportScope_VehiclePerformanceInfo
    {
        /// <summary>
        /// Leaves Scope null and both dates at DateTime.MinValue until the properties are assigned.
        /// </summary>
        public ReportScope_VehiclePerformanceInfo()
        {

        }

        public ReportScope_VehiclePerformanceInfo(string scope, DateTime from, DateTime until)
        {
            this.Scope = scope;
            this.From = from;
            this.Until = until;
        }

        public string Scope { get; set; }
        public DateTime From { get; set; }
        public DateTime Until { get; set; }
    }
}
