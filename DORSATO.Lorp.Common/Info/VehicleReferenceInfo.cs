namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One row of the vehicle reference data (VRD): what a vehicle ID is, and its WN8 expected
    /// values.
    /// </summary>
    public class VehicleReferenceInfo
    {
        public string ID{get;set;}
        public int Tier{get;set;}
        /// <summary>
        /// LT, MT, HT, TD or SPG.
        /// </summary>
        public string VehicleClass{get;set;}
        public string Nation{get;set;}
        public string CommonName{get;set;}
        public double WN8ExpectedFrag{get;set;}
        public double WN8ExpectedDamage{get;set;}
        public double WN8ExpectedSpots{get;set;}
        public double WN8ExpectedDefensePoints{get;set;}
        public double WN8ExpectedWinRate{get;set;}
        public string WotLabsID{get;set;}

        /// <summary>
        /// The values in the column order of the reference data tables: ID ... WN8ExpectedWinRate,
        /// then WotLabsID.
        /// </summary>
        public object[] ToArray()
        {
            return new object[] { ID, Tier, VehicleClass, Nation, CommonName, WN8ExpectedFrag, WN8ExpectedDamage,
                                  WN8ExpectedSpots, WN8ExpectedDefensePoints, WN8ExpectedWinRate, WotLabsID };
        }
    }
}
