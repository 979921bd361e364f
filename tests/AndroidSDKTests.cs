using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AndroidSDKTests {
    [Fact]
    public void StartUpReadsTheOnlineParametersAndInitialisesTheAdZones() {
        Scene.New();
        // Each key=value line becomes an online parameter; Level_Table_2 carries 1.5 in its second
        // field, which is read back below as scaleSize.
        Scene.Params("Banner=1\nTimeRange=9-17\nLose_Count_AtLevel=5\nLevel_Table_Count=2\nLevel_Table_1=1,1,10\nLevel_Table_2=2,1.5,12\nRateTitleEN=Enjoying it?\n");
        var sdk = Scene.Sdk();
        bool added = false;
        sdk.AddParam(() => added = true);
        int zones = 0;
        // The handler is attached after Sdk returns and still counts three receipts, so the
        // banner, interstitial and video zones are all set up during the frame, not on activation.
        sdk.zyAd.kAdReceivedEvent += config => zones++;
        Scene.Frames(1);
        Assert.Equal("1", AndroidSDK.BANNER);
        Assert.Equal("9-17", AndroidSDK.TIME_RANGE);
        Assert.Equal("Enjoying it?", AndroidSDK.RateTitleEN);
        Assert.Equal(5, GameDefine.Lose_Count_AtLevel);
        Assert.Equal(2, GameDefine.LEVELTABLE.Count);
        Assert.Equal(1.5f, GameDefine.LEVELTABLE[2].scaleSize);
        Assert.Equal(3, zones);
        Assert.True(added);

        // No Params call this time, so the parameter file is missing and ZYTools reports an error;
        // BANNER, set just below before Sdk is built, must keep its value, and all three zones
        // must still be set up.
        Scene.New();
        AndroidSDK.BANNER = "0";
        sdk = Scene.Sdk();
        zones = 0;
        sdk.zyAd.kAdReceivedEvent += config => zones++;
        Scene.Frames(1);
        Assert.Equal("0", AndroidSDK.BANNER);
        Assert.Equal(3, zones);
    }

    [Fact]
    public void AdsShowOnlyWhenSwitchedOnAndInTheirHours() {
        Scene.New();
        var sdk = Scene.Sdk();
        Scene.Frames(1);
        int banners = 0;
        sdk.zyAd.kAdDisplayEvent += config => banners += config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner ? 1 : 0;
        AndroidSDK.BANNER = "1";
        AndroidSDK.TIME_RANGE = "0-24";
        sdk.CAll_ShowBannerAd();
        Assert.Equal(1, banners);
        // A range that starts and ends on the next hour, e.g. "15-15" at 14:xx, leaves out the
        // current hour, so no banner may be shown here or with BANNER off below.
        AndroidSDK.TIME_RANGE = (DateTime.Now.Hour + 1) % 24 + "-" + (DateTime.Now.Hour + 1) % 24;
        sdk.CAll_ShowBannerAd();
        AndroidSDK.BANNER = "0";
        AndroidSDK.TIME_RANGE = "0-24";
        sdk.CAll_ShowBannerAd();
        Assert.Equal(1, banners);
        // A range with no dash is rejected.
        AndroidSDK.TIME_RANGE = "8";
        Assert.False(sdk.JudgeTimeRange());

        // -1 refuses, 0 allows, and 2 allows in game session 3 but not in session 4.
        AndroidSDK.InterstitialNumber = "-1";
        Assert.False(sdk.InterstitialIfShow());
        AndroidSDK.InterstitialNumber = "0";
        Assert.True(sdk.InterstitialIfShow());
        AndroidSDK.InterstitialNumber = "2";
        AndroidSDK.TheGameSession = 3;
        Assert.True(sdk.InterstitialIfShow());
        AndroidSDK.TheGameSession = 4;
        Assert.False(sdk.InterstitialIfShow());

        AndroidSDK.VIDEO = "1";
        AndroidSDK.TIME_RANGE = "0-24";
        bool watched = false;
        sdk.CAll_ShowVideoAd(completed => watched = completed);
        Assert.True(watched);
    }

    [Fact]
    public void RateAsksInTheSystemLanguageAndRemembersAYes() {
        // The UI culture is changed to pick the dialog language and restored in finally, so later
        // tests run in the original language.
        var language = CultureInfo.CurrentUICulture;
        try {
            Scene.New();
            var sdk = Scene.Sdk();
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            sdk.Rate(null, true);
            Assert.Equal(AndroidSDK.RateTitleCN, sdk.zyTools.RateTip[0]);
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            bool rated = false;
            sdk.Rate(yes => rated = yes, true);
            Assert.Equal(AndroidSDK.RateTitleEN, sdk.zyTools.RateTip[0]);
            // AnswerRate(true) raises kOnRateBlock; the callback must then get true and IsRated
            // must be saved as the string "True".
            sdk.zyTools.AnswerRate(true);
            Assert.True(rated);
            Assert.Equal("True", PlayerPrefs.GetString("IsRated"));
        } finally {
            CultureInfo.CurrentUICulture = language;
        }
    }

    [Fact]
    public void RateOnItsOwnWaitsForTheTimeInterval() {
        // With a 60-minute interval a fresh first start gets no dialog, while a FirstStartTime
        // stored 90 minutes earlier does.
        AndroidSDK.TIME_INTERVAL = "60";
        AndroidSDK.InterstitialNumber = "-1";
        Scene.New();
        var sdk = Scene.Sdk();
        sdk.Rate(null, false);
        Assert.Null(sdk.zyTools.RateTip);

        Scene.New();
        // Stored before Sdk is built, in DateTime's default text form for the current culture.
        PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddMinutes(-90).ToString());
        sdk = Scene.Sdk();
        sdk.Rate(null, false);
        Assert.NotNull(sdk.zyTools.RateTip);
    }

    [Fact]
    public void PayGetsTheUnpaidAnswer() {
        Scene.New();
        var sdk = Scene.Sdk();
        string answer = null;
        sdk.Call_Pay("6", "player", paid => answer = paid);
        Assert.Equal("0", answer);
    }

    [Fact]
    public void EscapeQuitsAndAddsThePlayTime() {
        Scene.New();
        var sdk = Scene.Sdk();
        Scene.Frames(1);
        // The private start field is moved 70 minutes back by reflection, so quitting adds 70 to
        // RunTime, which is 0 in a fresh PlayerPrefs file.
        typeof(AndroidSDK).GetField("start", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sdk, DateTime.Now.AddMinutes(-70));
        Input.SetKey(KeyCode.Escape, true);
        Scene.Frames(1);
        Assert.False(Engine.Running);
        Assert.Equal(70, PlayerPrefs.GetInt("RunTime"));
    }

    [Fact]
    public void ShowTimeIsMinutesAndSeconds() {
        Scene.New();
        // 725 holds 12 whole sixties with 5 left over, shown as 12:05 with the remainder padded to
        // two digits.
        PlayerPrefs.SetInt("timing", 725);
        var sdk = Scene.Sdk();
        Scene.Frames(1);
        Assert.Equal("12:05", sdk.ShowTime());
    }

    [Fact]
    public void SampleScreenShowsEachAnswer() {
        Scene.New();
        // SecondReview=1 makes CheckSecondReviewStatus answer true; each check compares the
        // sample's status text after one button.
        Scene.Params("SecondReview=1\n");
        var sample = Scene.Sample();
        Scene.Frames(1);
        Assert.Equal("初始化成功", sample.outputText.text);
        sample.OnZYSDKShowBigPicButtonClicked();
        Assert.Equal("开屏广告已关闭", sample.outputText.text);
        sample.OnZYSDKRateButtonClicked();
        // Stands in for the player tapping yes on the rate dialog.
        sample.zyTools.AnswerRate(true);
        Assert.Equal("评论成功", sample.outputText.text);
        sample.OnZYSDKCheckSecondReviewButtonClicked();
        Assert.Equal("当前处于复查状态", sample.outputText.text);

        // Without Params the file is absent, so the first frame shows the parameter-error text.
        Scene.New();
        sample = Scene.Sample();
        Scene.Frames(1);
        Assert.Equal("在线参数错误", sample.outputText.text);
    }
}
