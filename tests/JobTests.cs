// One short test for each thing the game offers a player, in the order a session meets them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using TMPro;
using Xunit;

/// <summary>
/// Drives the House and SampleScene scenes through what a player meets, from the store and ads
/// through a full match. Each test prepares PlayerPrefs or game fields, loads a scene with Load
/// (two frames), and pokes objects by name with SendMessage or direct calls. It reads results back
/// from PlayerPrefs, HUD text, Animator flags and particle systems. Timed behaviour is advanced
/// with Engine.Run and Engine.Frame, so the seconds passed in are what the assertions rely on.
/// Values written before Load are the only saved state a test starts from.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void Launch_ShowsSavedCoinsPricesAndScore()
    {
        // A zero price and zero ad count are stored so the launch must show both store labels as
        // "0" instead of the scene's defaults.
        PlayerPrefs.SetInt("Coins", 70);
        PlayerPrefs.SetInt("gols", 5);
        PlayerPrefs.SetInt("Price Skin Craque", 0);
        PlayerPrefs.SetInt("Ads Skin Craque", 0);
        Load("House");
        Assert.Equal("70", Get<TextMeshProUGUI>("CoinsHud").text);
        Assert.Equal(("0", "0"), (Product("Skin Craque").coinUI.text, Product("Skin Craque").adsUI.text));
        // The high score comes from the "gols" key written above, 5.
        Assert.Equal(5, Get<SaveGame>("Main Camera").GetHighPlayerScore());
    }

    [Fact]
    public void StoreScreens_ShowOnePanelAndHideTheOthers()
    {
        string[] panels = { "PanelSkin", "PanelHair", "PanelFurniture", "PanelBall" };
        Load("House");
        Find("Canvas").SendMessage("openCanvasStore");
        // GameObject.Find skips inactive objects, so the Where keeps only the visible panels;
        // opening the store must show PanelSkin alone.
        Assert.Equal(new[] { "PanelSkin" }, panels.Where(p => Find(p) != null));
        // Each message must leave exactly its own panel visible, ending back on the skin panel.
        foreach ((string open, string panel) in new[] { ("openHair", "PanelHair"), ("openMobilia", "PanelFurniture"), ("openBall", "PanelBall"), ("openSkin", "PanelSkin") })
        {
            Find("Canvas").SendMessage(open);
            Assert.Equal(new[] { panel }, panels.Where(p => Find(p) != null));
        }
        Find("Canvas").SendMessage("closedCanvasStore");
        // Closing must leave CanvasStore out of Find's reach.
        Assert.Null(Find("CanvasStore"));
    }

    /// <summary>
    /// Records the placement ID of every ad start, in order, so the test can check which placements
    /// were shown.
    /// </summary>
    class Viewer : IUnityAdsListener
    {
        public readonly List<string> started = new List<string>();
        public void OnUnityAdsReady(string placementId) { }
        public void OnUnityAdsDidError(string message) { }
        public void OnUnityAdsDidStart(string placementId) => started.Add(placementId);
        public void OnUnityAdsDidFinish(string placementId, ShowResult showResult) { }
    }

    [Fact]
    public void RewardedVideo_FinishedPaysCoinsAndInterstitialWithoutPlacementPaysNothing()
    {
        PlayerPrefs.SetInt("Coins", 5);
        Load("House");
        Viewer viewer = new Viewer();
        Advertisement.AddListener(viewer);
        // A finished rewarded video with argument 0 adds 100 coins: 5 becomes 105 in both the HUD
        // and PlayerPrefs.
        Find("Canvas").SendMessage("DisplayVideoAd", 0);
        Assert.Equal(("105", 105), (Get<TextMeshProUGUI>("CoinsHud").text, PlayerPrefs.GetInt("Coins")));
        // The interstitial must leave coins untouched.
        Find("Canvas").SendMessage("DisplayInterstitialADS");
        Advertisement.RemoveListener(viewer);
        Assert.Equal(("105", 105), (Get<TextMeshProUGUI>("CoinsHud").text, PlayerPrefs.GetInt("Coins")));
        // The listener saw the rewarded placement first, then null for the interstitial, which has
        // no placement ID.
        Assert.Equal(new[] { "rewardedVideo", null }, viewer.started);
    }

    [Fact]
    public void UnlockItem_UsesAdsThenPaysAndIsRestoredAtLaunch()
    {
        PlayerPrefs.SetInt("Coins", 100);
        Load("House");
        OpenStore("openSkin");
        // Skin Craque starts at price 60 with 2 ads left; the first buy lowers the ads from 2 to 1
        // and spends no coins.
        Product("Skin Craque").gameObject.SendMessage("buySkin");
        Assert.Equal((1, 60, 100), (PlayerPrefs.GetInt("Ads Skin Craque"), PlayerPrefs.GetInt("Price Skin Craque"), PlayerPrefs.GetInt("Coins")));
        // The second buy uses the last ad and charges the 60: 100 - 60 leaves 40, the price drops
        // to 0 and Skin becomes 1.
        Product("Skin Craque").gameObject.SendMessage("buySkin");
        Assert.Equal((0, 0, 40, 1), (PlayerPrefs.GetInt("Ads Skin Craque"), PlayerPrefs.GetInt("Price Skin Craque"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Skin")));
        // Reloading must read the zeroed price and ads back from PlayerPrefs.
        Load("House");
        Assert.Equal(("0", "0"), (Product("Skin Craque").coinUI.text, Product("Skin Craque").adsUI.text));
    }

    [Fact]
    public void Skybox_DropdownPicksUnrotatedAndToggleRotates()
    {
        Load("House");
        Material night = Get<SkyboxChanger>("SkyboxDropdown").Skyboxes[1];
        // A leftover rotation of 7 must be cleared when the dropdown selects this material.
        night.SetFloat("_Rotation", 7);
        Get<Dropdown>("SkyboxDropdown").value = 1;
        Find("SkyboxDropdown").SendMessage("ChangeSkybox");
        Assert.Same(night, RenderSettings.skybox);
        Assert.Equal(0, night.GetFloat("_Rotation"));
        // With rotation on, one second of play sets the angle to Time.time.
        Find("SkyboxRotator").SendMessage("ToggleSkyboxRotation");
        Engine.Run(1);
        Assert.Equal(Time.time, night.GetFloat("_Rotation"));
        // Toggling off freezes the angle, so after one more second it trails Time.time by 1.
        Find("SkyboxRotator").SendMessage("ToggleSkyboxRotation");
        Engine.Run(1);
        Assert.Equal(Time.time - 1, night.GetFloat("_Rotation"), 3);
    }

    [Fact]
    public void ShaderTime_FollowsUnscaledTimeWhilePaused()
    {
        Load("House");
        // Scaled time is stopped, yet the global shader value must still advance as unscaled time
        // divided by 20.
        Time.timeScale = 0;
        Engine.Run(2);
        Assert.Equal(Time.unscaledTime / 20, Shader.GetGlobalFloat("globalUnscaledTime"));
    }

    [Fact]
    public void Menu_LoadsScenesAndResetsTimeScaleFromMatch()
    {
        Load("House");
        Find("Canvas").SendMessage("playGame");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 0;
        // Restarting reloads build index 1 and puts the time scale back to 1.
        Find("Main Camera").SendMessage("reiniciar");
        Assert.Equal((1, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
        Time.timeScale = 0;
        // Leaving a match also restores time scale 1 while loading index 0.
        Find("Main Camera").SendMessage("goHomeinGame");
        Assert.Equal((0, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
        Load("SampleScene");
        Time.timeScale = 0.5f;
        // goHome loads index 0 but leaves the time scale at 0.5.
        Find("Main Camera").SendMessage("goHome");
        Assert.Equal((0, 0.5f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
    }

    [Fact]
    public void MatchStart_HidesPanelsSpawnsBallAndDressesSkin()
    {
        // Skin 1 must dress both characters in Craque textures.
        PlayerPrefs.SetInt("Skin", 1);
        Load("SampleScene");
        // None of these panels may be visible once the match starts.
        Assert.All(new[] { "Vida1", "Vida2", "Vida3", "Tutorial", "GameOver" }, n => Assert.Null(Find(n)));
        Assert.Equal(Find("LocalSpawn").transform.position, Find("Bola").transform.position);
        Assert.Equal("Char Craque", Get<Renderer>("Char").material.mainTexture.name);
        Assert.Equal("Char2 Craque", Get<Renderer>("Char2").material.mainTexture.name);
    }

    [Fact]
    public void QuickTime_ButtonAtMarkerThenPassThenHeader()
    {
        Load("SampleScene");
        // The first button appears between 1.4 and 1.6 seconds after load.
        Engine.Run(1.4f);
        Assert.Null(Find("QuickTimeButton(Clone)"));
        Engine.Run(0.2f);
        GameObject button = Find("QuickTimeButton(Clone)");
        Assert.Same(Find("Buttons").transform, button.transform.parent);
        // It sits on one of the four ButtonPlace markers.
        Assert.Contains(button.transform.position, Enumerable.Range(0, 4).Select(i => Find("ButtonPlace" + i).transform.position));
        button.SendMessage("chamaAnimation");
        Assert.True(Flag("Bigodon", "passe"));
        // A second button: its tap sets the jump, header and pass flags and shows the tutorial.
        Find("Bola").SendMessage("spawnQuickTimeButton");
        Find("QuickTimeButton(Clone)").SendMessage("chamaAnimation");
        Assert.True(Flag("Player1", "isJump") && Flag("Bigodon", "CabeceadaPart1") && Flag("Bigodon (1)", "Passe"));
        Assert.NotNull(Find("Tutorial"));
    }

    [Fact]
    public void Passes_RedFromBigodonBlueFromOther()
    {
        Load("SampleScene");
        Find("Bigodon").SendMessage("passe");
        Assert.True(Flag("Bola", "Red"));
        Find("Bigodon (1)").SendMessage("passe");
        Assert.Equal((false, true), (Flag("Bola", "Red"), Flag("Bola", "Blue")));
    }

    [Fact]
    public void SwipeShot_ThrowsWithDirectionAndSpeed()
    {
        Load("SampleScene");
        Find("Bola").SendMessage("desativa");
        Engine.PutTouch(TouchPhase.Began, new Vector2(100, 100));
        Engine.Frame();
        Engine.PutTouch(TouchPhase.Ended, new Vector2(110, 120));
        // The swipe moves (10, 20) in 0.25 seconds; the force's x and y are half that movement, 5
        // and 10, and z is 200 to two places.
        Engine.Frame(0.25f);
        Vector3 force = Get<Rigidbody>("Bola").force;
        Assert.Equal((5f, 10f), (force.x, force.y));
        Assert.Equal(200, force.z, 2);
    }

    [Fact]
    public void Goal_CountsCelebratesAndNextBallComesAfter()
    {
        Load("SampleScene");
        // Hitting Goleira counts a goal, starts both vuvuzelas and the star particles, and removes
        // the ball.
        Find("Bola").SendMessage("OnCollisionEnter", new Collision(Find("Goleira")));
        Assert.Equal("1", Get<TextMeshProUGUI>("Score (TMP)").text);
        Assert.True(Flag("VuvuzelaRight", "Gol") && Flag("VuvuzelaLeft", "Gol") && Get<ParticleSystem>("Particles_Star").isPlaying);
        Assert.Null(Find("Bola"));
        // The next ball exists only after this celebration end, which also clears the vuvuzela
        // flag.
        Find("Bigodon (1)").SendMessage("stopComemorationPlayer2");
        Assert.NotNull(Find("Bola"));
        Assert.False(Flag("VuvuzelaRight", "Gol"));
    }

    [Fact]
    public void BlockAndDeadBall_CostALifeAndBringANewBall()
    {
        Load("SampleScene");
        GameObject first = Find("Bola");
        // A block by Defensor takes one life (life ends at 2), shows Vida1 and the poof, and
        // replaces the ball.
        first.SendMessage("OnCollisionEnter", new Collision(Find("Defensor")));
        Assert.Equal(2, Game.life);
        Assert.NotNull(Find("Vida1"));
        Assert.True(Get<ParticleSystem>("Particles_Poof").isPlaying);
        GameObject second = Find("Bola");
        Assert.NotSame(first, second);
        // One frame passes before the second ball is killed; a dead ball also costs a life, 2 to
        // 1, and brings yet another ball.
        Engine.Frame();
        second.SendMessage("dethBall");
        Assert.Equal(1, Game.life);
        Assert.NotSame(second, Find("Bola"));
    }

    [Fact]
    public void GameOver_SavesScoreAndCoinsShowsPanelAndStopsTime()
    {
        PlayerPrefs.SetInt("Coins", 5);
        PlayerPrefs.SetInt("gols", 3);
        Load("SampleScene");
        // With one life left, dethBall ends the round: 8 goals pay 10 coins each, so 5 becomes 85,
        // and 3 saved goals plus 8 gives 11.
        Game.life = 1;
        Game.gonsInGame = 8;
        Find("Bola").SendMessage("dethBall");
        Assert.Equal((85, 11), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("gols")));
        Assert.NotNull(Find("GameOver"));
        // Game over freezes time at scale 0.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PowerUps_AppearInsideTheSpawnBounds()
    {
        Load("SampleScene");
        // Forty seconds of play must produce both power-up kinds, each one within x -4..4 and y
        // 0.5..3.
        Engine.Run(40);
        GameObject[] powerUps = Engine.SceneObjects.Where(o => o.name.StartsWith("PowerUp")).ToArray();
        Assert.Contains(powerUps, p => p.name == "PowerUpTime(Clone)");
        Assert.Contains(powerUps, p => p.name == "PowerUpDouble(Clone)");
        Assert.All(powerUps, p => Assert.True(p.transform.position.x is >= -4 and <= 4 && p.transform.position.y is >= 0.5f and <= 3));
    }

    [Fact]
    public void Effects_EachIdPlaysItsEffect()
    {
        Load("SampleScene");
        GameObject crowd = Find("Torcida");
        // Effect 0 toggles: the first call sets both vuvuzela Gol flags, the second clears them.
        crowd.SendMessage("getEffect", 0);
        Assert.True(Flag("VuvuzelaRight", "Gol") && Flag("VuvuzelaLeft", "Gol"));
        crowd.SendMessage("getEffect", 0);
        Assert.False(Flag("VuvuzelaRight", "Gol") || Flag("VuvuzelaLeft", "Gol"));
        // Effect 1 plays all six confetti systems and not the poof.
        crowd.SendMessage("getEffect", 1);
        Assert.All(new[] { "ConfeteVerde", "ConfeteVermelho", "ConfeteAzul", "ConfeteVerde (1)", "ConfeteVermelho (1)", "ConfeteAzul (1)" },
            n => Assert.True(Get<ParticleSystem>(n).isPlaying));
        Assert.False(Get<ParticleSystem>("Particles_Poof").isPlaying);
        // Effects 2 and 3 between them play the poof and the star particles.
        crowd.SendMessage("getEffect", 2);
        crowd.SendMessage("getEffect", 3);
        Assert.True(Get<ParticleSystem>("Particles_Poof").isPlaying && Get<ParticleSystem>("Particles_Star").isPlaying);
    }
}
