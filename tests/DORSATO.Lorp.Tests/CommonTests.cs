using System;
using DORSATO.Lorp.Common.Helpers;
using DORSATO.Lorp.Common.Info;
using Xunit;
using Columns = DORSATO.Lorp.Common.Info.ReplayCollectionAsDataTable.ColumnNames;

namespace DORSATO.Lorp.Tests
{
    public class CommonTests
    {
        [Fact]
        public void TableRoundTripKeepsTheFieldsAndDerivesTheTotals()
        {
            ReplayInfo replay = TestData.Replay("T-34", "Victory", 1000);
            replay.MoEMovingAvgDamage = 1102;
            replay.MoERating = 85.43;
            replay.MasteryLevel = "2nd Class";
            replay.PlayerSurvived = true;
            ReplayCollectionAsDataTable table = TestData.Table(replay);

            ReplayInfo back = table.ToReplayInfo(0);

            Assert.Equal("T-34-1000.wotreplay", back.ReplayFilename);
            Assert.Equal(replay.WhenPlayed, back.WhenPlayed);
            Assert.Equal("T-34", back.VehicleCommonName);
            Assert.Equal(1000, back.DamageDealt);
            Assert.Equal(1000.0, back.WN8);
            Assert.Equal(1102, back.MoEMovingAvgDamage);
            Assert.Equal(85.43, back.MoERating);
            Assert.Equal("2nd Class", back.MasteryLevel);
            Assert.True(back.PlayerSurvived);
            Assert.Equal(replay.GetUniqueReplayID(), back.GetUniqueReplayID());

            object[] row = table.Rows[0].ItemArray;
            Assert.Equal(150, row[table.GetColumnIndexByName(Columns.TotalAssistedDamage)]);
            Assert.Equal(1150, row[table.GetColumnIndexByName(Columns.TotalDamage)]);
            Assert.Equal(600, row[table.GetColumnIndexByName(Columns.DamageProfit)]);
            Assert.Equal(50.0, row[table.GetColumnIndexByName(Columns.SurvivalDuration)]);
            Assert.Equal(0.8, (double)row[table.GetColumnIndexByName(Columns.HitRatio)], 6);
            Assert.Equal(0.75, (double)row[table.GetColumnIndexByName(Columns.Hit2PenRatio)], 6);
            Assert.Equal(0.6, (double)row[table.GetColumnIndexByName(Columns.OverallPenRatio)], 6);
            Assert.Equal(19000, row[table.GetColumnIndexByName(Columns.CreditsEarnt)]);
            Assert.Equal(6000, row[table.GetColumnIndexByName(Columns.TotalCreditsSpent)]);
            Assert.Equal(14000, row[table.GetColumnIndexByName(Columns.OverallCreditProfit)]);
            Assert.Equal(19000, back.CreditsReceivedExcludingCompensation);
            Assert.Equal(14000, back.GameProfit);
        }

        [Fact]
        public void DerivedRatiosAreZeroWithoutShotsOrDuration()
        {
            ReplayInfo replay = new ReplayInfo();

            Assert.Equal(0, replay.HitRatio);
            Assert.Equal(0, replay.HitPenetrationRatio);
            Assert.Equal(0, replay.PenetrationRatio);
            Assert.Equal(0, replay.SurvivalDuration);
        }

        [Fact]
        public void FindByColumnValueReturnsTheEarliestMatchOrNull()
        {
            ReplayCollectionAsDataTable table = TestData.Table(
                TestData.Replay("T-34", "Defeat", 500), TestData.Replay("KV-1", "Victory", 900), TestData.Replay("T-34", "Victory", 700));
            int vehicleColumn = table.GetColumnIndexByName(Columns.Vehicle);

            Assert.Equal(500, table.FindByColumnValue(vehicleColumn, "T-34").DamageDealt);
            Assert.Null(table.FindByColumnValue(vehicleColumn, "IS-7"));
            Assert.Equal(-1, table.GetColumnIndexByName("no such column"));
        }

        [Fact]
        public void UniqueReplayIdComesFromTheBattleNotTheFile()
        {
            ReplayInfo first = TestData.Replay("T-34", "Victory", 1000);
            ReplayInfo sameBattle = TestData.Replay("T-34", "Victory", 1000);
            sameBattle.ReplayFilename = "D:\\copy\\other name.wotreplay";
            ReplayInfo otherBattle = TestData.Replay("T-34", "Victory", 1000);
            otherBattle.ArenaUniqueID = "42";

            Assert.Equal(first.GetUniqueReplayID(), sameBattle.GetUniqueReplayID());
            Assert.NotEqual(first.GetUniqueReplayID(), otherBattle.GetUniqueReplayID());
        }

        [Fact]
        public void HelpersCutTheTimeAndUnsafeCharacters()
        {
            Assert.Equal(new DateTime(2025, 12, 14), DateFunctions.ForceDateTo000000(new DateTime(2025, 12, 14, 23, 59, 59)));
            Assert.Equal("Centurion 71 - AB", "Centurion 7/1 - A:B*?<>|\"\\".RemoveUnsafeCharacters());
            Assert.DoesNotContain(":", DateFunctions.FilenameSafeDateTime());
        }
    }
}
