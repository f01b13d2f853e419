/*
 * Drives the mission scene, gm, through each level's setup, win rule, payout, pause, fail,
 * restart, bombs, ads, spawners and props. Every test first passes through MainMenu with a chosen
 * level by way of Mission(level), then triggers events in the same way the game would: it destroys
 * enemies while counting them in deathcounts, sends PickUpItem to the PDA, or sets currentbomb
 * before pressing the bomb button. Timed behaviour is usually checked with Time.timeScale at 0 and
 * paired Engine.Run calls on either side of each deadline, which pins the delays to real seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

public class MissionTests : GameTest
{
    /// <summary>
    /// Reads gm's public fields level1 to level10 by reflection, so that a level number becomes the
    /// root object for that level.
    /// </summary>
    static GameObject Root(gm mission, int level) => (GameObject)typeof(gm).GetField("level" + level).GetValue(mission);

    /// <summary>
    /// The player object is the message argument, so the pickup acts as if the player had taken the
    /// device.
    /// </summary>
    static void PickUpPda() => GameObject.Find("pda").SendMessage("PickUpItem", FPSPlayer.instance.gameObject);

    static void PlantBomb(gm mission, GameObject bomb)
    {
        // currentbomb must be set before the button is pressed, because the button plants
        // whichever bomb is current.
        mission.currentbomb = bomb;
        mission.BombButtonFunction();
    }

    [Fact]
    public void MissionTurnsOnTheChosenLevelAndShowsItsHud()
    {
        gm mission = Mission(2);
        // Only the chosen level's root is active, and the player starts on that level's spawn
        // point.
        for (int level = 1; level <= 10; level++) Assert.Equal(level == 2, Root(mission, level).activeSelf);
        Assert.Equal(mission.Level2SpawnPoint.transform.position, FPSPlayer.instance.transform.position);
        FPSPlayer.instance.transform.position = new Vector3(1, 0, 0);
        // After the first frame a moved player stays where it was put, so the spawn placement is
        // not repeated every frame.
        Engine.Frame();
        Assert.Equal(new Vector3(1, 0, 0), FPSPlayer.instance.transform.position);
        Assert.Equal(" 3", mission.Enemies.text);
        Assert.Equal("100", mission.healthtext.text);
        Assert.False(mission.gernaidbutton.activeSelf);
        PlayerPrefs.SetInt("TotalGrenades", 2);
        // The grenade button and its count appear between 0 and 2.4 s. The objective appears
        // between 2.4 and 2.6 s and hides between 7.4 and 7.6 s, which makes it visible for about
        // five seconds.
        Engine.Run(2.4f);
        Assert.True(mission.gernaidbutton.activeSelf);
        Assert.Equal("2", mission.GrenadesLeft.text);
        Assert.False(mission.Level2Objective.activeSelf);
        Engine.Run(0.2f);
        Assert.True(mission.Level2Objective.activeSelf);
        Engine.Run(4.8f);
        Assert.True(mission.Level2Objective.activeSelf);
        Engine.Run(0.2f);
        Assert.False(mission.Level2Objective.activeSelf);
    }

    [Fact]
    public void KillCountLevelsShowTheirTargetInsteadOfTheLiveCount()
    {
        gm mission = Mission(6);
        // Level 6 shows the fixed target "4" and hides the live count. The win case below reaches
        // that number with 3 kills plus one extra count.
        Assert.Equal("4", mission.EnemiesToKill.text);
        Assert.True(mission.EnemiesToKill.enabled);
        Assert.False(mission.Enemies.enabled);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void EachLevelIsWonByItsOwnRuleAndPaysOnce(int level)
    {
        gm mission = Mission(level);
        PlayerPrefs.SetInt("coins", 1000);
        PlayerPrefs.SetInt("headshot", 2);
        // Each step except the last must leave the mission unwon, which proves that the level's
        // whole rule is needed and not just part of it.
        void Step(System.Action action)
        {
            Assert.False(mission.statscheck);
            action();
            Engine.Frame();
        }
        switch (level)
        {
            // Levels 3 and 5 need the PDA plus two kills. Level 4 and the default case need three
            // kills, and levels 8 and 9 need three kills and both bombs.
            case 3:
            case 5:
                Step(PickUpPda);
                Step(() => Kill(mission, 1));
                Kill(mission, 1);
                break;
            case 4:
                Step(() => Kill(mission, 2));
                Kill(mission, 1);
                break;
            case 6:
                Step(() => Kill(mission, 3));
                mission.deathcounts++;
                break;
            case 8:
            case 9:
                Step(() => Kill(mission, 3));
                Step(() => PlantBomb(mission, mission.Bomb1));
                PlantBomb(mission, mission.Bomb2);
                break;
            default:
                Step(() => Kill(mission, 2));
                Kill(mission, 1);
                break;
        }
        Time.timeScale = 0;
        // The stats panel appears between 1.5 and 1.6 real seconds after the win.
        Engine.Run(1.5f);
        Assert.False(mission.StatsPanel.activeSelf);
        Engine.Run(0.1f);
        Assert.True(mission.StatsPanel.activeSelf);
        // Base 100 plus 100 for each of the two headshots plus 50 for each counted kill. For level
        // 6 that is 100 + 200 + 4 × 50 = 500.
        int reward = 100 + 2 * 100 + mission.deathcounts * 50;
        Assert.Equal(reward.ToString(), mission.TotalReward.text);
        // Three more seconds must not pay a second time, so the coins rise by the reward only
        // once.
        Engine.Run(3);
        Assert.Equal(1000 + reward, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void ContinueShowsTheCompletePanelStopsTimeAndNextOpensLevelSelection()
    {
        gm mission = Mission(1);
        Kill(mission, 3);
        Engine.Run(1.6f);
        // Continue saves the next level's unlock key at once, while the complete panel appears
        // only on the following frame.
        mission.StatsContinueButton();
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Engine.Frame();
        Assert.True(mission.levelcompletepanel.activeSelf);
        Assert.False(mission.StatsPanel.activeSelf || mission.gameplaycontrols.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal("MediumRectangle", Banner());
        mission.next();
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.activeScene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WatchVideoOnTheStatsHidesTheHudsAndCompletes()
    {
        gm mission = Mission(5);
        // Watch-video completes the level without any kills, and it still unlocks level 6 and
        // hides level 5's HUD.
        mission.StatsWatchVideoButton();
        Engine.Frame();
        Assert.False(mission.level5hud.activeSelf);
        Assert.True(mission.levelcompletepanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level6"));
    }

    [Fact]
    public void HealthBelowTwoHidesTheHudsThenFailsAfterOneRealSecond()
    {
        gm mission = Mission(1);
        // 2 hit points is not a failure. Below 2 the health is zeroed, the HUD hides and sound
        // pauses at once.
        FPSPlayer.instance.hitPoints = 2;
        Engine.Frame();
        Assert.False(mission.levelfail);
        FPSPlayer.instance.hitPoints = 1.9f;
        Engine.Frame();
        Assert.Equal(0, FPSPlayer.instance.hitPoints);
        Assert.False(mission.level1hud.activeSelf);
        Assert.True(AudioListener.pause);
        Engine.Run(0.9f);
        Assert.False(mission.levelfailpanel.activeSelf);
        // The fail panel waits one real second (hidden at 0.9 s, shown at 1.1 s). Output captures
        // the console so that the ad call made with it can be checked.
        string ads = Output(() => Engine.Run(0.2f));
        Assert.True(mission.levelfailpanel.activeSelf);
        Assert.False(mission.gameplaycontrols.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("StartApp: showAd", ads);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndResumeBringsBothBack()
    {
        gm mission = Mission(1);
        mission.pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause && mission.pausepanel.activeSelf);
        Assert.Equal("MediumRectangle", Banner());
        // Both rate buttons are expected to open a store page whose address contains
        // "details?id=".
        mission.PausePanelRate();
        Assert.Contains("details?id=", Application.openedURL);
        mission.resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause || mission.pausepanel.activeSelf);
        Assert.Null(Banner());
    }

    [Fact]
    public void MainMenuGoesThroughTheLoadingScreen()
    {
        gm mission = Mission(3);
        mission.pause();
        // Leaving for the menu restores timeScale before the scene changes, because the pause
        // stopped it.
        mission.MainMenuButtonFunction();
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.Equal("LoadingScene", Engine.activeScene);
        Assert.True(GameManager.instance.FromGameplay);
        Engine.Run(5.1f);
        Assert.Equal("MainMenu", Engine.activeScene);
    }

    [Fact]
    public void RestartReloadsTheMissionAndRateOpensTheStorePage()
    {
        gm mission = Mission(2);
        mission.RateusbuttonFunction();
        Assert.Contains("details?id=", Application.openedURL);
        mission.pause();
        // Two frames are run here, one for the reload and one for the new scene's start.
        mission.RestartButtonFunction();
        Engine.Frame();
        Engine.Frame();
        // Compared with == rather than Assert.Null, so a destroyed object counts as null through
        // Object's equality while its reference still exists.
        Assert.True(mission == null);
        Assert.NotNull(gm.instance);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Root(gm.instance, 2).activeSelf);
    }

    [Fact]
    public void PdaPickupClearsTheDeviceAndDestroysItUnlessKept()
    {
        gm mission = Mission(3);
        GameObject pda = GameObject.Find("pda");
        Assert.Same(pda, mission.pdaDevice);
        // With removeOnUse false the pickup keeps the device, and with it true the device is
        // destroyed and gm's reference clears.
        pda.GetComponent<DevicePickup>().removeOnUse = false;
        PickUpPda();
        Assert.Same(pda, mission.pdaDevice);
        pda.GetComponent<DevicePickup>().removeOnUse = true;
        PickUpPda();
        Assert.True(mission.pdaDevice == null && pda == null);
    }

    [Fact]
    public void BombButtonPlantsTheBombOnTheCurrentSpot()
    {
        gm mission = Mission(8);
        // The button is switched on first so the test can check that planting turns it off again.
        mission.BombButton.SetActive(true);
        PlantBomb(mission, mission.Bomb1);
        // Planting shows only the current bomb, disables its placement trigger and hides that
        // spot's particles; bombsplanted counts it.
        Assert.True(mission.Bomb1.GetComponent<MeshRenderer>().enabled);
        Assert.False(mission.Bomb1Placement.GetComponent<Collider>().enabled);
        Assert.False(mission.Bomb2.GetComponent<MeshRenderer>().enabled);
        Assert.False(mission.BombButton.activeSelf || mission.lvl8particles1.activeSelf);
        Assert.Equal(1, mission.bombsplanted);
    }

    [Fact]
    public void Level10BombButtonSetsOffFourBlastsThenTheViewComesBack()
    {
        gm mission = Mission(10);
        mission.secondbombbtnfunction();
        Assert.False(mission.fpsmain.activeSelf || mission.secondbombbutton.activeSelf);
        Assert.True(mission.lvl10cam.activeSelf);
        GameObject[] blasts = { mission.lvl10bomb1, mission.lvl10bomb2, mission.lvl10bomb3, mission.lvl10bomb4 };
        for (int blast = 1; blast <= 4; blast++)
        {
            // The blasts come about 2, 3.9, 5.8 and 7.7 s after the press, with one more bomb
            // visible each time. The player view returns between 10.0 and 10.2 s.
            Engine.Run(blast == 1 ? 2 : 1.9f);
            Assert.Equal(blast, blasts.Count(b => b.activeSelf));
        }
        Assert.True(mission.bombsound.isPlaying);
        Engine.Run(2.3f);
        Assert.False(mission.fpsmain.activeSelf);
        Engine.Run(0.2f);
        Assert.True(mission.fpsmain.activeSelf && mission.fullendingGO.activeSelf);
        Assert.False(mission.lvl10cam.activeSelf);
    }

    [Fact]
    public void Level10EndingShowsTheCompletionMessageAndCompletesTheGame()
    {
        gm mission = Mission(10);
        mission.levelcompletefinallll();
        Assert.False(mission.helicontsound.activeSelf);
        Assert.True(mission.heliflying.isPlaying);
        // The completion message shows between 6.9 and 7.1 s, and by 11.1 s it has closed into the
        // complete panel with level 11 unlocked.
        Engine.Run(6.9f);
        Assert.False(mission.GameCompletionMessage.activeSelf);
        Engine.Run(0.2f);
        Assert.True(mission.GameCompletionMessage.activeSelf);
        Engine.Run(4);
        Assert.False(mission.GameCompletionMessage.activeSelf);
        Assert.True(mission.levelcompletepanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level11"));
    }

    [Fact]
    public void CompleteAndFailAdsGoToTheFirstNetworkWithOneStartAppLast()
    {
        gm mission = Mission(1);
        // With Unity Ads not ready, StartApp loads and then shows. Once Unity Ads is ready it is
        // used alone, and the "Ads Removed" key set to 1 silences both.
        Assert.Equal("StartApp: loadAd\nStartApp: showAd\n", Output(mission.CompletePauseAds));
        Advertisement.SetReadyForTest(true);
        Assert.Equal("Unity Ads: Show\n", Output(mission.FailAds));
        PlayerPrefs.SetInt("Ads Removed", 1);
        Assert.Equal("", Output(mission.CompletePauseAds));
    }

    [Fact]
    public void RewardedVideoPaysTheRewardAgainOrShowsTheNoAdsNotice()
    {
        gm mission = Mission(1);
        Kill(mission, 3);
        Engine.Run(1.6f);
        // 250 is 100 base + 0 headshots + 3 kills × 50. The headshot key was cleared when the
        // menu's GameManager started.
        Assert.Equal(250, PlayerPrefs.GetInt("coins"));
        Advertisement.SetReadyForTest(true);
        mission.ViewAd();
        // The first video pays the same 250 again. The second call pays nothing and shows a notice
        // for between 0.4 and 0.6 s.
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        mission.ViewAd();
        Assert.True(mission.NOadsAvailable.activeSelf);
        Engine.Run(0.4f);
        Assert.True(mission.NOadsAvailable.activeSelf);
        Engine.Run(0.2f);
        Assert.False(mission.NOadsAvailable.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
    }

    /// <summary>
    /// Spawned enemies are picked out by the "(Clone)" name suffix, which keeps the scene's placed
    /// enemies out of the list.
    /// </summary>
    static Vector3[] Spawned() => GameObject.FindGameObjectsWithTag("Team1").Where(e => e.name.EndsWith("(Clone)")).Select(e => e.transform.position).ToArray();

    [Fact]
    public void EnemySpawnerSendsEnemiesFiveRealSecondsApartAndStopsAtThreeUp()
    {
        // Killing two of level 1's three enemies leaves one alive. After two spawns three are up,
        // so the third spawn at 15.1 s is expected not to happen.
        Kill(Mission(1), 2);
        EnemySpawner spawner = Object.FindObjectOfType<EnemySpawner>();
        spawner.gameObject.SendMessage("Spawn");
        Time.timeScale = 0;
        Engine.Run(4.9f);
        Assert.Empty(Spawned());
        Engine.Run(0.2f);
        Assert.Equal(new[] { spawner.SpawnPoint1.position }, Spawned());
        Engine.Run(10);
        Assert.Equal(new[] { spawner.SpawnPoint1.position, spawner.SpawnPoint2.position }, Spawned());
    }

    [Fact]
    public void Level6SpawnerSendsOneEnemyToEachPointNineSecondsApart()
    {
        Mission(6);
        EnemySpawnerLvl6 spawner = Object.FindObjectOfType<EnemySpawnerLvl6>();
        spawner.callfromhere();
        // The first enemy comes between 0.9 and 1.1 s and each later one 9 s after that, in
        // spawnPoints order, one for each point.
        Engine.Run(0.9f);
        Assert.Empty(Spawned());
        for (int wave = 1; wave <= 4; wave++)
        {
            Engine.Run(wave == 1 ? 0.2f : 9);
            Assert.Equal(spawner.spawnPoints.Take(wave).Select(point => point.position), Spawned());
        }
    }

    [Fact]
    public void HealSwitchesTheRegenerationOnAndHealthClimbs()
    {
        Mission(1);
        FPSPlayer.instance.hitPoints = 50;
        // Health stays at 50 until the Heal object is activated, because activating it is what
        // switches regeneration on.
        Engine.Run(1);
        Assert.Equal(50, FPSPlayer.instance.hitPoints);
        Object.FindObjectOfType<Heal>(true).gameObject.SetActive(true);
        Assert.True(FPSPlayer.instance.regenerateHealth);
        Engine.Run(1);
        Assert.True(FPSPlayer.instance.hitPoints > 50);
    }

    [Fact]
    public void PropsMoveAsTheirScriptsSay()
    {
        GameControlleroverall.fireRecognize = true;
        Mission(1);
        // Starting the mission clears the static fire flag that the test had set.
        Assert.False(GameControlleroverall.fireRecognize);

        ActivateRigidbody crate = Object.FindObjectOfType<ActivateRigidbody>();
        crate.speed = 100;
        // The crate becomes non-kinematic and falls straight down at its speed: 100 gives a
        // velocity of (0, -100, 0).
        crate.RigidbodyActive();
        Rigidbody body = crate.GetComponent<Rigidbody>();
        Assert.False(body.isKinematic);
        Assert.Equal(new Vector3(0, -100, 0), body.velocity);

        Transform mover = Object.FindObjectOfType<ExampleClass>().transform;
        // A 90° yaw turns the local x axis to world -z. The expected (0, 0, -5) after one second
        // is therefore 5 units along the mover's own right.
        mover.rotation = Quaternion.Euler(0, 90, 0);
        Vector3 start = mover.position;
        Engine.Run(1);
        Assert.Equal(start + new Vector3(0, 0, -5), mover.position);

        Transform faller = Object.FindObjectOfType<Falling>(true).transform;
        faller.gameObject.SetActive(true);
        // 0.04 s after activation the faller has dropped to y = -2 and the time scale is halved to
        // 0.5.
        Engine.Run(0.04f);
        Assert.Equal(-2, faller.position.y);
        Assert.Equal(0.5f, Time.timeScale);
    }
}
