/*
 * Holds the user's settings, chiefly a list of replay folders, each marked as default or not.
 * ReplayLocationInfo keeps a parameterless constructor next to its two-value one, because
 * XmlSerializer needs one to create list items.
 */
using System.Collections.Generic;

namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// The user's settings, saved and read with XmlSerializer.
    /// </summary>
    public class SettingsInfo
    {
        public SettingsInfo()
        {
            // Starts empty rather than null, so a new object can take locations straight away.
            ReplayLocations = new List<ReplayLocationInfo>();
        }

        public List<ReplayLocationInfo> ReplayLocations{get;set;}
        public string DefaultCrawlSaveDataOption{get;set;}
        public string VRDfileLocation{get;set;}
    }

    public class ReplayLocationInfo
    {
        public ReplayLocationInfo()
        {
        }

        public ReplayLocationInfo(string location, bool isDefaultlocation)
        {
            this.Location = location;
            this.IsDefaultlocation = isDefaultlocation;
        }

        public string Location{get;set;}
        public bool IsDefaultlocation{get;set;}
    }
}
