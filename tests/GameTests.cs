/*
 * Tests the game by booting its scenes afresh, driving them through named click handlers, key
 * holds and engine waits, and then checking saved PlayerPrefs, scene names, UI state, object
 * positions and the engine's log lines. Most tests reach the track through Track, which goes from
 * the menu through the shop. The helpers all read the static engine state that the constructor
 * resets, so none of them holds anything between tests. Several tests set static game fields or
 * the random source directly to force a case that driving alone would leave to chance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test a job of shared/JOBS.md, through the scenes as the start builds them, then the
/// rules that the jobs rest on.
/// </summary>
public class GameTests
{
    // Each test starts the program afresh at the main menu, with no saved state.
    public GameTests() => Scenes.Boot();

    /// <summary>
    /// Maps the current level index to its scene name, so tests can compare against "MainMenu",
    /// "Shop" or "EnvironmentCreation".
    /// </summary>
    static string Scene => Engine.Scenes[Engine.Level];
    /// <summary>
    /// Looks up the object carrying Move on every call rather than caching it, so after a restart
    /// it returns the car of the reloaded track.
    /// </summary>
    static Transform Car => Program.Find<Move>().transform;

    /// <summary>
    /// Fails unless Program.Click reports that it ran the handler, and uses the handler name as the
    /// message so a failed click names itself.
    /// </summary>
    static void Click(string handler) => Assert.True(Program.Click(handler), handler);

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test with an
    /// exception instead of a null.
    /// </summary>
    static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    static string Label(string name) => Named(name).GetComponent<Text>().text;

    /// <summary>
    /// Only valid on the track, where a Cloning holds the traffic pool; index i is a fixed slot in
    /// that pool.
    /// </summary>
    static GameObject Traffic(int i) => Program.Find<Cloning>().Traffic[i];

    /// <summary>
    /// Sets the position before activating, so the object first shows up at its new spot.
    /// </summary>
    static void Put(GameObject o, float x, float y, float z)
    {
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(true);
    }

    /// <summary>
    /// Play opens the shop and Next loads the track with the car saved under CARNO. The short wait
    /// gives the loading bar its frames to finish the scene change.
    /// </summary>
    static void Track()
    {
        Click("PlayBtn_Fnc");
        Click("NextFnc");
        Engine.Wait(0.1f);
        Assert.Equal("EnvironmentCreation", Scene);
    }

    /// <summary>A plain mover put just ahead of the player's car.</summary>
    static void Crash()
    {
        // Pool car 8 goes in the player's lane 6 units ahead, at the road height the tests use for
        // traffic. After 0.3 seconds the crash must have disabled the car's Move.
        Put(Traffic(8), Car.position.x, -0.16f, Car.position.z + 6);
        Engine.Wait(0.3f);
        Assert.False(Car.GetComponent<Move>().enabled);
    }

    [Fact]
    public void OpenSeedsTheSavedStateOnceAndTheLiveRoadStaysAhead()
    {
        // A fresh boot leaves Car1, CARNO and PlayCount at 1, and the high score label at 0.
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("Car1"), PlayerPrefs.GetInt("CARNO"), PlayerPrefs.GetInt("PlayCount")));
        Assert.Equal("HS : 0", Label("HS_Text"));
        Assert.True(Named("Music").GetComponent<AudioSource>().isPlaying);
        // After 20 seconds the menu's backdrop mover sits at z 100, with the backdrop segments 56
        // apart from 112 to 280.
        Engine.Wait(20);
        Assert.Equal(100, Program.Find<MoverScript>().transform.position.z, 0);
        Assert.Equal(new float[] { 112, 168, 224, 280 }, Program.Find<LiveSplashScript>().platforms.Select(p => p.transform.position.z));
        // The 70 coins survive a trip to the shop and back, so the starting values are not written
        // again when the menu reloads.
        PlayerPrefs.SetInt("Coins", 70);
        Click("PlayBtn_Fnc");
        Click("BackBtnFnc");
        Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void SoundKnobSlidesAndTheMusicFollows()
    {
        AudioSource music = Named("Music").GetComponent<AudioSource>();
        Click("SoundBtn_Fnc");
        // The first click slides the knob to x 80, saves Sound as 0 and stops the music. The
        // second click restores x 0, saves 1 and plays again.
        Assert.Equal((80f, 0, false), (Named("ON_OFF_Btn").transform.localPosition.x, PlayerPrefs.GetInt("Sound"), music.isPlaying));
        Click("SoundBtn_Fnc");
        Assert.Equal((0f, 1, true), (Named("ON_OFF_Btn").transform.localPosition.x, PlayerPrefs.GetInt("Sound"), music.isPlaying));
        Click("SoundBtn_Fnc");
        // With sound turned off, the shop and the reloaded menu both read the saved 0: the music
        // stays silent and the knob comes back at x 80.
        Click("PlayBtn_Fnc");
        Assert.False(Named("Music").GetComponent<AudioSource>().isPlaying);
        Click("BackBtnFnc");
        Assert.Equal((80f, 0, false), (Named("ON_OFF_Btn").transform.localPosition.x, PlayerPrefs.GetInt("Sound"), Named("Music").GetComponent<AudioSource>().isPlaying));
        Click("SoundBtn_Fnc");
        Assert.Equal((0f, 1), (Named("ON_OFF_Btn").transform.localPosition.x, PlayerPrefs.GetInt("Sound")));
    }

    [Fact]
    public void VibrateOffSwapsTheIconsAndSilencesTheCrash()
    {
        // Turning vibrate off is saved and survives a round trip through the shop. After that, a
        // crash on the track logs no vibration.
        Click("VibrateBtn_Fnc");
        Click("PlayBtn_Fnc");
        Click("BackBtnFnc");
        Assert.Equal((0, false, true), (PlayerPrefs.GetInt("Vibrate"), Named("Vibrate_On").activeSelf, Named("Vibrate_Off").activeSelf));
        Track();
        Crash();
        Assert.DoesNotContain("Handheld: vibrate", Engine.Log);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelNoGoesBackWithAdsYesQuits()
    {
        // Holding Escape for a tenth of a second on the menu is enough to swap the main panel for
        // the quit panel.
        Program.Hold(KeyCode.Escape, 0.1f);
        Assert.Equal((true, false), (Named("QuitPanel").activeSelf, Named("MainPanel").activeSelf));
        Click("NoBtn_Fnc");
        Assert.Equal((false, true), (Named("QuitPanel").activeSelf, Named("MainPanel").activeSelf));
        // Pressing No also shows the GoogleMobileAds interstitial.
        Assert.Contains("GoogleMobileAds: interstitial shown", Engine.Log);
        Click("YesBtn_Fnc");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void LinksOpenTheirStorePages()
    {
        foreach (string handler in new[] { "MoreBtn_Fnc", "RateBtn_Fnc", "ConvoyBtn_Fnc", "WingsBtn_Fnc", "DriveBtn_Fnc" })
        {
            Click(handler);
        }
        // Distinct makes the count of 5 prove five different store URLs, not one URL logged five
        // times.
        Assert.Equal(5, Engine.Log.Where(l => l.StartsWith("OpenURL https://play.google.com/store/")).Distinct().Count());
    }

    [Fact]
    public void ScoreAndAchievementsOpenTheLeaderboardViews()
    {
        Click("ScoreBtn_Fnc");
        Click("AchBtn_Fnc");
        // Assert.Equal compares the sequences in order, so the leaderboard line must be logged
        // before the achievements line.
        Assert.Equal(new[] { "Social: leaderboard shown", "Social: achievements shown" }, Engine.Log.Where(l => l.StartsWith("Social")));
    }

    [Fact]
    public void PlayOpensTheShopAndBackReturnsToTheMenu()
    {
        Click("PlayBtn_Fnc");
        Assert.Equal("Shop", Scene);
        Click("BackBtnFnc");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ArrowsBrowseTheFiveCars()
    {
        Click("PlayBtn_Fnc");
        ShopCameraScript shop = Program.Find<ShopCameraScript>();
        // The first car is shown with the camera at x 0, only the right arrow usable, a blank lock
        // text and Next offered instead of Buy.
        Assert.Equal((0f, false, true, "1/5", " "), (shop.transform.position.x, shop.LeftBtn.interactable, shop.RightBtn.interactable, shop.Cur_Total.text, shop.LockText.text));
        Assert.Equal((false, false, true, "Coins : 0"), (shop.LockedImage.activeSelf, shop.BuyBtn.activeSelf, shop.NextBtn.activeSelf, shop.Coins_Text.text));
        // Five clicks from the first car end on the fifth: "5/5", camera at x 120, price 2000,
        // right arrow disabled and Buy replacing Next.
        for (int i = 0; i < 5; i++)
        {
            Click("RightBtnFnc");
        }
        Assert.Equal((120f, true, false, "5/5", "2000"), (shop.transform.position.x, shop.LeftBtn.interactable, shop.RightBtn.interactable, shop.Cur_Total.text, shop.LockText.text));
        Assert.Equal((true, true, false), (shop.LockedImage.activeSelf, shop.BuyBtn.activeSelf, shop.NextBtn.activeSelf));
    }

    [Fact]
    public void BuyTakesThePriceOrWithTooFewCoinsOpensTheInfoPanel()
    {
        // With 600 coins, car 2 costs 500 and leaves 100, is saved as owned, and Next comes back.
        // Car 3 then costs more than the 100 left, so Buy opens the info panel and takes nothing.
        PlayerPrefs.SetInt("Coins", 600);
        Click("PlayBtn_Fnc");
        Click("RightBtnFnc");
        Click("BuyFnc");
        ShopCameraScript shop = Program.Find<ShopCameraScript>();
        Assert.Equal((100, 1, " ", "Coins : 100", true), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Car2"), shop.LockText.text, shop.Coins_Text.text, shop.NextBtn.activeSelf));
        Click("RightBtnFnc");
        Click("BuyFnc");
        Assert.Equal((true, 100, 0), (shop.Info_Panel.activeSelf, PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Car3")));
        Click("CrossBtnFnc");
        Assert.False(shop.Info_Panel.activeSelf);
        Assert.Contains("GoogleMobileAds: interstitial shown", Engine.Log);
    }

    [Fact]
    public void NextSavesTheCarAndLoadsTheTrackWhileTheBarFills()
    {
        // Car 2 is marked owned first, so that Next accepts it and saves CARNO as 2.
        PlayerPrefs.SetInt("Car2", 1);
        Click("PlayBtn_Fnc");
        Click("RightBtnFnc");
        Click("NextFnc");
        Assert.Equal(2, PlayerPrefs.GetInt("CARNO"));
        Assert.Contains("Heyzap: interstitial shown (default)", Engine.Log);
        Image bar = Program.Find<ShopCameraScript>().LoadingTransform;
        List<float> fills = new List<float>();
        // Records one fill value per frame until the scene changes: 0, 0.25 and 0.5, so the track
        // loads on the fourth frame.
        while (Scene == "Shop")
        {
            fills.Add(bar.fillAmount);
            Engine.Frame();
        }
        Assert.Equal(new[] { 0f, 0.25f, 0.5f }, fills);
        Assert.Equal("EnvironmentCreation", Scene);
    }

    [Fact]
    public void TheSavedCarDrivesForwardAndSteersWithinTheRoad()
    {
        PlayerPrefs.SetInt("Car3", 1);
        Click("PlayBtn_Fnc");
        Click("RightBtnFnc");
        Click("RightBtnFnc");
        Click("NextFnc");
        Engine.Wait(0.1f);
        // Of the bodies listed on Move, only Car3, the one saved in CARNO, is active.
        Assert.Equal(new[] { "Car3" }, Car.GetComponent<Move>().Cars.Where(c => c.activeSelf).Select(c => c.name));
        float z = Car.position.z;
        Engine.Wait(1);
        // Over one second the car moves forward by Move.Speed, checked to one decimal place.
        Assert.Equal(z + Move.Speed, Car.position.z, 1);
        Program.Hold(KeyCode.LeftArrow, 0.5f);
        // Steering moves the car at 10 units a second: half a second of Left takes x from 0 to -5.
        // One more second would reach -15, but the car is clamped at -9.8. Two seconds of Right
        // would give 10.2 and are clamped at 8.53.
        Assert.Equal(-5, Car.position.x, 1);
        Program.Hold(KeyCode.LeftArrow, 1);
        Assert.Equal(-9.8f, Car.position.x);
        Program.Hold(KeyCode.RightArrow, 2);
        Assert.Equal(8.53f, Car.position.x);
    }

    [Fact]
    public void TheRoadMovesTheSegmentThatTheCarIsFortyPastToTheFarEnd()
    {
        Track();
        Engine.Wait(3);
        // After 3 seconds on the track the road segments are again at 112, 168, 224 and 280.
        Assert.Equal(new float[] { 112, 168, 224, 280 }, Program.Find<Cloning>().platforms.Select(p => p.transform.position.z));
    }

    [Fact]
    public void CoinsLineUpOnTheFarSegmentAndCountWhenDrivenThrough()
    {
        Track();
        Engine.Wait(5.05f);
        Cloning road = Program.Find<Cloning>();
        float far = road.platforms[3].transform.FindChild("CoinSpwanPoint").position.z;
        // At 5.05 seconds the five active coins stand 3 apart, starting at the spawn point of the
        // farthest segment.
        Assert.Equal(new[] { far, far + 3, far + 6, far + 9, far + 12 }, road.Coins.Where(c => c.activeSelf).Select(c => c.transform.position.z));
        // A coin put 3 ahead of the car and 1 up is picked up within 0.1 seconds: the static coin
        // count becomes 1 and the coin is deactivated.
        road.Coins[0].transform.position = Car.position + new Vector3(0, 1, 3);
        Engine.Wait(0.1f);
        Assert.Equal((1, false), (CarCollisionScript.coins, road.Coins[0].activeSelf));
    }

    [Fact]
    public void APowerUpAppearsEveryThirteenSecondsAndItsMagnetPullsCoins()
    {
        Track();
        // The countdown's freeze holds the car and the traffic; the spawn timers run on.
        GameControllerScript.Check_Count_Down = true;
        // After 13 seconds exactly one power-up is active, placed at the z of the farthest
        // segment.
        Engine.Wait(13);
        Cloning road = Program.Find<Cloning>();
        GameObject power = road.PowerUp.Single(p => p.activeSelf);
        Assert.Equal(road.platforms[3].transform.position.z, power.transform.position.z);
        GameControllerScript.Check_Count_Down = false;
        GameObject coin = road.Coins[0];
        // A coin 5 to the side and 30 ahead keeps its x without the magnet. Once the power-up is
        // driven through, MagnetCheck is set and that same coin is counted within a second.
        coin.transform.position = Car.position + new Vector3(5, 1, 30);
        Engine.Wait(0.1f);
        Assert.Equal(5, coin.transform.position.x);
        power.transform.position = Car.position + new Vector3(0, 1, 3);
        Engine.Wait(1);
        Assert.True(CarCollisionScript.MagnetCheck);
        Assert.Equal(1, CarCollisionScript.coins);
    }

    [Fact]
    public void TrafficSpawnsOnEachRecycleAndPassedCarsGoBackToThePool()
    {
        Track();
        // Without its collider the car cannot crash, so the traffic can run for the full 30
        // seconds.
        Car.GetComponent<Collider>().enabled = false;
        Engine.Wait(1.1f);
        Cloning road = Program.Find<Cloning>();
        // The first recycle brings between 2 and 5 active cars, all at z 224 to 228.
        Assert.InRange(road.Traffic.Count(t => t.activeSelf), 2, 5);
        Assert.All(road.Traffic.Where(t => t.activeSelf), t => Assert.InRange(t.transform.position.z, 224, 228));
        Engine.Wait(30);
        // After 30 seconds some active car is still ahead, and none is more than 60 behind, so
        // passed cars have been taken back.
        Assert.Contains(road.Traffic, t => t.activeSelf && t.transform.position.z > Car.position.z);
        Assert.All(road.Traffic.Where(t => t.activeSelf), t => Assert.True(t.transform.position.z > Car.position.z - 60));
    }

    [Fact]
    public void ACrashStopsTheCarSavesTheRunAndEndsTheGame()
    {
        // The 5 saved coins plus the 2 collected give the 7 saved at the crash. About one second
        // of driving scores between 40 and 60, which beats the stored 0.
        PlayerPrefs.SetInt("Coins", 5);
        Track();
        Engine.Wait(1);
        CarCollisionScript.coins = 2;
        Crash();
        int score = (int)CarCollisionScript.Score;
        Assert.InRange(score, 40, 60);
        Assert.Equal((score, 7), (PlayerPrefs.GetInt("HighScores"), PlayerPrefs.GetInt("Coins")));
        Assert.Contains("Handheld: vibrate", Engine.Log);
        // A second hit adds no more coins and leaves the time scale at 0.
        Put(Traffic(9), Car.position.x, -0.16f, Car.position.z);
        Engine.Wait(1);
        Assert.Equal((7, 0f), (PlayerPrefs.GetInt("Coins"), Time.timeScale));
        // One Heyzap interstitial comes from Next in the shop and the other from the game over.
        Assert.Equal(2, Engine.Log.Count(l => l == "Heyzap: interstitial shown (default)"));
        Assert.Equal((true, false), (Named("GameOverPanel").activeSelf, Named("InGamePanel").activeSelf));
        // The game over labels show the score, the run's 2 coins and the distance with two
        // decimals plus "Km".
        Assert.Equal((score.ToString(), "2", CarCollisionScript.dist.ToString("F2") + "Km"), (Label("GOSText"), Label("GOCText"), Label("GODText")));
        Click("MainMenuBtnFnc");
        Assert.Equal("HS : " + score, Label("HS_Text"));
    }

    [Fact]
    public void ACrashBelowTheHighScoreKeepsIt()
    {
        // A stored high score above anything one short run can reach must come through the crash
        // unchanged.
        PlayerPrefs.SetInt("HighScores", 1000);
        Track();
        Crash();
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScores"));
    }

    [Fact]
    public void PauseStopsAndResumeCountsDownWhileTheRoadHoldsStill()
    {
        Track();
        Engine.Wait(1.2f);
        Click("PauseBtnFnc");
        AudioSource music = Named("Music").GetComponent<AudioSource>();
        // Pausing sets the time scale to 0, swaps the in-game panel for the pause panel, stops the
        // music and shows a Heyzap interstitial.
        Assert.Equal((0f, true, false, false), (Time.timeScale, Named("PausePanel").activeSelf, Named("InGamePanel").activeSelf, music.isPlaying));
        Assert.Contains("Heyzap: interstitial shown (default)", Engine.Log);
        GameObject traffic = Program.Find<Cloning>().Traffic.First(t => t.activeSelf);
        (float z, float trafficZ) = (Car.position.z, traffic.transform.position.z);
        Engine.Wait(1);
        Click("ResumeBtnFnc");
        Text countdown = Named("CountdownText").GetComponent<Text>();
        // Resume counts down 3, 2, 1 at half-second steps. Until the countdown ends, the car and
        // the traffic stay where they were when paused.
        Assert.Equal("3", countdown.text);
        Engine.Wait(0.5f);
        Assert.Equal("2", countdown.text);
        Engine.Wait(0.5f);
        Assert.Equal(("1", z, trafficZ), (countdown.text, Car.position.z, traffic.transform.position.z));
        Engine.Wait(1);
        // A second after "1" the countdown is hidden and the music and in-game panel are back. The
        // car then moves forward again.
        Assert.Equal((false, true, true), (countdown.enabled, music.isPlaying, Named("InGamePanel").activeSelf));
        Engine.Wait(0.1f);
        Assert.True(Car.position.z > z);
    }

    [Fact]
    public void RestartReloadsTheTrackAndMainMenuGoesBackBothWithAds()
    {
        Track();
        Engine.Wait(1);
        Click("PauseBtnFnc");
        Click("RestartBtnFnc");
        // Restart reloads the track with the time scale reset to 1 and the car back near z 0.
        Assert.Equal(("EnvironmentCreation", 1f), (Scene, Time.timeScale));
        Assert.True(Car.position.z < 1);
        Click("MainMenuBtnFnc");
        Assert.Equal("MainMenu", Scene);
        // Restart and Main Menu each show one GoogleMobileAds interstitial, which makes 2.
        Assert.Equal(2, Engine.Log.Count(l => l == "GoogleMobileAds: interstitial shown"));
    }

    [Fact]
    public void EverySceneShowsTheBannerAndStartsHeyzapAndPlayShowsAndReloadsTheInterstitial()
    {
        Track();
        foreach (string line in new[] { "GoogleMobileAds: banner shown", "GoogleMobileAds: interstitial loaded", "Heyzap: started" })
        {
            // The menu, the shop and the track each log the banner, the interstitial load and the
            // Heyzap start once, so each line appears 3 times.
            Assert.Equal(3, Engine.Log.Count(l => l == line));
        }
        Click("MainMenuBtnFnc");
        int shown = Engine.Log.IndexOf("GoogleMobileAds: interstitial shown");
        // The log line right after an interstitial is shown is a fresh load.
        Assert.Equal("GoogleMobileAds: interstitial loaded", Engine.Log[shown + 1]);
    }

    [Fact]
    public void EverySceneLogsItsScreen()
    {
        Track();
        // The screens are logged in scene order, under names that differ from the scene names.
        Assert.Equal(new[] { "MainMenu", "CarSelection", "GamePlay" },
            Engine.Log.Where(l => l.StartsWith("GoogleAnalytics: screen ")).Select(l => l.Substring("GoogleAnalytics: screen ".Length)));
    }

    /// <summary>
    /// Lanes are 3.75 apart, with 8.53 and -9.8 as the outer lanes, and the Left trigger guards
    /// lower x. From 8.53 with only the front blocked, the car moves to 4.78 and keeps speed 25;
    /// with the left also blocked, it stays and slows to 5. From 0 with the left blocked, it moves
    /// to 3.75.
    /// </summary>
    [Theory]
    [InlineData(8.53f, false, false, 4.78f, 25f)]
    [InlineData(8.53f, true, false, 8.53f, 5f)]
    [InlineData(-9.8f, false, false, -6.05f, 25f)]
    [InlineData(-9.8f, false, true, -9.8f, 5f)]
    [InlineData(0f, true, false, 3.75f, 25f)]
    [InlineData(0f, false, true, -3.75f, 25f)]
    [InlineData(0f, true, true, 0f, 5f)]
    public void AnAICarWithACarAheadJumpsToAFreeLaneOrSlows(float x, bool left, bool right, float newX, float speed)
    {
        Track();
        // The car is placed far ahead, out of the other traffic's reach, and given one frame to
        // run before its triggers are called by hand.
        Put(Traffic(0), x, -0.16f, 1000);
        Engine.Frame();
        TrafficControlScript car = Traffic(0).GetComponent<TrafficControlScript>();
        car.TrafficAheadFnc("FrontTrigger");
        if (left) car.TrafficAheadFnc("LeftTrigger");
        if (right) car.TrafficAheadFnc("RightTrigger");
        Engine.Frame();
        Assert.Equal(newX, Traffic(0).transform.position.x, 2);
        Assert.Equal(speed, car.speed);
    }

    [Fact]
    public void TheFrontTriggerSeesATrafficCarAhead()
    {
        Track();
        Put(Traffic(0), 8.53f, -0.16f, 500);
        Put(Traffic(1), 8.53f, -0.16f, 506);
        Engine.Wait(0.1f);
        // The real front trigger sees car 1 six units ahead in the same lane, so car 0 moves over
        // to 4.78 while car 1 keeps its lane.
        Assert.Equal(4.78f, Traffic(0).transform.position.x, 2);
        Assert.Equal(8.53f, Traffic(1).transform.position.x);
    }

    /// <summary>Hands out the given values first, then random ones.</summary>
    class Scripted : System.Random
    {
        readonly Queue<int> values;

        public Scripted(params int[] values) => this.values = new Queue<int>(values);

        /// <summary>
        /// Only this two-bound overload hands out queued values, and it returns them whatever range
        /// is asked for.
        /// </summary>
        public override int Next(int minValue, int maxValue) => values.Count > 0 ? values.Dequeue() : base.Next(minValue, maxValue);
    }

    [Fact]
    public void ASpawnPointIsNeverPickedTwiceInARow()
    {
        Track();
        // Two spawns: point 2 with car 0, then point 2 again, so a new pick (3), with car 1.
        UnityEngine.Random.Source = new Scripted(1, 2, 0, 2, 3, 1);
        Engine.Wait(1.1f);
        // Spawn point 2 puts car 0 at x -3.75, and the new pick, point 3, puts car 1 at 0.
        Assert.Equal((-3.75f, 0f), (Traffic(0).transform.position.x, Traffic(1).transform.position.x));
    }
}
