// The rules and branches the jobs rest on, grouped by rule.
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using TMPro;
using Xunit;

/// <summary>
/// Pins down the edge cases behind the player features: coin tiers at game over, life markers,
/// purchases, store saving, ad outcomes that pay nothing, quick-time misses and repeat taps, and
/// the touch timers. Each test sets the game fields or PlayerPrefs directly before sending the
/// message under test, so only that branch decides the outcome.
/// </summary>
public class RuleTests : SceneTest
{
    /// <summary>
    /// Coins start at 0, so the saved total is the round's pay: 10 each up to 10 goals, 66 each
    /// from 11 to 34 (11 × 66 = 726), 170 each from 35 to 60 (35 × 170 = 5950), then 200 each (61 ×
    /// 200 = 12200).
    /// </summary>
    [Theory]
    [InlineData(10, 100)]
    [InlineData(11, 726)]
    [InlineData(34, 2244)]
    [InlineData(35, 5950)]
    [InlineData(60, 10200)]
    [InlineData(61, 12200)]
    public void GameOver_RoundCoinsFollowTheTiersAtTheirEdges(int goals, int coins)
    {
        Load("SampleScene");
        Game.life = 1;
        Game.gonsInGame = goals;
        Find("Bola").SendMessage("dethBall");
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
    }

    /// <summary>
    /// Losing one life from 3, 2 or 1 shows Vida1, Vida2 or Vida3 alone; from 5 no marker shows.
    /// </summary>
    [Theory]
    [InlineData(3, "Vida1")]
    [InlineData(2, "Vida2")]
    [InlineData(1, "Vida3")]
    [InlineData(5, null)]
    public void LostLife_ShowsTheMarkerOfTheLivesLeft(int lives, string marker)
    {
        Load("SampleScene");
        Game.life = lives;
        Find("Bola").SendMessage("dethBall");
        Assert.Equal(marker == null ? new string[0] : new[] { marker }, new[] { "Vida1", "Vida2", "Vida3" }.Where(n => Find(n) != null));
    }

    [Fact]
    public void Purchase_OfAnotherTagPaysTheExactPriceAndKeepsTheSavedSkin()
    {
        PlayerPrefs.SetInt("Coins", 500);
        PlayerPrefs.SetInt("Skin", 1);
        Load("House");
        OpenStore("openMobilia");
        // Sofa costs 500, so 500 coins drop to exactly 0, and buying it leaves the saved Skin at
        // 1.
        Find("Sofa").SendMessage("buySkin");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Skin")));
    }

    [Fact]
    public void Purchase_RefusedForTooFewCoins()
    {
        PlayerPrefs.SetInt("Coins", 499);
        Load("House");
        OpenStore("openMobilia");
        // One coin short, the purchase is refused: price, label and coins stay as they were.
        Find("Sofa").SendMessage("buySkin");
        Assert.Equal((500, "500", 499), (Product("Sofa").price, Product("Sofa").coinUI.text, PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void SaveStore_UpdatesOnlyTheProductOfThatName()
    {
        Load("House");
        // Only Sofa takes price 1 and 2 ads, both in its component and under its own keys; Skin
        // Craque keeps 60 and 2.
        Get<SaveStore>("Main Camera").submitEstoque(1, 2, "Sofa");
        Assert.Equal((1, 2), (Product("Sofa").price, Product("Sofa").numberAds));
        Assert.Equal((60, 2), (PlayerPrefs.GetInt("Price Skin Craque"), PlayerPrefs.GetInt("Ads Skin Craque")));
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("Price Sofa"), PlayerPrefs.GetInt("Ads Sofa")));
    }

    [Fact]
    public void Ads_SkippedFailedOrOfIdOnePayNothing()
    {
        PlayerPrefs.SetInt("Coins", 5);
        Load("House");
        // Three paths pay nothing: a skipped video, a finish reported as Failed, and a video with
        // argument 1.
        Advertisement.viewerSkips = true;
        Find("Canvas").SendMessage("DisplayVideoAd", 0);
        Get<Ads>("Canvas").OnUnityAdsDidFinish("rewardedVideo", ShowResult.Failed);
        Advertisement.viewerSkips = false;
        Find("Canvas").SendMessage("DisplayVideoAd", 1);
        Assert.Equal(("5", 5), (Get<TextMeshProUGUI>("CoinsHud").text, PlayerPrefs.GetInt("Coins")));
    }

    [Theory]
    [InlineData(0, "ErrouRed")]
    [InlineData(1, "ErrouBlue")]
    [InlineData(2, "ErrouRedCabeceada")]
    public void QuickTime_UntappedSetsTheMissFlagOfItsStep(int step, string flag)
    {
        Load("SampleScene");
        Engine.Run(1.6f);
        // The step in chutaso picks the miss flag; failing also resets it to 0 and destroys the
        // button.
        Game.chutaso = step;
        Find("QuickTimeButton(Clone)").SendMessage("failedAnimation");
        Assert.True(Flag("Bola", flag));
        Assert.Equal(0, Game.chutaso);
        Assert.Null(Find("QuickTimeButton(Clone)"));
    }

    [Fact]
    public void QuickTime_TappedButtonIgnoresItsEndAndTutorialShowsOnce()
    {
        Load("SampleScene");
        Engine.Run(1.6f);
        Quicktime button = Get<Quicktime>("QuickTimeButton(Clone)");
        // After a tap, the button's own failedAnimation must change nothing: chutaso stays 1 and
        // no miss flag is set.
        button.chamaAnimation();
        button.failedAnimation();
        Assert.Equal(1, Game.chutaso);
        Assert.False(Flag("Bola", "ErrouRed"));
        Find("Bola").SendMessage("spawnQuickTimeButton");
        Find("QuickTimeButton(Clone)").SendMessage("chamaAnimation");
        // Once the tutorial is hidden, repeating the header step must not show it again.
        Game.tuto.SetActive(false);
        Game.chutaso = 1;
        Find("Bola").SendMessage("spawnQuickTimeButton");
        Find("QuickTimeButton(Clone)").SendMessage("chamaAnimation");
        Assert.Null(Find("Tutorial"));
    }

    [Fact]
    public void Touch_CameraKicksAfterPoint8AndShotIsMissedAfter1Point6()
    {
        Load("SampleScene");
        Find("Bola").SendMessage("desativa");
        // After desativa, the camera's Chuta flag turns on between 0.7 and 0.9 seconds.
        Engine.Run(0.7f);
        Assert.False(Flag("Main Camera", "Chuta"));
        Engine.Run(0.2f);
        Assert.True(Flag("Main Camera", "Chuta"));
        Engine.Run(0.6f);
        Assert.False(Flag("Bola", "ErrouRedCabeceada"));
        // Between 1.5 and 1.7 seconds the shot counts as missed: Chuta clears, Touch is disabled
        // and the Animator enabled.
        Engine.Run(0.2f);
        Assert.True(Flag("Bola", "ErrouRedCabeceada"));
        Assert.False(Flag("Main Camera", "Chuta"));
        Assert.Equal((false, true), (Get<Touch>("Bola").enabled, Get<Animator>("Bola").enabled));
    }
}
