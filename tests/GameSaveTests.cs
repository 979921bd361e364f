using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSaveTests {
    [Fact]
    public void ProgressAndChoicesSurviveARestart() {
        Scene.New();
        var save = GameSave.Instance;
        save.CurrentSceneIndex = 3;
        save.PassLevelCount = 4;
        save.CurrentPlayerFaceId = 5;
        save.CurrentPlayerChangeColor = 2;
        save.CurrentIntegral = 50;
        save.LocalPlayerName = "Ann";
        save.RoundGameCount = 7;
        save.WinCount = 6;

        // Restart keeps the files, so every value must come back from storage, not from the
        // dropped instance.
        Scene.Restart();
        save = GameSave.Instance;
        Assert.Equal(3, save.CurrentSceneIndex);
        Assert.Equal(4, save.PassLevelCount);
        Assert.Equal(5, save.CurrentPlayerFaceId);
        Assert.Equal(2, save.CurrentPlayerChangeColor);
        Assert.Equal(50, save.CurrentIntegral);
        Assert.Equal("Ann", save.LocalPlayerName);
        Assert.Equal(7, save.RoundGameCount);
        Assert.Equal(6, save.WinCount);
        // A negative integral must come back as 0 after the restart.
        save.CurrentPlayerChangeColor = 0;
        save.CurrentIntegral = -5;

        Scene.Restart();
        save = GameSave.Instance;
        // Zero must be written, not skipped: the next restart must read 0, not the 6 saved before.
        save.WinCount = 0;
        Assert.Equal(0, save.CurrentPlayerChangeColor);
        Assert.Equal(0, save.CurrentIntegral);

        Scene.Restart();
        Assert.Equal(0, GameSave.Instance.WinCount);
    }

    [Fact]
    public void KillCountIsReportedToGameCenter() {
        Scene.New();
        GameSave.Instance.KillCount = 12;
        Assert.Equal(12, GameCenterManager.Instance.ReportedScore);
    }

    [Fact]
    public void OnlyALaterSignDayClearsTheAdCount() {
        Scene.New();
        var day = new DateTime(2026, 12, 1, 9, 0, 0);
        var save = GameSave.Instance;
        // Sign times on one day, 9:00 and then 14:00, keep the ad count; only a sign on the next
        // day clears it.
        save.LastSignTime = day;
        save.TodayDisplayAdsCount = 3;
        save.LastSignTime = day.AddHours(5);
        save.LastDisplayAdsTime = day;
        // A display time 10 seconds after the last one is refused and one 11 seconds after is
        // kept; after the restart, 15 seconds, only 4 after the kept time, is refused again.
        save.LastDisplayAdsTime = day.AddSeconds(10);
        Assert.Equal(day, save.LastDisplayAdsTime);
        save.LastDisplayAdsTime = day.AddSeconds(11);

        Scene.Restart();
        save = GameSave.Instance;
        save.LastSignTime = day.AddHours(6);
        Assert.Equal(3, save.TodayDisplayAdsCount);
        save.LastDisplayAdsTime = day.AddSeconds(15);
        Assert.Equal(day.AddSeconds(11), save.LastDisplayAdsTime);
        save.LastSignTime = day.AddDays(1);
        Assert.Equal(0, save.TodayDisplayAdsCount);
    }

    [Fact]
    public void TablesHoldTheirRules() {
        // The tiers of all ranks, flattened in order, must run from 0 to 2000 without gaps: a tier
        // ending at n is followed by one starting at n + 1.
        var tiers = GameDefine.RankList.SelectMany(rank => rank.rangeList).ToList();
        Assert.Equal(0, tiers.First().rankRangeFrom);
        Assert.Equal(2000, tiers.Last().rankRangeTo);
        for (int i = 1; i < tiers.Count; i++) {
            Assert.Equal(tiers[i - 1].rankRangeTo + 1, tiers[i].rankRangeFrom);
        }
        foreach (var rank in GameDefine.RankList) {
            Assert.Equal(rank.rangeList.First().rankRangeFrom, rank.ScoreMin);
            Assert.Equal(rank.rangeList.Last().rankRangeTo, rank.ScoreMax);
        }

        Assert.Equal("玩得开心么？", GameDefine.RateTtile);
        Assert.Equal("去评价！", GameDefine.Rateok);
        Assert.Equal("稍后提醒", GameDefine.RateCancel);
        Assert.Equal("感谢您的支持~比心~", GameDefine.RateBackStr);
        Assert.StartsWith("良心游戏不容易", GameDefine.RateMessage);

        Assert.Equal(new[] { "Face_01", "Face_02" }, GameDefine.Faces.Select(face => face.name));
        Assert.All(GameDefine.Faces, face => Assert.IsType<Texture2D>(face));
    }
}
