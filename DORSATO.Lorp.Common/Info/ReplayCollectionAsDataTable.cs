/*
 * Stores parsed replay results as rows of a DataTable with 76 typed columns, which the constructor
 * creates in a fixed order from the heading strings in the nested ColumnNames class. AddRow writes
 * a ReplayInfo into a new row by position, so its argument list and the constructor's column list
 * have to stay in step. Reading works the other way, by name: ToReplayInfo resolves each heading
 * through GetColumnIndexByName, then casts or parses the cell back into a ReplayInfo field.
 * FindByColumnValue scans the rows comparing the text of one cell and hands the first matching row
 * index to ToReplayInfo. ColumnNames is the shared state that links column creation to every
 * lookup.
 */
using System.Data;


namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// One row per replay, stored as a DataTable. Rows are added with AddRow, turned back into a
    /// ReplayInfo with ToReplayInfo, and searched with FindByColumnValue.
    /// </summary>
    public class ReplayCollectionAsDataTable: DataTable
    {

        #region Columns & Rows
            /// <summary>
            /// Column order here defines each column's index. Both AddRow and the other methods
            /// depend on that order, through position and through GetColumnIndexByName.
            /// </summary>
            public ReplayCollectionAsDataTable()
            {
                // The first column, at index 0, holds only the file name part of the replay path,
                // because AddRow cuts off everything up to and including the last backslash before
                // storing it.
                Columns.Add(ColumnNames.Filename       , typeof(string));
                Columns.Add(ColumnNames.IsComplete           , typeof(bool));
                // Stored as a DateTime and unboxed by ToReplayInfo with a direct DateTime cast, so
                // AddRow must supply a value this column can hold as a DateTime.
                Columns.Add(ColumnNames.WhenPlayed           , typeof(System.DateTime));
                Columns.Add(ColumnNames.Vehicle       , typeof(string));
                Columns.Add(ColumnNames.Map      , typeof(string));
                Columns.Add(ColumnNames.GameMode      , typeof(string));
                Columns.Add(ColumnNames.BattleType      , typeof(string));
                Columns.Add(ColumnNames.Region       , typeof(string));
                Columns.Add(ColumnNames.ClientVersion       , typeof(string));
                Columns.Add(ColumnNames.Player       , typeof(string));
                Columns.Add(ColumnNames.PlayersTeam       , typeof(string));
                Columns.Add(ColumnNames.WinningTeam       , typeof(string));
                // Result is written by AddRow, but ToReplayInfo has no read for this heading, so a
                // rebuilt ReplayInfo does not get its Result from the table.
                Columns.Add(ColumnNames.Result       , typeof(string));
                Columns.Add(ColumnNames.PlayersVehicleID       , typeof(string));
                Columns.Add(ColumnNames.PlayersVehicleClass       , typeof(string));
                Columns.Add(ColumnNames.PlayersVehicleNation       , typeof(string));
                // Columns typed int and bool reject values that can't be converted when a row is
                // added. The typed casts in ToReplayInfo rely on these types being exact.
                Columns.Add(ColumnNames.PlayersTier       , typeof(int));
                // RelativeTier is also stored but not restored by ToReplayInfo. Of the tier
                // columns, only Tier and Top Tier are read back.
                Columns.Add(ColumnNames.RelativeTier       , typeof(int));
                Columns.Add(ColumnNames.BattleTopTier       , typeof(int));
                // This column is typed int, while ToReplayInfo reads it back as text parsed into a
                // double.
                Columns.Add(ColumnNames.WN8       , typeof(int));
                // IndicativeDmgRating and the MoE rating on the next line are doubles that
                // ToReplayInfo unboxes with double casts, rather than parsing their text.
                Columns.Add(ColumnNames.IndicativeDmgRating       , typeof(double));
                Columns.Add(ColumnNames.CurrentMoERating    , typeof(double));
                // This column is typed double, while ToReplayInfo reads it back as text parsed
                // into an int.
                Columns.Add(ColumnNames.CurrentMoEAverageDamage  , typeof(double));
                Columns.Add(ColumnNames.DamageDealt  , typeof(int));
                Columns.Add(ColumnNames.AssistedDamageViaRadio  , typeof(int));
                Columns.Add(ColumnNames.AssistedDamageViaTracking  , typeof(int));
                Columns.Add(ColumnNames.TotalAssistedDamage  , typeof(int));
                Columns.Add(ColumnNames.TotalDamage  , typeof(int));
                Columns.Add(ColumnNames.DamageReceived , typeof(int));
                Columns.Add(ColumnNames.DamageBlocked  , typeof(int));
                Columns.Add(ColumnNames.DamageProfit  , typeof(int));
                Columns.Add(ColumnNames.EnemiesSpotted       , typeof(int));
                Columns.Add(ColumnNames.EnemiesDamaged       , typeof(int));
                Columns.Add(ColumnNames.EnemiesKilled       , typeof(int));
                // A boolean cell becomes the text True or False under ToString, so
                // FindByColumnValue matches this column only on exactly those spellings: "True"
                // matches, "true" does not.
                Columns.Add(ColumnNames.PlayerSurvived  , typeof(bool));
                Columns.Add(ColumnNames.CapPointsCaptured    , typeof(int));
                Columns.Add(ColumnNames.CapPointsDefended    , typeof(int));
                Columns.Add(ColumnNames.LifeTimeInSeconds          , typeof(double));
                Columns.Add(ColumnNames.BattleDurationInSeconds   , typeof(double));
                // SurvivalDuration is written by AddRow but has no matching read in ToReplayInfo.
                Columns.Add(ColumnNames.SurvivalDuration          , typeof(double));
                Columns.Add(ColumnNames.RawXP                 , typeof(int));
                Columns.Add(ColumnNames.MasteryLevel             , typeof(string));
                Columns.Add(ColumnNames.PlayerIsPlatooned       , typeof(bool));
                Columns.Add(ColumnNames.ShotsFired              , typeof(int));
                Columns.Add(ColumnNames.ShotsHit                , typeof(int));
                Columns.Add(ColumnNames.ShotsPenetrated         , typeof(int));
                Columns.Add(ColumnNames.HitRatio                , typeof(double));
                Columns.Add(ColumnNames.Hit2PenRatio            , typeof(double));
                Columns.Add(ColumnNames.OverallPenRatio         , typeof(double));
                Columns.Add(ColumnNames.PlayerUsedPremiumAccount     , typeof(bool));
                // AddRow fills this column from CreditsReceivedExcludingCompensation. ToReplayInfo
                // reads the compensation and total-received columns back, but not this one.
                Columns.Add(ColumnNames.CreditsEarnt                 , typeof(int));
                Columns.Add(ColumnNames.CreditsCompensationReceived  , typeof(int));
                Columns.Add(ColumnNames.TotalCreditsRecieved         , typeof(int));
                Columns.Add(ColumnNames.CreditsSpentOnFines          , typeof(int));
                Columns.Add(ColumnNames.CreditsSpentRepairs          , typeof(int));
                Columns.Add(ColumnNames.CreditsSpentConsumables      , typeof(int));
                Columns.Add(ColumnNames.CreditsSpentAmmo             , typeof(int));
                Columns.Add(ColumnNames.TotalCreditsSpent            , typeof(int));
                Columns.Add(ColumnNames.OverallCreditProfit          , typeof(int));
                Columns.Add(ColumnNames.AlliedLightTankCount            , typeof(int));
                Columns.Add(ColumnNames.EnemyLightTankCount            , typeof(int));
                Columns.Add(ColumnNames.AlliedMediumTankCount            , typeof(int));
                Columns.Add(ColumnNames.EnemyMediumTankCount            , typeof(int));
                Columns.Add(ColumnNames.AlliedHeavyTankCount            , typeof(int));
                Columns.Add(ColumnNames.EnemyHeavyTankCount            , typeof(int));
                Columns.Add(ColumnNames.AlliedTankDestroyerCount            , typeof(int));
                Columns.Add(ColumnNames.EnemyTankDestroyerCount            , typeof(int));
                Columns.Add(ColumnNames.AlliedSPGCount            , typeof(int));
                Columns.Add(ColumnNames.EnemySPGCount            , typeof(int));
                Columns.Add(ColumnNames.Team1PlayerList            , typeof(string));
                Columns.Add(ColumnNames.Team2PlayerList            , typeof(string));
                // Filled from VRD_DQ_Index and read back with an int cast, so the value
                // round-trips as long as the cell holds an int.
                Columns.Add(ColumnNames.VRD                     , typeof(int));
                Columns.Add(ColumnNames.PersonalMissionCompletion , typeof(string));
                Columns.Add(ColumnNames.ArenaID                    , typeof(string));
                // ProcessingDuration is a string on both sides, since ToReplayInfo assigns the
                // ToString result to it, so the value comes back as the same text it was stored
                // with.
                Columns.Add(ColumnNames.LorpCrawlProcessingDuration, typeof(string));
                // This is the last of the 76 columns, at index 75, so the last value AddRow passes
                // must belong to it.
                Columns.Add(ColumnNames.LorpDataSchemaVersion,      typeof(string));        
            }

            /// <summary>
            /// Appends one row built from info. Rows.Add takes the values as an object array,
            /// converts each one to its column's type and adds the row at the end, so right after
            /// the call the new row sits at index Rows.Count - 1 for ToReplayInfo. The first value
            /// keeps only what follows the last backslash of ReplayFilename: rep\a.dat is stored as
            /// a.dat. A name with no backslash is stored whole, because LastIndexOf returns -1 and
            /// the Substring then starts at 0. AddRow computes nothing itself: totals, ratios and
            /// profit are copied straight from info.
            /// </summary>
            public void AddRow(ReplayInfo info)
            {            
                // Values are positional and must follow the column order set up in the constructor
                // exactly. Inserting or moving a column there means moving its value here too, or
                // each later value lands under the wrong heading or fails its column type.
                Rows.Add(      info.ReplayFilename.Substring(info.ReplayFilename.LastIndexOf("\\")+1)     
                               , info.IsComplete                                
                               , info.WhenPlayed                                 
                               , info.VehicleCommonName              
                               , info.Map                              
                               , info.GameMode                              
                               , info.BattleType                              
                               , info.RegionCode                              
                               , info.clientVersionFromXml                              
                               , info.PlayerName                              
                               , info.PlayersTeam                              
                               , info.WinningTeam                              
                               , info.Result                              
                               , info.VehicleID
                               , info.VehicleClass
                               , info.VehicleNation
                               , info.VehicleTier                             
                               , info.RelativeTier
                               , info.TopTier                             
                               , info.WN8                            
                               , info.IndicativeDamageRating                             
                               , info.MoERating                           
                               , info.MoEMovingAvgDamage                          
                               , info.DamageDealt                         
                               , info.AssistedDmgViaRadio
                               , info.AssistedDmgViaTracking
                               , info.TotalAssistedDmg
                               , info.TotalDmg
                               , info.DamageReceived                       
                               , info.DamageBlockedByArmor                           
                               , info.DamageProfit                           
                               , info.EnemiesSpotted                              
                               , info.EnemiesDamaged                              
                               , info.EnemiesKilled                              
                               , info.PlayerSurvived                         
                               , info.CapPointsCaptured                               
                               , info.CapPointsDefended                               
                               , info.LifeTime                               
                               , info.BattleDuration                               
                               , info.SurvivalDuration                               
                               , info.OriginalXP                              
                               , info.MasteryLevel                              
                               , info.PlayerIsPlatooned                              
                               , info.ShotsFired
                               , info.ShotsHit
                               , info.ShotsPenetrated
                               , info.HitRatio
                               , info.HitPenetrationRatio
                               , info.PenetrationRatio
                               , info.IsPremiumAccount
                               , info.CreditsReceivedExcludingCompensation
                               , info.CompensationReceived
                               , info.TotalCreditsEarntIncludingCompensation
                               , info.FinesPaid
                               , info.RepairCost
                               , info.ConsumableCost
                               , info.AmmoCost
                               , info.TotalCostIncludingFines
                               , info.GameProfit
                               , info.FriendlyLightTank
                               , info.EnemyLightTank
                               , info.FriendlyMediumTank
                               , info.EnemyMediumTank
                               , info.FriendlyHeavyTank
                               , info.EnemyHeavyTank
                               , info.FriendlyTankDestroyer
                               , info.EnemyTankDestroyer
                               , info.FriendlySPG
                               , info.EnemySPG
                               , info.Team1PlayerList
                               , info.Team2PlayerList
                               , info.VRD_DQ_Index                             
                               , info.MissionCompletion
                               , info.ArenaUniqueID
                               , info.ProcessingDuration
                               , info.LorpSourcedataSchemaVersion
                           );
            }

            /// <summary>
            /// Returns the position of the first column whose heading matches exactly, or -1 if
            /// none does. The comparison is ordinal and case-sensitive.
            /// </summary>
            public int GetColumnIndexByName(string columnName)
            {
                // The -1 stays in place when no heading matches. That includes a null columnName,
                // because string Equals with null returns false, and a table with no columns.
                int returnVal = -1;
                int loopCounter = 0;
             
                // This is a linear scan, so each lookup costs up to Columns.Count comparisons.
                // ToReplayInfo calls it once per field.
                while (loopCounter < Columns.Count)
                {
                    // For example, "Map" is the fifth column the constructor adds, so it returns
                    // 4, while "map" or "Map " returns -1.
                    if (Columns[loopCounter].ColumnName.Equals(columnName) == true)
                    {
                        returnVal = loopCounter;
                        // Stopping at the first match is enough, because the headings in
                        // ColumnNames are all different texts and so at most one column can match.
                        break;
                    }
                    loopCounter += 1;
                }
                // Callers such as ToReplayInfo pass this result straight to an array index without
                // checking it for -1.
                return returnVal;
            }
 


            /// <summary>
            /// Rebuilds a ReplayInfo from the row at rowIndex. rowIndex must be within
            /// 0..Rows.Count-1. Only the fields assigned below are restored. Columns that AddRow
            /// derived, such as totals, ratios and profit, are not read back.
            /// </summary>
            public ReplayInfo ToReplayInfo(int rowIndex)
            {
                // Fields not assigned below keep whatever the ReplayInfo constructor gives them.
                // Each read does its own name lookup and its own ItemArray fetch, so the reads
                // don't depend on each other and their order here need not follow the column
                // order.
                ReplayInfo replayInfoToReturn = new ReplayInfo();

                // If a heading isn't found, the index is -1 and the ItemArray access throws. The
                // typed casts that follow also throw on DBNull or on a value boxed as a different
                // type.
                replayInfoToReturn.ReplayFilename = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Filename)].ToString();
                // ReplayFilename, set just above, gets back only the stored file name, because
                // AddRow dropped the folder part. The full path that was passed to AddRow can't be
                // recovered from the table.
                replayInfoToReturn.ProcessingDuration = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.LorpCrawlProcessingDuration)].ToString();
                // A cast to a type other than the one boxed in the cell, for example an int cast
                // on this bool column, throws InvalidCastException rather than converting.
                replayInfoToReturn.IsComplete = (bool)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.IsComplete)];
                replayInfoToReturn.WhenPlayed = (System.DateTime)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.WhenPlayed)];
                replayInfoToReturn.Map = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Map)].ToString();
                replayInfoToReturn.VehicleCommonName = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Vehicle)].ToString();
                replayInfoToReturn.GameMode = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.GameMode)].ToString();
                replayInfoToReturn.BattleType = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.BattleType)].ToString();
                replayInfoToReturn.RegionCode = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Region)].ToString();
                replayInfoToReturn.clientVersionFromXml = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.ClientVersion)].ToString();
                replayInfoToReturn.PlayerName = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Player)].ToString();
                replayInfoToReturn.PlayersTeam = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayersTeam)].ToString();
                replayInfoToReturn.WinningTeam = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.WinningTeam)].ToString();
                // The MoE rating is read with a cast, unlike the MoE average damage below, which
                // is read as text and parsed.
                replayInfoToReturn.MoERating = (double)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CurrentMoERating)];
                // TryParse leaves 0 when the text doesn't parse. A stored value with a fractional
                // part, such as "1234.5", doesn't parse as an int, so it comes back as 0.
                int currentMoeAvgDmg = 0;
                // ToString on the stored double uses the current culture, and so does
                // int.TryParse, so both sides format and parse the same way.
                int.TryParse(this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CurrentMoEAverageDamage)].ToString(),out currentMoeAvgDmg );
                // For example, a stored 1234.0 prints as "1234" and parses to 1234. A negative
                // value such as -50 also parses, because int.TryParse accepts a leading sign.
                replayInfoToReturn.MoEMovingAvgDamage = currentMoeAvgDmg;
                // The damage and count columns were created as int, so each int unboxing succeeds.
                // The heading passed to GetColumnIndexByName is the only thing that ties a field
                // to its column, for example DamageDealt to "Damage Dealt".
                replayInfoToReturn.DamageDealt = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.DamageDealt)];
                replayInfoToReturn.AssistedDmgViaRadio = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AssistedDamageViaRadio)];
                replayInfoToReturn.AssistedDmgViaTracking = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AssistedDamageViaTracking)];
                // From here the fields are assigned mostly in alphabetical order of the ReplayInfo
                // field, not in column order. What must be right is the pairing of field and
                // heading on each line.
                replayInfoToReturn.AmmoCost = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CreditsSpentAmmo)];
                replayInfoToReturn.ArenaUniqueID = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.ArenaID)].ToString();
                replayInfoToReturn.BattleDuration = (double)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.BattleDurationInSeconds)];
                replayInfoToReturn.CapPointsCaptured = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CapPointsCaptured)];
                replayInfoToReturn.CapPointsDefended = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CapPointsDefended)];
                // CompensationReceived is read from the "Compensation Received" heading, which
                // ColumnNames holds as CreditsCompensationReceived.
                replayInfoToReturn.CompensationReceived = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CreditsCompensationReceived)];
                replayInfoToReturn.ConsumableCost = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CreditsSpentConsumables)];
                replayInfoToReturn.DamageBlockedByArmor = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.DamageBlocked)];
                replayInfoToReturn.DamageReceived = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.DamageReceived)];
                replayInfoToReturn.EnemiesDamaged = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemiesDamaged)];
                replayInfoToReturn.EnemiesKilled = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemiesKilled)];
                replayInfoToReturn.EnemiesSpotted = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemiesSpotted)];
                // The enemy counts come from the Enemy headings. The friendly counts below come
                // from the Allied headings, so each Friendly field maps to an Allied column.
                replayInfoToReturn.EnemyHeavyTank= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemyHeavyTankCount)];
                replayInfoToReturn.EnemyLightTank = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemyLightTankCount)];
                replayInfoToReturn.EnemyMediumTank= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemyMediumTankCount)];
                replayInfoToReturn.EnemySPG = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemySPGCount)];
                replayInfoToReturn.EnemyTankDestroyer = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.EnemyTankDestroyerCount)];
                replayInfoToReturn.FinesPaid = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CreditsSpentOnFines)];
                replayInfoToReturn.FriendlyHeavyTank = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AlliedHeavyTankCount)];
                replayInfoToReturn.FriendlyLightTank = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AlliedLightTankCount)];
                replayInfoToReturn.FriendlyMediumTank = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AlliedMediumTankCount)];
                replayInfoToReturn.FriendlySPG = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AlliedSPGCount)];
                replayInfoToReturn.FriendlyTankDestroyer= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.AlliedTankDestroyerCount)];
                replayInfoToReturn.IndicativeDamageRating = (double)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.IndicativeDmgRating)];
                // IsPremiumAccount comes from the "Is Premium Account" column, whose ColumnNames
                // field is PlayerUsedPremiumAccount.
                replayInfoToReturn.IsPremiumAccount = (bool)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayerUsedPremiumAccount)];
                replayInfoToReturn.LifeTime = (double)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.LifeTimeInSeconds)];
                replayInfoToReturn.LorpSourcedataSchemaVersion = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.LorpDataSchemaVersion)].ToString();
                replayInfoToReturn.MasteryLevel = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.MasteryLevel)].ToString();
                replayInfoToReturn.MissionCompletion = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PersonalMissionCompletion)].ToString();
                // OriginalXP was stored under the Raw XP heading by AddRow, so it round-trips
                // through that column.
                replayInfoToReturn.OriginalXP = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.RawXP)];
                replayInfoToReturn.PlayerIsPlatooned= (bool)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayerIsPlatooned)];
                replayInfoToReturn.PlayerSurvived= (bool)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayerSurvived)];
                replayInfoToReturn.RepairCost= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.CreditsSpentRepairs)];
                replayInfoToReturn.ShotsFired= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.ShotsFired)];
                replayInfoToReturn.ShotsHit= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.ShotsHit)];
                replayInfoToReturn.ShotsPenetrated= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.ShotsPenetrated)];
                replayInfoToReturn.Team1PlayerList = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Team1PlayerList)].ToString();
                replayInfoToReturn.Team2PlayerList = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Team2PlayerList)].ToString();
                replayInfoToReturn.TopTier= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.BattleTopTier)];
                // This total is read back as stored, while the total-cost, profit and
                // credits-earnt columns have no read here.
                replayInfoToReturn.TotalCreditsEarntIncludingCompensation= (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.TotalCreditsRecieved)];
                // String fields go through ToString, so a DBNull cell yields an empty string
                // instead of throwing the way the typed casts do.
                replayInfoToReturn.VehicleClass = this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayersVehicleClass)].ToString();
                // This assigns VehicleCommonName again from the same Vehicle column as earlier, so
                // the result is unchanged.
                replayInfoToReturn.VehicleCommonName= this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.Vehicle)].ToString();
                replayInfoToReturn.VehicleID= this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayersVehicleID)].ToString();
                replayInfoToReturn.VehicleNation= this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayersVehicleNation)].ToString();
                // VehicleTier comes from the "Tier" column, and TopTier, above, from "Top Tier".
                // The lookup needs the exact heading, so the two are never confused.
                replayInfoToReturn.VehicleTier = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.PlayersTier)];
                // VRD_DQ_Index is cast back from the int column that AddRow filled from the same
                // field.
                replayInfoToReturn.VRD_DQ_Index = (int)this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.VRD)];
                // If the text doesn't parse as a double, wn8 stays 0.
                double wn8 = 0;
                // For example, a stored 1500 becomes the text "1500" and parses to 1500.0. The
                // cell is an int, so its text has no fractional part that the parse could misread.
                double.TryParse(this.Rows[rowIndex].ItemArray[GetColumnIndexByName(ColumnNames.WN8)].ToString(), out wn8);
                replayInfoToReturn.WN8 = wn8;

                // The returned object is built fresh on each call, so changing it does not alter
                // the row it came from.
                return replayInfoToReturn;
                }

            /// <summary>
            /// Returns the first row whose cell in columnIndex, compared as text with ordinal
            /// Equals, matches valueToFind. Returns null if no row matches. columnIndex must be a
            /// valid column position, for example one from GetColumnIndexByName.
            /// </summary>
            public ReplayInfo FindByColumnValue(int columnIndex, string valueToFind)
            {
                // The value is overwritten on each pass, so its starting value is never compared.
                string valueExtracted = string.Empty;

                // loopCounter also serves as the row index handed to ToReplayInfo on a match.
                int loopCounter = 0;
                // This is a linear scan in row order, so when several rows match, the earliest
                // added row wins.
                while (loopCounter < Rows.Count)
                {
                    // Each cell is compared through ToString, so typed values such as dates and
                    // doubles match only on their current-culture text form.
                    valueExtracted = Rows[loopCounter].ItemArray[columnIndex].ToString();
                    // The comparison is ordinal and case-sensitive. A DBNull cell prints as an
                    // empty string, so searching for "" finds the first row whose cell in that
                    // column is null or empty. A null valueToFind never matches, because Equals
                    // with null is false.
                    if (valueExtracted.Equals(valueToFind))
                    {
                        // Only the matching row is converted. The scan stops here, so later
                        // matches are never seen or built.
                        return ToReplayInfo(loopCounter);
                    }

                    loopCounter += 1;
                }

                // Also reached on an empty table. An out-of-range columnIndex, such as a -1 from a
                // failed name lookup, never gets here when there is at least one row, because
                // indexing ItemArray throws on the first row.
                return null;
            }


        #endregion Columns & Rows 

        /// <summary>
        /// These are the column headings. They are used both to create the columns and to look them
        /// up by name. The fields are static and writable, so changing one after a table has been
        /// built breaks lookups against that table.
        /// </summary>
        public static class ColumnNames
        {
            /// <summary>
            /// The order of declarations below has no effect on the table. Column order comes only
            /// from the constructor.
            /// </summary>
            public static string Filename                     = "Filename";
            /// <summary>
            /// These texts become the DataColumn names, and GetColumnIndexByName compares against
            /// them, so any edit must keep them distinct: DataTable refuses to add a second column
            /// with the same name.
            /// </summary>
            public static string LorpCrawlProcessingDuration              = "Processing Duration";
            public static string IsComplete                   = "Is Complete";
            public static string Vehicle                      = "Vehicle";
            public static string Map                          = "Map";           
            public static string WhenPlayed                   = "When Played";
            public static string GameMode                     = "Game Mode";              
            public static string BattleType                   = "Battle Type";
            public static string Region                       = "Region";
            /// <summary>
            /// This is the heading of the ClientVersion column, which AddRow fills from
            /// clientVersionFromXml.
            /// </summary>
            public static string ClientVersion                = "WoT Version";
            public static string Player                       = "Player";
            public static string Result		                  = "Result";      
            /// <summary>
            /// A heading can contain spaces and symbols such as %, parentheses and question marks,
            /// because it is a plain DataColumn name. Lookups compare it character for character.
            /// </summary>
            public static string CurrentMoERating		          = "Current MoE Rating (%)";
            public static string CurrentMoEAverageDamage           = "Current MoE Average Damage";
            public static string RawXP                        = "Raw XP";
            public static string PlayersTeam                  = "Players Team";
            /// <summary>
            /// Unlike most headings, this one has no space. Lookups use the exact text, so it must
            /// be matched as written.
            /// </summary>
            public static string WinningTeam                  = "WinningTeam";
            public static string AssistedDamageViaRadio         = "Assisted Damage (via Radio)";
            public static string AssistedDamageViaTracking      = "Assisted Damage (via Tracking)";
            public static string TotalAssistedDamage          = "Total Assisted Damage";
            public static string DamageDealt                  = "Damage Dealt";
            public static string TotalDamage                  = "Total Damage";
            public static string DamageReceived               = "Damage Received";
            public static string DamageBlocked                = "Damage Blocked by Armor";
            public static string DamageProfit                 = "Damage Profit";
            public static string EnemiesSpotted               = "Enemies Spotted";
            public static string EnemiesDamaged               = "Enemies Damaged";
            public static string EnemiesKilled                = "Enemies Killed";
            /// <summary>
            /// Two of the boolean headings end in a question mark, "Survived?" and "Platooned?",
            /// while the IsComplete and premium-account headings do not. Callers must use the text
            /// exactly as written.
            /// </summary>
            public static string PlayerSurvived               = "Survived?";
            public static string PlayerIsPlatooned            = "Platooned?";
            public static string CapPointsCaptured            = "Cap Points Captured";
            public static string CapPointsDefended            = "Cap Points Defended";
            public static string LifeTimeInSeconds              = "Life Time (Seconds)";
            public static string BattleDurationInSeconds        = "Battle Duration (Seconds)";            
            public static string SurvivalDuration             = "Survival Duration (%)";
            public static string MasteryLevel                 = "Mastery Level";
            public static string ShotsFired                   = "Shots Fired";
            public static string ShotsHit                     = "Shots Hit";
            public static string ShotsPenetrated              = "Shots Penetrated";
            public static string HitRatio                     = "Hit Ratio";
            public static string Hit2PenRatio                 = "Hit / Pen Ratio";
            public static string OverallPenRatio              = "Overall Pen Ratio";
            public static string PlayerUsedPremiumAccount     = "Is Premium Account";
            public static string CreditsEarnt                 = "Credits Earnt";
            public static string CreditsCompensationReceived  = "Compensation Received";
            public static string TotalCreditsRecieved         = "Total Credits Received";
            public static string CreditsSpentOnFines          = "Fine Paid";
            public static string CreditsSpentRepairs          = "Repair Cost";
            public static string CreditsSpentConsumables      = "Consumable Cost";
            public static string CreditsSpentAmmo             = "Ammo Cost";
            public static string TotalCreditsSpent            = "Total Cost";
            public static string OverallCreditProfit          = "Profit";
            
            /// <summary>
            /// "Tier" is the player's vehicle tier, which ToReplayInfo reads into VehicleTier. It
            /// is a separate column from "Top Tier" and "Relative Tier" below.
            /// </summary>
            public static string PlayersVehicleID             = "Vehicle ID";
            public static string PlayersTier                  = "Tier";
            public static string PlayersVehicleClass           = "Class";
            public static string PlayersVehicleNation           = "Nation";
            public static string BattleTopTier                = "Top Tier";
            public static string RelativeTier                 = "Relative Tier";
             
            /// <summary>
            /// There are ten count headings, one for each vehicle class on each side. The
            /// constructor adds them in allied/enemy pairs, and ToReplayInfo reads the Allied ones
            /// into the Friendly fields.
            /// </summary>
            public static string AlliedLightTankCount = "Allied Light Tank";
            public static string EnemyLightTankCount = "Enemy Light Tank";
            public static string AlliedMediumTankCount = "Allied Medium Tank";
            public static string EnemyMediumTankCount = "Enemy Medium Tank";
            public static string AlliedHeavyTankCount = "Allied Heavy Tank";
            public static string EnemyHeavyTankCount = "Enemy Heavy Tank";
            public static string AlliedTankDestroyerCount = "Allied Tank Destroyer";
            public static string EnemyTankDestroyerCount = "Enemy Tank Destroyer";
            public static string AlliedSPGCount = "Allied SPG";
            public static string EnemySPGCount = "Enemy SPG";
            public static string Team1PlayerList = "Team 1 Player List";
            public static string Team2PlayerList = "Team 2 Player List";
            /// <summary>
            /// This is the heading of the int column that AddRow fills from VRD_DQ_Index.
            /// </summary>
            public static string VRD = "Data Quality Index (VRD)";
            public static string PersonalMissionCompletion = "Personal Missions";
            public static string ArenaID = "Arena ID";

            /// <summary>
            /// WN8 is the only heading whose column ToReplayInfo parses into a double.
            /// </summary>
            public static string WN8 = "WN8";
            public static string IndicativeDmgRating = "Indicative Dmg Rating";
            /// <summary>
            /// This is the last heading, and it names the last column the constructor adds, at
            /// index 75.
            /// </summary>
            public static string LorpDataSchemaVersion = "Lorp Source-Data Schema Version";
        }
    }
}
