/*
 * Turns a replay file into a ReplayInfo in two passes. ParseFileToSemiRawState checks the file
 * header, reads its length-prefixed JSON blocks with ReadBlock and stores their sections as
 * compact JSON strings in a RawReplayInfo. ParseFile(RawReplayInfo) parses those strings again and
 * fills a ReplayInfo, looking vehicles up in the reference list this instance holds. The static
 * ParseFile runs both passes on a new parser, and GetRawSplit runs only the first. Each pass turns
 * any exception into flags and a message, and the second pass reads nothing when the first one
 * reported errors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DORSATO.Lorp.CalculationLogic.WNxHelper;
using DORSATO.Lorp.Common.Helpers;
using DORSATO.Lorp.Common.Info;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DORSATO.Lorp.Parser
{
    /// <summary>
    /// Reads a .wotreplay file in two stages: its JSON blocks into a RawReplayInfo, then that
    /// RawReplayInfo alone into a ReplayInfo. Neither stage throws; a bad file comes back with
    /// ErrorsWhileParsing or HasErrors set and MetaInfo saying why.
    /// </summary>
    public class BasicParser : WoTReplayParser
    {
        /// <summary>
        /// A file is read only if its first four bytes equal these; SequenceEqual compares them
        /// before any block is read.
        /// </summary>
        private static readonly byte[] replayMagic = new byte[] { 0x12, 0x32, 0x34, 0x11 };
        /// <summary>
        /// Indexed by markOfMastery, so 0 gives "None" and 4 gives "Ace Tanker"; any other value is
        /// written out as its number.
        /// </summary>
        private static readonly string[] masteryLevels = new string[] { "None", "3rd Class", "2nd Class", "1st Class", "Ace Tanker" };

        /// <summary>
        /// Not null once constructed. FindVehicle searches it from the start for each lookup, once
        /// per vehicle in a battle.
        /// </summary>
        private List<VehicleReferenceInfo> referenceVehicleData;

        /// <summary>
        /// A vehicle that referenceVehicleData lacks, or all when it is null, gets tier -1, its
        /// ID as its name and WN8 0.
        /// </summary>
        public BasicParser(List<VehicleReferenceInfo> referenceVehicleData)
        {
            // Null is replaced by an empty list, so every lookup simply finds nothing.
            this.referenceVehicleData = referenceVehicleData ?? new List<VehicleReferenceInfo>();
        }

        /// <summary>
        /// Both stages; ProcessingDuration is the time they took together.
        /// </summary>
        public static ReplayInfo ParseFile(string replayFilename, List<VehicleReferenceInfo> referenceVehicleData)
        {
            // Times the parser's creation and both passes, and overwrites the ProcessingDuration
            // that the inner ParseFile set.
            Stopwatch watch = Stopwatch.StartNew();
            BasicParser parser = new BasicParser(referenceVehicleData);
            // The first pass's result goes straight into the second; an error flag set by the
            // first makes the second skip all reading.
            ReplayInfo info = parser.ParseFile(parser.ParseFileToSemiRawState(new RawReplayInfo(), replayFilename));
            info.ProcessingDuration = watch.Elapsed.ToString();
            return info;
        }

        /// <summary>
        /// The first stage only.
        /// </summary>
        public static RawReplayInfo GetRawSplit(string replayFilename)
        {
            // A null list does no harm here, because the first pass never looks vehicles up.
            return new BasicParser(null).ParseFileToSemiRawState(new RawReplayInfo(), replayFilename);
        }

        /// <summary>
        /// Fills returnData from the replay file at the path rawData: block 1 into RawGeneralData,
        /// and from the first battle result of block 2 its personal, personal details and players
        /// sections, and the rest (arena ID, common results, vehicles) into
        /// RawPlayerScoreboardData.
        /// </summary>
        public override RawReplayInfo ParseFileToSemiRawState(RawReplayInfo returnData, string rawData)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Set before the try, so a file that cannot be read still records the parser and the
            // path as given.
            returnData.RawParser = GetType().Name;
            returnData.ReplayFilename = rawData;
            try
            {
                // If GetFullPath throws, the catch keeps the path exactly as passed in.
                returnData.ReplayFilename = Path.GetFullPath(rawData);
                byte[] data = File.ReadAllBytes(rawData);
                // The length is checked first so that SequenceEqual and the read at offset 4 need
                // at least 8 bytes: the 4 checked bytes plus a 4-byte block count.
                if (data.Length < 8 || !data.Take(4).SequenceEqual(replayMagic))
                {
                    throw new InvalidDataException("the file does not start as a replay does.");
                }
                // Only the cases of one block and of two or more are told apart; blocks after the
                // second are never read.
                uint blockCount = BitConverter.ToUInt32(data, 4);
                if (blockCount < 1)
                {
                    throw new InvalidDataException("the replay holds no data block.");
                }
                // Blocks start after the 8-byte header. ReadBlock moves offset, so the second
                // block is read from where the first ended.
                int offset = 8;
                returnData.RawGeneralData = ReadBlock(data, ref offset).ToString(Formatting.None);
                // One block means the file has the battle's start but no results.
                if (blockCount == 1)
                {
                    returnData.IsComplete = false;
                    returnData.MetaInfo = "Incomplete replay: the recording ended before the battle results came.";
                }
                else
                {
                    // Block 2 must be an array whose first element is an object. Any other shape
                    // throws, and the catch below reports it as a bad file.
                    JObject results = (JObject)ReadBlock(data, ref offset)[0];
                    // When "personal" is missing, personal is null and the next line throws, which
                    // is reported as a bad file.
                    JObject personal = (JObject)results["personal"];
                    returnData.RawPersonalData = personal.ToString(Formatting.None);
                    // Missing details or players sections are stored as an empty object, so the
                    // second pass can still parse them.
                    returnData.RawPersonalDetailsData = (personal["details"] ?? new JObject()).ToString(Formatting.None);
                    returnData.RawPlayerData = (results["players"] ?? new JObject()).ToString(Formatting.None);
                    // The sections are removed only after they have been stored, so the scoreboard
                    // string holds no second copy of them.
                    results.Remove("personal");
                    results.Remove("players");
                    returnData.RawPlayerScoreboardData = results.ToString(Formatting.None);
                    returnData.IsComplete = true;
                }
            }
            catch (Exception ex)
            {
                // Values stored before the failure stay in place; for example RawGeneralData is
                // kept when block 2 is the part that fails.
                returnData.ErrorsWhileParsing = true;
                returnData.IsComplete = false;
                returnData.MetaInfo = string.Format("Bad replay file: {0}", ex.Message);
            }
            // Recorded whether the pass succeeded or failed.
            returnData.ProcessingDuration = watch.Elapsed.ToString();
            return returnData;
        }

        /// <summary>
        /// Works from the RawReplayInfo alone, as from a saved semi raw replay.
        /// </summary>
        public override ReplayInfo ParseFile(RawReplayInfo rawReplayInfo)
        {
            Stopwatch watch = Stopwatch.StartNew();
            ReplayInfo info = new ReplayInfo();
            // These values are copied before any reading, so even a failed first pass yields a
            // ReplayInfo with the file name and the reason.
            info.ReplayFilename = rawReplayInfo.ReplayFilename;
            info.IsComplete = rawReplayInfo.IsComplete;
            info.HasErrors = rawReplayInfo.ErrorsWhileParsing;
            info.MetaInfo = rawReplayInfo.MetaInfo;
            info.LorpSourcedataSchemaVersion = LorpAppAndDataSchemaVersioningHelper.LorpSourcedataSchemaVersion;
            if (!info.HasErrors)
            {
                try
                {
                    ReadGeneralData(info, JObject.Parse(rawReplayInfo.RawGeneralData));
                    // For a one-block replay only the general data is read; the result, WN8 and
                    // all battle result values stay empty or 0.
                    if (info.IsComplete)
                    {
                        ReadBattleResults(info, rawReplayInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Fields filled before the failure keep their values; only HasErrors and
                    // MetaInfo change here.
                    info.HasErrors = true;
                    info.MetaInfo = string.Format("Bad replay data: {0}", ex.Message);
                }
            }
            info.ProcessingDuration = watch.Elapsed.ToString();
            return info;
        }

        /// <summary>
        /// Block 1: the battle as it started, and what the VRD tells of its vehicles.
        /// </summary>
        private void ReadGeneralData(ReplayInfo info, JObject general)
        {
            DateTime whenPlayed;
            // The text is expected as day.month.year; if it does not match, WhenPlayed keeps its
            // default, which also goes into GetUniqueReplayID.
            if (DateTime.TryParseExact(Text(general, "dateTime"), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out whenPlayed))
            {
                info.WhenPlayed = whenPlayed;
            }
            info.Map = Text(general, "mapDisplayName");
            info.GameMode = Text(general, "gameplayID");
            info.BattleType = Text(general, "battleType");
            info.RegionCode = Text(general, "regionCode");
            info.clientVersionFromXml = Text(general, "clientVersionFromXml");
            info.PlayerName = Text(general, "playerName");
            info.VehicleID = Text(general, "playerVehicle");

            // An unknown vehicle keeps tier -1, takes its ID as its name, and leaves VehicleClass
            // and VehicleNation empty.
            VehicleReferenceInfo playerVehicle = FindVehicle(info.VehicleID);
            info.VehicleTier = -1;
            info.VehicleCommonName = info.VehicleID;
            if (playerVehicle != null)
            {
                info.VehicleTier = playerVehicle.Tier;
                info.VehicleCommonName = playerVehicle.CommonName;
                info.VehicleClass = playerVehicle.VehicleClass;
                info.VehicleNation = playerVehicle.Nation;
            }

            // Each property value of the "vehicles" object describes one vehicle. Without that
            // object the team lists stay empty, all counts stay 0 and VRD_DQ_Index is 0.
            List<JObject> vehicles = new List<JObject>();
            if (general["vehicles"] is JObject)
            {
                vehicles = ((JObject)general["vehicles"]).Properties().Select(p => (JObject)p.Value).ToList();
            }
            // The player's team is found in a separate pass because the class counts below need it
            // for every vehicle. If the name appears twice, the last match wins. If it is not
            // found, PlayersTeam stays empty and every vehicle with a team value counts as an
            // enemy.
            foreach (JObject vehicle in vehicles)
            {
                if (Text(vehicle, "name").Equals(info.PlayerName))
                {
                    info.PlayersTeam = Text(vehicle, "team");
                }
            }

            List<string> team1 = new List<string>();
            List<string> team2 = new List<string>();
            int knownVehicles = 0;
            foreach (JObject vehicle in vehicles)
            {
                string team = Text(vehicle, "team");
                // Only teams "1" and "2" go into the name lists.
                if (team.Equals("1")) team1.Add(Text(vehicle, "name"));
                if (team.Equals("2")) team2.Add(Text(vehicle, "name"));

                // The lookup uses the vehicle type with each ':' replaced by '-'.
                VehicleReferenceInfo vri = FindVehicle(Text(vehicle, "vehicleType").Replace(':', '-'));
                if (vri == null)
                {
                    // An unknown vehicle still appears in the team lists and counts in
                    // VRD_DQ_Index's denominator, but adds nothing to TopTier or the class counts.
                    continue;
                }
                knownVehicles++;
                // TopTier starts at 0. With no known vehicle it stays 0, and RelativeTier then
                // equals VehicleTier.
                info.TopTier = Math.Max(info.TopTier, vri.Tier);
                bool friendly = team.Equals(info.PlayersTeam);
                // A class other than these five is counted in no total.
                switch (vri.VehicleClass)
                {
                    case "LT": if (friendly) info.FriendlyLightTank++; else info.EnemyLightTank++; break;
                    case "MT": if (friendly) info.FriendlyMediumTank++; else info.EnemyMediumTank++; break;
                    case "HT": if (friendly) info.FriendlyHeavyTank++; else info.EnemyHeavyTank++; break;
                    case "TD": if (friendly) info.FriendlyTankDestroyer++; else info.EnemyTankDestroyer++; break;
                    case "SPG": if (friendly) info.FriendlySPG++; else info.EnemySPG++; break;
                }
            }
            info.Team1PlayerList = string.Join("; ", team1);
            info.Team2PlayerList = string.Join("; ", team2);
            // Integer arithmetic truncates: 29 known vehicles of 30 gives 2900 / 30 = 96.
            info.VRD_DQ_Index = vehicles.Count == 0 ? 0 : knownVehicles * 100 / vehicles.Count;
            // If the player's vehicle is unknown (-1) and the top tier is 10, this gives -11.
            info.RelativeTier = info.VehicleTier - info.TopTier;
        }

        /// <summary>
        /// Block 2: the battle results, from the sections that the first stage split off.
        /// </summary>
        private void ReadBattleResults(ReplayInfo info, RawReplayInfo raw)
        {
            // All three sections are parsed from their stored text, so this works the same on a
            // RawReplayInfo rebuilt from saved data. A missing "common" section gives a duration
            // of 0 and an empty winner.
            JObject personal = JObject.Parse(raw.RawPersonalData);
            JObject players = JObject.Parse(raw.RawPlayerData);
            JObject scoreboard = JObject.Parse(raw.RawPlayerScoreboardData);
            JObject common = scoreboard["common"] as JObject ?? new JObject();

            info.ArenaUniqueID = Text(scoreboard, "arenaUniqueID");
            info.BattleDuration = Number(common, "duration");
            info.WinningTeam = Text(common, "winnerTeam");
            // Otherwise the winner is compared with the team found in block 1: a winner of "2"
            // with the player on "1" gives "Defeat".
            if (info.WinningTeam.Equals("0")) info.Result = "Draw";
            else if (info.WinningTeam.Equals(info.PlayersTeam)) info.Result = "Victory";
            else info.Result = "Defeat";

            info.DamageDealt = Number(personal, "damageDealt");
            info.AssistedDmgViaRadio = Number(personal, "damageAssistedRadio");
            info.AssistedDmgViaTracking = Number(personal, "damageAssistedTrack");
            info.DamageReceived = Number(personal, "damageReceived");
            info.DamageBlockedByArmor = Number(personal, "damageBlockedByArmor");
            info.EnemiesSpotted = Number(personal, "spotted");
            info.EnemiesDamaged = Number(personal, "damaged");
            info.EnemiesKilled = Number(personal, "kills");
            // deathReason -1: the player's vehicle survived.
            info.PlayerSurvived = personal["deathReason"] != null && Number(personal, "deathReason") == -1;
            info.CapPointsCaptured = Number(personal, "capturePoints");
            info.CapPointsDefended = Number(personal, "droppedCapturePoints");
            info.LifeTime = Number(personal, "lifeTime");
            info.OriginalXP = Number(personal, "originalXP");
            int mastery = Number(personal, "markOfMastery");
            info.MasteryLevel = mastery >= 0 && mastery < masteryLevels.Length ? masteryLevels[mastery] : mastery.ToString();
            info.ShotsFired = Number(personal, "shots");
            info.ShotsHit = Number(personal, "directHits");
            info.ShotsPenetrated = Number(personal, "piercings");
            // A missing or null isPremium reads as false.
            info.IsPremiumAccount = personal.Value<bool?>("isPremium") ?? false;
            info.CompensationReceived = Number(personal, "creditsContributionIn");
            // For example, originalCredits 30000 plus 2000 of compensation gives 32000.
            info.TotalCreditsEarntIncludingCompensation = Number(personal, "originalCredits") + info.CompensationReceived;
            // Penalties and credits paid out are counted together as fines.
            info.FinesPaid = Number(personal, "creditsPenalty") + Number(personal, "creditsContributionOut");
            info.RepairCost = Number(personal, "repair");
            // The credit part of each cost; the second element is gold.
            info.AmmoCost = CreditPart(personal["autoLoadCost"]);
            info.ConsumableCost = CreditPart(personal["autoEquipCost"]);
            // damageRating is in hundredths of a per cent.
            info.MoERating = Number(personal, "damageRating") / 100.0;
            info.MoEMovingAvgDamage = Number(personal, "movingAvgDamage");
            if (personal["questsProgress"] is JObject)
            {
                // Only the names of the quests in questsProgress are kept; their values are
                // ignored.
                info.MissionCompletion = string.Join("; ", ((JObject)personal["questsProgress"]).Properties().Select(p => p.Name));
            }
            // Players are keyed by account ID as text. If accountDBID is missing, Text returns "",
            // the lookup finds nothing and the player counts as not platooned.
            JObject player = players[Text(personal, "accountDBID")] as JObject;
            // Any non-zero prebattleID marks the player as platooned; a missing one reads as 0.
            info.PlayerIsPlatooned = player != null && Number(player, "prebattleID") != 0;

            VehicleReferenceInfo playerVehicle = FindVehicle(info.VehicleID);
            // The win argument is 100 only for a victory, so a draw is passed as 0. playerVehicle
            // may be null here and is passed on as it is.
            info.WN8 = WN8.CalculateWN8(playerVehicle, info.DamageDealt, info.EnemiesSpotted, info.EnemiesKilled, info.CapPointsDefended, info.Result.Equals("Victory") ? 100 : 0);
            // For an unknown vehicle, or one with no positive expected damage,
            // IndicativeDamageRating stays 0.
            if (playerVehicle != null && playerVehicle.WN8ExpectedDamage > 0)
            {
                info.IndicativeDamageRating = WN8.CalculateIndicativeWN8Damage(playerVehicle, info.DamageDealt);
            }
        }

        private VehicleReferenceInfo FindVehicle(string vehicleID)
        {
            // Matches the ID exactly, case included; with duplicate IDs the first wins, and null
            // is returned when there is no match.
            return referenceVehicleData.FirstOrDefault(v => v.ID == vehicleID);
        }

        /// <summary>
        /// Reads the length at offset and the UTF-8 JSON that follows it, and moves offset past
        /// both.
        /// </summary>
        private static JToken ReadBlock(byte[] data, ref int offset)
        {
            // Makes sure all 4 bytes of the length prefix are present before they are read.
            if (offset + 4 > data.Length)
            {
                throw new InvalidDataException("the replay is cut short.");
            }
            // Held as a long, so offset + length cannot overflow even for a length near
            // uint.MaxValue; once the check below passes, the length fits in an int.
            long length = BitConverter.ToUInt32(data, offset);
            offset += 4;
            if (offset + length > data.Length)
            {
                throw new InvalidDataException("the replay is cut short.");
            }
            // A length of 5 at offset 12 reads bytes 12 to 16 and leaves offset at 17.
            string json = Encoding.UTF8.GetString(data, offset, (int)length);
            offset += (int)length;
            return JToken.Parse(json);
        }

        /// <summary>
        /// A value as text; string.Empty when the key is missing.
        /// </summary>
        private static string Text(JToken section, string key)
        {
            JToken value = section[key];
            // A number comes back as its text, so a team value of 1 becomes "1".
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// A whole number; 0 when the key is missing or null.
        /// </summary>
        private static int Number(JToken section, string key)
        {
            JToken value = section[key];
            // Any other value goes through the JToken int conversion, which throws when the value
            // cannot be converted; that exception ends the second pass in its catch.
            return value == null || value.Type == JTokenType.Null ? 0 : (int)value;
        }

        /// <summary>
        /// Takes the first element of a cost array, so [1500, 0] gives 1500; a missing value, a
        /// non-array or an empty array gives 0.
        /// </summary>
        private static int CreditPart(JToken cost)
        {
            JArray parts = cost as JArray;
            return parts != null && parts.Count > 0 ? (int)parts[0] : 0;
        }
    }
}
