/*
 * Holds one battle's values read from a replay. The constructor sets every string property to
 * string.Empty, while numbers, flags and WhenPlayed keep their type defaults. BasicParser fills
 * the settable properties. The get-only properties in the Derived region have no storage and are
 * worked out from those values on every read. GetUniqueReplayID joins four of the stored values
 * into one key for the battle.
 */
using System;

namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One battle as read from a replay file. The get-only members are derived from the others,
    /// so XmlSerializer and ReplayCollectionAsDataTable.ToReplayInfo store only the fields.
    /// </summary>
    public class ReplayInfo
    {
        /// <summary>
        /// A replay whose parse stops early, or whose vehicle is missing from the reference data,
        /// still reads as empty text rather than null for the properties it never reached, such as
        /// VehicleClass and VehicleNation.
        /// </summary>
        public ReplayInfo()
        {
            HasErrors = false;
            IsComplete = false;
            MetaInfo = string.Empty;
            ReplayFilename = string.Empty;
            ProcessingDuration = string.Empty;
            VehicleCommonName = string.Empty;
            Map = string.Empty;
            GameMode = string.Empty;
            BattleType = string.Empty;
            RegionCode = string.Empty;
            clientVersionFromXml = string.Empty;
            PlayerName = string.Empty;
            PlayersTeam = string.Empty;
            WinningTeam = string.Empty;
            Result = string.Empty;
            VehicleID = string.Empty;
            VehicleClass = string.Empty;
            VehicleNation = string.Empty;
            MasteryLevel = string.Empty;
            Team1PlayerList = string.Empty;
            Team2PlayerList = string.Empty;
            MissionCompletion = string.Empty;
            ArenaUniqueID = string.Empty;
            LorpSourcedataSchemaVersion = string.Empty;
        }   // public ReplayInfo()

        /// <summary>
        /// Set when either parsing stage failed; MetaInfo then gives the reason.
        /// </summary>
        public bool HasErrors{get;set;}
        public string MetaInfo{get;set;}
        public string ReplayFilename{get;set;}
        public string ProcessingDuration{get;set;}
        /// <summary>
        /// False for a replay that holds only its first block; the battle result fields then stay
        /// at 0 or empty.
        /// </summary>
        public bool IsComplete{get;set;}
        /// <summary>
        /// Stays DateTime.MinValue when the replay's time text does not parse.
        /// </summary>
        public DateTime WhenPlayed{get;set;}
        public string VehicleCommonName{get;set;}
        public string Map{get;set;}
        public string GameMode{get;set;}
        public string BattleType{get;set;}
        public string RegionCode{get;set;}
        public string clientVersionFromXml{get;set;}
        public string PlayerName{get;set;}
        public string PlayersTeam{get;set;}
        public string WinningTeam{get;set;}
        public string Result{get;set;}
        public string VehicleID{get;set;}
        public string VehicleClass{get;set;}
        public string VehicleNation{get;set;}
        /// <summary>
        /// -1 when the vehicle is not in the reference data.
        /// </summary>
        public int VehicleTier{get;set;}
        /// <summary>
        /// VehicleTier minus TopTier: a tier 8 vehicle in a battle whose top tier is 10 gives -2.
        /// </summary>
        public int RelativeTier{get;set;}
        /// <summary>
        /// Highest tier among the battle's vehicles found in the reference data; 0 when none is
        /// found.
        /// </summary>
        public int TopTier{get;set;}
        public double WN8{get;set;}
        public double IndicativeDamageRating{get;set;}
        /// <summary>
        /// The replay's damageRating divided by 100, so 8523 gives 85.23.
        /// </summary>
        public double MoERating{get;set;}
        public int MoEMovingAvgDamage{get;set;}
        public int DamageDealt{get;set;}
        public int AssistedDmgViaRadio{get;set;}
        public int AssistedDmgViaTracking{get;set;}
        public int DamageReceived{get;set;}
        public int DamageBlockedByArmor{get;set;}
        public int EnemiesSpotted{get;set;}
        public int EnemiesDamaged{get;set;}
        public int EnemiesKilled{get;set;}
        public bool PlayerSurvived{get;set;}
        public int CapPointsCaptured{get;set;}
        public int CapPointsDefended{get;set;}
        public double LifeTime{get;set;}
        public double BattleDuration{get;set;}
        public int OriginalXP{get;set;}
        public string MasteryLevel{get;set;}
        public bool PlayerIsPlatooned{get;set;}
        public int ShotsFired{get;set;}
        public int ShotsHit{get;set;}
        public int ShotsPenetrated{get;set;}
        public bool IsPremiumAccount{get;set;}
        public int CompensationReceived{get;set;}
        /// <summary>
        /// Includes CompensationReceived; CreditsReceivedExcludingCompensation takes it back out.
        /// </summary>
        public int TotalCreditsEarntIncludingCompensation{get;set;}
        public int FinesPaid{get;set;}
        public int RepairCost{get;set;}
        public int ConsumableCost{get;set;}
        public int AmmoCost{get;set;}
        /// <summary>
        /// These ten counts include only vehicles found in the reference data, split by whether
        /// they are on the player's team.
        /// </summary>
        public int FriendlyLightTank{get;set;}
        public int EnemyLightTank{get;set;}
        public int FriendlyMediumTank{get;set;}
        public int EnemyMediumTank{get;set;}
        public int FriendlyHeavyTank{get;set;}
        public int EnemyHeavyTank{get;set;}
        public int FriendlyTankDestroyer{get;set;}
        public int EnemyTankDestroyer{get;set;}
        public int FriendlySPG{get;set;}
        public int EnemySPG{get;set;}
        /// <summary>
        /// Player names joined with "; ", in the order the replay lists them.
        /// </summary>
        public string Team1PlayerList{get;set;}
        public string Team2PlayerList{get;set;}
        /// <summary>
        /// Percentage of the battle's vehicles found in the reference data, in whole numbers: 28 of
        /// 30 gives 93.
        /// </summary>
        public int VRD_DQ_Index{get;set;}
        public string MissionCompletion{get;set;}
        public string ArenaUniqueID{get;set;}
        public string LorpSourcedataSchemaVersion{get;set;}

        #region Derived

        public int TotalAssistedDmg
        {
            // Radio 800 plus tracking 300 gives 1100.
            get { return AssistedDmgViaRadio + AssistedDmgViaTracking; }
        }

        public int TotalDmg
        {
            // Dealt 2000 plus 1100 assisted gives 3100.
            get { return DamageDealt + TotalAssistedDmg; }
        }

        public int DamageProfit
        {
            // Negative when more damage was received than dealt, e.g. 900 dealt and 1500 received
            // gives -600.
            get { return DamageDealt - DamageReceived; }
        }

        /// <summary>
        /// Life time as a per cent of the battle's duration; 0 when the duration is unknown.
        /// </summary>
        public double SurvivalDuration
        {
            // LifeTime 210 and BattleDuration 420 give 50.
            get { return BattleDuration > 0 ? LifeTime / BattleDuration * 100 : 0; }
        }

        public double HitRatio
        {
            // The guard returns 0 when no shots were fired, where the division would give NaN; 6
            // hits of 8 shots give 0.75.
            get { return ShotsFired > 0 ? (double)ShotsHit / ShotsFired : 0; }
        }

        public double HitPenetrationRatio
        {
            // Penetrations per hit rather than per shot: 4 of 6 hits gives about 0.67.
            get { return ShotsHit > 0 ? (double)ShotsPenetrated / ShotsHit : 0; }
        }

        public double PenetrationRatio
        {
            get { return ShotsFired > 0 ? (double)ShotsPenetrated / ShotsFired : 0; }
        }

        public int CreditsReceivedExcludingCompensation
        {
            // 32000 in total with 2000 of compensation gives 30000.
            get { return TotalCreditsEarntIncludingCompensation - CompensationReceived; }
        }

        public int TotalCostIncludingFines
        {
            // Fines are counted as a cost alongside repair, consumables and ammo.
            get { return FinesPaid + RepairCost + ConsumableCost + AmmoCost; }
        }

        public int GameProfit
        {
            // Uses the total including compensation: 32000 earned less 25000 in costs gives 7000.
            get { return TotalCreditsEarntIncludingCompensation - TotalCostIncludingFines; }
        }

        #endregion Derived

        /// <summary>
        /// Built from the battle's own data, so the same battle read twice, from any file name,
        /// gives the same ID.
        /// </summary>
        public string GetUniqueReplayID()
        {
            // The time is written to the second, so times that differ only in milliseconds give
            // the same ID. ArenaUniqueID stays empty for a one-block replay, and the key then
            // rests on the other three values.
            return string.Format("{0}|{1:yyyyMMddHHmmss}|{2}|{3}", ArenaUniqueID, WhenPlayed, PlayerName, VehicleID);
        }
    }   // public class ReplayInfo
}   // namespace DORSATO.Lorp.Common.Info
