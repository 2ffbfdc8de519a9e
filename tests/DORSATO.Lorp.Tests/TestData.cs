using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DORSATO.Lorp.Common.Info;
using Newtonsoft.Json.Linq;

namespace DORSATO.Lorp.Tests
{
    /// <summary>
    /// Replays, replay files and vehicle reference data that the tests make themselves.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// T-34 (tier 5 MT) and Wespe (tier 6 SPG); the battles' third vehicle, T1, is unknown.
        /// </summary>
        public static List<VehicleReferenceInfo> Vrd()
        {
            return new List<VehicleReferenceInfo>
            {
                new VehicleReferenceInfo { ID = "ussr-R04_T-34", Tier = 5, VehicleClass = "MT", Nation = "ussr", CommonName = "T-34",
                    WN8ExpectedFrag = 1.0, WN8ExpectedDamage = 500, WN8ExpectedSpots = 1.2, WN8ExpectedDefensePoints = 0.8, WN8ExpectedWinRate = 52, WotLabsID = "2" },
                new VehicleReferenceInfo { ID = "germany-G19_Wespe", Tier = 6, VehicleClass = "SPG", Nation = "germany", CommonName = "Wespe",
                    WN8ExpectedFrag = 0.9, WN8ExpectedDamage = 400, WN8ExpectedSpots = 0.3, WN8ExpectedDefensePoints = 1.0, WN8ExpectedWinRate = 50, WotLabsID = "7" },
            };
        }

        /// <summary>
        /// Block 1: Alice (the player) and Bob on team 1, Carol and Dave on team 2.
        /// </summary>
        public static JObject General(string playerVehicle = "ussr-R04_T-34", string dateTime = "14.12.2025 10:15:31")
        {
            return new JObject
            {
                ["dateTime"] = dateTime, ["mapName"] = "02_malinovka", ["mapDisplayName"] = "Malinovka",
                ["gameplayID"] = "ctf", ["battleType"] = 1, ["playerName"] = "Alice", ["playerID"] = 500001,
                ["playerVehicle"] = playerVehicle, ["clientVersionFromXml"] = "v.9.3 #7", ["regionCode"] = "EU",
                ["vehicles"] = new JObject
                {
                    ["11"] = Vehicle("Alice", 1, playerVehicle.Replace('-', ':')),
                    ["12"] = Vehicle("Bob", 1, "germany:G19_Wespe"),
                    ["13"] = Vehicle("Carol", 2, "usa:A01_T1_Cunningham"),
                    ["14"] = Vehicle("Dave", 2, "germany:G19_Wespe"),
                },
            };
        }

        private static JObject Vehicle(string name, int team, string vehicleType)
        {
            return new JObject { ["name"] = name, ["team"] = team, ["vehicleType"] = vehicleType, ["isAlive"] = true };
        }

        /// <summary>
        /// Block 2, won by winnerTeam; Alice is in a platoon and survived.
        /// </summary>
        public static JArray Results(int winnerTeam = 1)
        {
            JObject personal = new JObject
            {
                ["team"] = 1, ["accountDBID"] = 500001, ["damageDealt"] = 1320, ["damageAssistedRadio"] = 410,
                ["damageAssistedTrack"] = 120, ["damageReceived"] = 600, ["damageBlockedByArmor"] = 250,
                ["spotted"] = 3, ["damaged"] = 4, ["kills"] = 2, ["deathReason"] = -1, ["capturePoints"] = 5,
                ["droppedCapturePoints"] = 25, ["lifeTime"] = 300, ["originalXP"] = 850, ["markOfMastery"] = 2,
                ["shots"] = 12, ["directHits"] = 9, ["piercings"] = 6, ["isPremium"] = true,
                ["originalCredits"] = 30500, ["creditsContributionIn"] = 500, ["creditsPenalty"] = 100,
                ["creditsContributionOut"] = 50, ["repair"] = 3100, ["autoLoadCost"] = new JArray(2500, 10),
                ["autoEquipCost"] = new JArray(1000, 0), ["damageRating"] = 8543, ["movingAvgDamage"] = 1102,
                ["questsProgress"] = new JObject { ["quest_a"] = new JObject(), ["quest_b"] = new JObject() },
                ["details"] = new JObject { ["14"] = new JObject { ["damageDealt"] = 700 } },
            };
            JObject results = new JObject
            {
                ["arenaUniqueID"] = 1234567890123456,
                ["common"] = new JObject { ["duration"] = 400, ["winnerTeam"] = winnerTeam, ["bonusType"] = 1 },
                ["personal"] = personal,
                ["players"] = new JObject
                {
                    ["500001"] = new JObject { ["name"] = "Alice", ["team"] = 1, ["prebattleID"] = 77 },
                    ["500002"] = new JObject { ["name"] = "Bob", ["team"] = 1, ["prebattleID"] = 77 },
                },
                ["vehicles"] = new JObject { ["11"] = new JObject { ["accountDBID"] = 500001, ["damageDealt"] = 1320 } },
            };
            return new JArray(results, new JObject(), new JObject());
        }

        /// <summary>
        /// The replay layout: magic, block count, then each block as its length and its text.
        /// </summary>
        public static void WriteReplay(string path, uint blockCount, params string[] blocks)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[] { 0x12, 0x32, 0x34, 0x11 });
                writer.Write(blockCount);
                foreach (string block in blocks)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(block);
                    writer.Write((uint)bytes.Length);
                    writer.Write(bytes);
                }
                writer.Write(new byte[] { 0, 1, 2, 3 });
            }
        }

        public static void WriteCompleteReplay(string path, int winnerTeam = 1, string dateTime = "14.12.2025 10:15:31")
        {
            WriteReplay(path, 2, General(dateTime: dateTime).ToString(), Results(winnerTeam).ToString());
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorp-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A replay as the parser would give it, for the table and the calculators.
        /// </summary>
        public static ReplayInfo Replay(string vehicle, string result, int damageDealt, int topTier = 5, int alliedSPG = 0, int enemySPG = 0, double duration = 400, bool isComplete = true)
        {
            return new ReplayInfo
            {
                ReplayFilename = string.Format("C:\\replays\\{0}-{1}.wotreplay", vehicle, damageDealt), IsComplete = isComplete,
                WhenPlayed = new DateTime(2025, 12, 14, 10, 15, 31), VehicleCommonName = vehicle, Map = "Malinovka",
                BattleType = "1", Result = result, VehicleID = "id-" + vehicle, VehicleTier = 5, TopTier = topTier, RelativeTier = 5 - topTier,
                WN8 = damageDealt, DamageDealt = damageDealt, AssistedDmgViaRadio = 100, AssistedDmgViaTracking = 50,
                DamageReceived = 400, DamageBlockedByArmor = 200, OriginalXP = 500, BattleDuration = duration, LifeTime = duration / 2,
                ShotsFired = 10, ShotsHit = 8, ShotsPenetrated = 6, TotalCreditsEarntIncludingCompensation = 20000,
                CompensationReceived = 1000, RepairCost = 3000, AmmoCost = 2000, ConsumableCost = 500, FinesPaid = 500,
                FriendlySPG = alliedSPG, EnemySPG = enemySPG, ArenaUniqueID = damageDealt.ToString(),
            };
        }

        public static ReplayCollectionAsDataTable Table(params ReplayInfo[] replays)
        {
            ReplayCollectionAsDataTable table = new ReplayCollectionAsDataTable();
            foreach (ReplayInfo replay in replays)
                table.AddRow(replay);
            return table;
        }
    }
}
