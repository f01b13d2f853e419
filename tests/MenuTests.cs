/*
 * Checks the menu-side flow one scene at a time: the kept GameManager, the quality advice and
 * buttons, banners, the play button's staged load, the level locks, and the timed hops through the
 * loading screen and cutscene. Each test opens scenes through GameTest's helpers and then drives
 * frames or simulated seconds with Engine, reading the results back from PlayerPrefs,
 * QualitySettings, AudioListener, the banner registry and Engine.activeScene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    [Fact]
    public void GameManagerIsKeptAndResetOnlyOnItsFirstStart()
    {
        PlayerPrefs.SetInt("headshot", 4);
        // Load without Frame lets the test change state after Awake has set GameManager.instance
        // but before Start runs on the first frame.
        Engine.Load("MainMenu");
        GameManager first = GameManager.instance;
        first.selectedLevel = 7;
        Gunnext.primaryselectedgun = 5;
        // The first frame runs Start, which is expected to zero selectedLevel and the "headshot"
        // key and copy Gunnext.primaryselectedgun (5) into gunselectedManager.
        Engine.Frame();
        Assert.Equal(0, first.selectedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("headshot"));
        Assert.Equal(5, first.gunselectedManager);

        first.selectedLevel = 3;
        PlayerPrefs.SetInt("headshot", 2);
        // Loading MainMenu a second time makes a second GameManager; the checks below show that
        // the first one is the one kept.
        Open<LevelManager>("MainMenu");
        Assert.Same(first, GameManager.instance);
        // The copy destroyed itself before its Start could reset anything.
        Assert.Equal(3, first.selectedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("headshot"));
    }

    [Theory]
    [InlineData(256, 4096, "Low Quality ")]
    [InlineData(1024, 1024, "Low Quality ")]
    [InlineData(512, 4096, "Medium Quality")]
    [InlineData(1024, 4096, "High Quality")]
    public void MenuRecommendsQualityByMemory(int graphicsMemory, int systemMemory, string recommended)
    {
        // The two memory sizes are in MB. The rows show that 256 MB of graphics memory, or only
        // 1024 MB of system memory, leads to low quality, 512 leads to medium, and 1024 with 4096
        // leads to high.
        SystemInfo.graphicsMemorySize = graphicsMemory;
        SystemInfo.systemMemorySize = systemMemory;
        Assert.Equal(recommended, Open<GraphicsSetings>("MainMenu").RecomendedSettings.text);
    }

    [Fact]
    public void QualityButtonsPickLevelsAndSoundTurnsOffAndOn()
    {
        // The buttons map to quality levels Med 3, High 5 and Low 0, and the sound buttons set the
        // listener volume to 0 and back to 1.
        GraphicsSetings settings = Open<GraphicsSetings>("MainMenu");
        settings.MedQuality();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        settings.HighQuality();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        settings.LowQuality();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        settings.Sound_Off();
        Assert.Equal(0, AudioListener.volume);
        settings.Sound_On();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MenuShowsItsBannerAndTheCutsceneAndLevelSelectionTakeItAway()
    {
        Open<GameManager>("MainMenu");
        Assert.Equal("MediumRectangle", Banner());
        // Opening the cutscene, and later LevelSelection, is expected to remove the
        // "defaultBanner" entry, so Banner() returns null.
        Open<CutSceneAds>("CutSceneHeli");
        Assert.Null(Banner());
        Open<GameManager>("MainMenu");
        Open<LevelSelection>("LevelSelection");
        Assert.Null(Banner());

        // The menu shows no banner once the key exists, even when its value is 0.
        PlayerPrefs.SetInt("Ads Removed", 0);
        Open<GameManager>("MainMenu");
        Assert.Null(Banner());
    }

    [Fact]
    public void PlayOpensLevelSelectionOnlyOnceTheLoadHoldsAtNinetyPercent()
    {
        LoadLevel play = Open<LoadLevel>("MainMenu");
        Assert.Equal("0", play.progressText.text);
        // The first press leaves the scene unchanged and holds progress at 0.9; only a second
        // press after that switches to LevelSelection.
        play.LoadThisLevel();
        Engine.Frame();
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.Equal("0.9", play.progressText.text);
        play.LoadThisLevel();
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.activeScene);
    }

    [Fact]
    public void LevelButtonsAreOpenOrLockedBySavedKeys()
    {
        PlayerPrefs.SetInt("Level3", 1);
        Open<GameManager>("MainMenu");
        // The LevelManager is found while MainMenu is still active, before LevelSelection replaces
        // it, so that both screens' buttons can be compared.
        LevelManager menu = Object.FindObjectOfType<LevelManager>();
        LevelSelection selection = Open<LevelSelection>("LevelSelection");
        foreach (var (buttons, lockImage) in new[] { (menu.LevelButtons, menu.lockImage), (selection.LevelButtons, selection.lockImage) })
        {
            for (int level = 1; level <= 10; level++)
            {
                // Level 1 is always open and level 3 is open through its saved key. Every other
                // button must be non-interactable and show lockImage.
                bool open = level == 1 || level == 3;
                Assert.Equal(open, buttons[level - 1].interactable);
                Assert.Equal(!open, buttons[level - 1].image.sprite == lockImage);
            }
        }
    }

    [Fact]
    public void ChoosingALevelOpensTheShopAndBackGoesThroughLoadingToTheMenu()
    {
        Open<GameManager>("MainMenu");
        // LevelToLoad stores the level at once, but the scene switch happens only on the next
        // frame.
        Open<LevelSelection>("LevelSelection").LevelToLoad(4);
        Assert.Equal(4, GameManager.instance.selectedLevel);
        Engine.Frame();
        Assert.Equal("Gunselection", Engine.activeScene);

        // Back clears the selected level and marks the trip as coming from level selection, which
        // routes it through LoadingScene.
        Open<LevelSelection>("LevelSelection").BackButtonLSFunction();
        Assert.Equal(0, GameManager.instance.selectedLevel);
        Assert.True(GameManager.instance.fromlevelselection);
        Engine.Frame();
        Assert.Equal("LoadingScene", Engine.activeScene);
    }

    [Theory]
    [InlineData(1, "CutSceneHeli")]
    [InlineData(4, "FPSPrefabSandbox")]
    [InlineData(0, "MainMenu")]
    public void LoadingScreenShowsAHintAndOpensTheNextSceneAfterFiveSeconds(int level, string next)
    {
        Open<GameManager>("MainMenu");
        GameManager.instance.selectedLevel = level;
        // With timeScale at 0 the five-second wait can only pass in real time. The cases map level
        // 1 to the cutscene, a later level to the mission and 0 to the menu.
        Time.timeScale = 0;
        LoadingSceneManage loading = Open<LoadingSceneManage>("LoadingScene");
        Assert.Contains(loading.hint.text, loading.hints);
        Assert.Equal("MediumRectangle", Banner());
        // 4.9 s keeps the loading screen and 5.1 s in total has switched, which brackets the delay
        // at five seconds.
        Engine.Run(4.9f);
        Assert.Equal("LoadingScene", Engine.activeScene);
        Engine.Run(0.2f);
        Assert.Equal(next, Engine.activeScene);
    }

    [Fact]
    public void CutsceneOpensTheMissionElevenSecondsLater()
    {
        Open<GameManager>("MainMenu");
        // Time is stopped here too, so the eleven seconds are real time: 10.9 s still shows the
        // cutscene, and 11.1 s shows the mission.
        Time.timeScale = 0;
        Open<CutsceneLevelLoadingControl>("CutSceneHeli");
        Engine.Run(10.9f);
        Assert.Equal("CutSceneHeli", Engine.activeScene);
        Engine.Run(0.2f);
        Assert.Equal("FPSPrefabSandbox", Engine.activeScene);
    }
}
