using System;
using System.IO;
using System.Xml.Serialization;
using DORSATO.Lorp.CalculationLogic.WNxHelper;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.Parser;
using Xunit;

namespace DORSATO.Lorp.Tests
{
    public class ParserTests : IDisposable
    {
        private readonly string folder = TestData.NewFolder();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Path(string name)
        {
            return System.IO.Path.Combine(folder, name);
        }

        [Fact]
        public void ParseFileFillsEveryFieldOfACompleteReplay()
        {
            TestData.WriteCompleteReplay(Path("won.wotreplay"));

            ReplayInfo info = BasicParser.ParseFile(Path("won.wotreplay"), TestData.Vrd());

            Assert.False(info.HasErrors);
            Assert.True(info.IsComplete);
            Assert.Equal(Path("won.wotreplay"), info.ReplayFilename);
            Assert.Equal(new DateTime(2025, 12, 14, 10, 15, 31), info.WhenPlayed);
            Assert.Equal(new[] { "Malinovka", "ctf", "1", "EU", "v.9.3 #7", "Alice", "ussr-R04_T-34" },
                         new[] { info.Map, info.GameMode, info.BattleType, info.RegionCode, info.clientVersionFromXml, info.PlayerName, info.VehicleID });
            Assert.Equal(new[] { "1", "1", "Victory" }, new[] { info.PlayersTeam, info.WinningTeam, info.Result });
            Assert.Equal(new[] { "T-34", "MT", "ussr" }, new[] { info.VehicleCommonName, info.VehicleClass, info.VehicleNation });
            Assert.Equal(new[] { 5, 6, -1 }, new[] { info.VehicleTier, info.TopTier, info.RelativeTier });
            Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0, 0, 1, 1 }, new[] { info.FriendlyLightTank, info.EnemyLightTank, info.FriendlyMediumTank, info.EnemyMediumTank,
                info.FriendlyHeavyTank, info.EnemyHeavyTank, info.FriendlyTankDestroyer, info.EnemyTankDestroyer, info.FriendlySPG, info.EnemySPG });
            Assert.Equal("Alice; Bob", info.Team1PlayerList);
            Assert.Equal("Carol; Dave", info.Team2PlayerList);
            Assert.Equal(75, info.VRD_DQ_Index);
            Assert.Equal(new[] { 1320, 410, 120, 600, 250, 3, 4, 2, 5, 25, 850, 12, 9, 6 }, new[] { info.DamageDealt, info.AssistedDmgViaRadio,
                info.AssistedDmgViaTracking, info.DamageReceived, info.DamageBlockedByArmor, info.EnemiesSpotted, info.EnemiesDamaged,
                info.EnemiesKilled, info.CapPointsCaptured, info.CapPointsDefended, info.OriginalXP, info.ShotsFired, info.ShotsHit, info.ShotsPenetrated });
            Assert.Equal(new[] { 31000, 500, 150, 3100, 2500, 1000, 1102 }, new[] { info.TotalCreditsEarntIncludingCompensation, info.CompensationReceived,
                info.FinesPaid, info.RepairCost, info.AmmoCost, info.ConsumableCost, info.MoEMovingAvgDamage });
            Assert.Equal(new[] { 300.0, 400.0, 85.43 }, new[] { info.LifeTime, info.BattleDuration, info.MoERating });
            Assert.True(info.PlayerSurvived && info.PlayerIsPlatooned && info.IsPremiumAccount);
            Assert.Equal("2nd Class", info.MasteryLevel);
            Assert.Equal("quest_a; quest_b", info.MissionCompletion);
            Assert.Equal("1234567890123456", info.ArenaUniqueID);
            Assert.Equal("0.8", info.LorpSourcedataSchemaVersion);
            Assert.NotEqual(string.Empty, info.ProcessingDuration);
            Assert.Equal(WN8.CalculateWN8(TestData.Vrd()[0], 1320, 3, 2, 25, 100), info.WN8);
            Assert.True(info.WN8 > 0);
            Assert.Equal(WN8.CalculateIndicativeWN8Damage(TestData.Vrd()[0], 1320), info.IndicativeDamageRating);
        }

        [Theory]
        [InlineData(2, "Defeat")]
        [InlineData(0, "Draw")]
        public void ResultFollowsTheWinningTeam(int winnerTeam, string result)
        {
            TestData.WriteCompleteReplay(Path("battle.wotreplay"), winnerTeam);

            ReplayInfo info = BasicParser.ParseFile(Path("battle.wotreplay"), TestData.Vrd());

            Assert.Equal(result, info.Result);
            Assert.Equal(WN8.CalculateWN8(TestData.Vrd()[0], 1320, 3, 2, 25, 0), info.WN8);
        }

        [Fact]
        public void AVehicleThatTheReferenceDataLacksIsKeptWithoutItsMetadata()
        {
            TestData.WriteCompleteReplay(Path("unknown.wotreplay"));

            ReplayInfo info = BasicParser.ParseFile(Path("unknown.wotreplay"), TestData.Vrd().GetRange(1, 1));

            Assert.False(info.HasErrors);
            Assert.Equal(-1, info.VehicleTier);
            Assert.Equal("ussr-R04_T-34", info.VehicleCommonName);
            Assert.Equal(0, info.WN8);
            Assert.Equal(0, info.IndicativeDamageRating);
            Assert.Equal(6, info.TopTier);
            Assert.Equal(50, info.VRD_DQ_Index);
            Assert.Equal(0, info.FriendlyMediumTank);
            Assert.Equal(1320, info.DamageDealt);
        }

        [Fact]
        public void AReplayWithOnlyItsFirstBlockIsIncomplete()
        {
            TestData.WriteReplay(Path("left early.wotreplay"), 1, TestData.General().ToString());

            ReplayInfo info = BasicParser.ParseFile(Path("left early.wotreplay"), TestData.Vrd());

            Assert.False(info.HasErrors);
            Assert.False(info.IsComplete);
            Assert.Contains("Incomplete", info.MetaInfo);
            Assert.DoesNotContain(info.Result, new[] { "Victory", "Defeat", "Draw" });
            Assert.Equal("Malinovka", info.Map);
            Assert.Equal("T-34", info.VehicleCommonName);
            Assert.Equal(0, info.DamageDealt);
        }

        [Theory]
        [InlineData("text")]
        [InlineData("cut short")]
        [InlineData("broken json")]
        [InlineData("no results")]
        public void ABadFileIsFlaggedAndNeverThrows(string kind)
        {
            string file = Path("bad.wotreplay");
            if (kind == "text") File.WriteAllText(file, "not a replay at all");
            if (kind == "cut short") File.WriteAllBytes(file, new byte[] { 0x12, 0x32, 0x34, 0x11, 1, 0, 0, 0, 200, 0, 0, 0, (byte)'{' });
            if (kind == "broken json") TestData.WriteReplay(file, 2, TestData.General().ToString(), "[{\"personal\": ");
            if (kind == "no results") TestData.WriteReplay(file, 2, TestData.General().ToString(), "[]");

            ReplayInfo info = BasicParser.ParseFile(file, TestData.Vrd());
            RawReplayInfo raw = BasicParser.GetRawSplit(file);

            Assert.True(info.HasErrors);
            Assert.True(raw.ErrorsWhileParsing);
            Assert.NotEqual(string.Empty, info.MetaInfo);
        }

        [Fact]
        public void TheSecondStageWorksFromASavedSemiRawReplay()
        {
            TestData.WriteCompleteReplay(Path("raw.wotreplay"));
            RawReplayInfo raw = BasicParser.GetRawSplit(Path("raw.wotreplay"));
            Assert.Contains("\"mapDisplayName\":\"Malinovka\"", raw.RawGeneralData);
            Assert.Contains("\"damageDealt\":1320", raw.RawPersonalData);
            Assert.Contains("\"14\":{\"damageDealt\":700}", raw.RawPersonalDetailsData);
            Assert.Contains("\"prebattleID\":77", raw.RawPlayerData);
            Assert.Contains("\"winnerTeam\":1", raw.RawPlayerScoreboardData);
            Assert.Equal("BasicParser", raw.RawParser);

            XmlSerializer serializer = new XmlSerializer(typeof(RawReplayInfo));
            StringWriter saved = new StringWriter();
            serializer.Serialize(saved, raw);
            RawReplayInfo readBack = (RawReplayInfo)serializer.Deserialize(new StringReader(saved.ToString()));
            File.Delete(Path("raw.wotreplay"));

            ReplayInfo info = new BasicParser(TestData.Vrd()).ParseFile(readBack);

            Assert.Equal("Victory", info.Result);
            Assert.Equal(1320, info.DamageDealt);
            Assert.Equal("Alice; Bob", info.Team1PlayerList);
            Assert.True(info.PlayerIsPlatooned);
        }
    }
}
