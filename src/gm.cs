/*
 * Runs one gameplay scene for ten levels chosen by GameManager.instance.selectedLevel: it shows
 * that level's objective popup and moves the player to the level's spawn point. Every frame,
 * Update refreshes the HUD and calls switchforlevel to check the level's win rule; it also starts
 * the fail path once health drops below 2. A win starts stats once, guarded by statscheck; stats
 * credits coins through EnterCash and shows the stats panel. The stats panel's buttons lead to
 * levelcomplete, which unlocks the next level, freezes time and audio, and shows ads.
 * Time.timeScale and AudioListener.pause are shared by the pause, complete and fail screens, and
 * Start resets both on every scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;


using Framework;
using admob;
using StartApp;
using Heyzap;

using System;

/// <summary>
/// Scene controller whose public GameObject fields are wired in the inspector and switched with
/// SetActive, so each referenced object must be assigned before the scene runs.
/// </summary>
public class gm : MonoBehaviour {

	public GameObject levelcompletepanel;
	public GameObject levelcompletebar;

	public GameObject pausepanel;
	public GameObject pausebar;


	public GameObject levelfailpanel;

    public GameObject device;
    public GameObject BombButton;
    public GameObject nextbutton;
    public GameObject headshottext;

    public Text Enemies;
    public GameObject Particles;
    public GameObject gameplaycontrols;
    public Text healthtext;
    /// <summary>
    /// Static handle to the live controller. Start fills it only when it is empty, and a controller
    /// from a destroyed scene compares equal to null under Unity's object equality, so a reloaded
    /// scene takes it over.
    /// </summary>
    public static gm instance;
    public GameObject level1;

    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;

    public GameObject Level2SpawnPoint;
    public GameObject Level3SpawnPoint;
    public GameObject Level4SpawnPoint;
    public GameObject Level5SpawnPoint;
    public GameObject Level6SpawnPoint;
    public GameObject Level7SpawnPoint;
    public GameObject Level8SpawnPoint;
    public GameObject Level9SpawnPoint;
    public GameObject Level10SpawnPoint;

    public GameObject snow;
    public GameObject Bomb1;
    public GameObject Bomb2;
    public GameObject level1hud;
    public GameObject level2hud;
    public GameObject level3hud;

    /// <summary>
    /// Kill target shown for level 4 in EnemiesToKill. The level 4 win rule in switchforlevel
    /// compares deathcounts with the literal 3, not with this field.
    /// </summary>
    public int enemieslvl5 = 3;
    /// <summary>
    /// Kill target shown for level 6. The level 6 win rule compares deathcounts with the literal 4.
    /// </summary>
    public int enemieslvl6 = 4;

    public GameObject level5hud;

    public GameObject level7hud;
    public GameObject level8hud;
    public GameObject level9hud;

    public AudioSource bombsound;
    public GameObject secondbombbutton;
    public GameObject lvl10cam;
    public GameObject virtualcam;
    public GameObject heli;
    public GameObject saadaheli;
    public GameObject fullendingGO;

    public GameObject lvl10bomb1;
    public GameObject lvl10bomb2;
    public GameObject lvl10bomb3;
    public GameObject lvl10bomb4;
    public GameObject fpsmain;
    public GameObject firstbuilding;
    public GameObject lvl10particle1;
    public GameObject lvl10particle2;

    public AudioSource heliflying;
    public GameObject helicontsound;
    public GameObject lvl10hudfront;
    public GameObject lvl10hudheli;


    /// <summary>
    /// Bomb that BombButtonFunction acts on; it must have a MeshRenderer, and its parent a
    /// Collider, before that method runs.
    /// </summary>
    public GameObject currentbomb;
    /// <summary>
    /// Number of bombs placed through BombButtonFunction. Levels 8 and 9 finish only when it equals
    /// exactly 2 and no Team1 object is left.
    /// </summary>
    public int bombsplanted = 0;


	public GameObject lvl8particles1;

    public GameObject lvl8particles2;


    public GameObject Bomb1Placement;
    public GameObject Bomb2Placement;
    /// <summary>
    /// Kill count. EnterCash pays 50 coins for each kill, and levels 4 and 6 use it as their win
    /// rule, at exactly 3 and 4.
    /// </summary>
    public int deathcounts = 0;
    public GameObject gernaidbutton;
    public Text EnemiesToKill;
    public Text GrenadesLeft;
    public GameObject NOadsAvailable;

    /// <summary>
    /// Working copy of the saved coin total; the stored value lives under the PlayerPrefs key
    /// coins.
    /// </summary>
    public int Coins = 0;
    public int HeadshotsCounter = 0;
    public int Headshotamount;
    public int Enemieskilledamount;
    /// <summary>
    /// Reward from the last EnterCash call. ViewAd and AdCallbackhanler credit it again, and it
    /// stays 0 until stats has run.
    /// </summary>
    public int Totalrewardamount;
    public Text EnemiesKilled;
    public Text Headshot;
    public Text TotalReward;

    public GameObject Level1Objective;
    public GameObject Level2Objective;
    public GameObject Level3Objective;
    public GameObject Level4Objective;
    public GameObject Level5Objective;
    public GameObject Level6Objective;
    public GameObject Level7Objective;
    public GameObject Level8Objective;
    public GameObject Level9Objective;
    public GameObject Level10Objective;
    public GameObject Level10Objective2;
    public GameObject GameCompletionMessage;
    public GameObject StatsPanel;
    public GameObject ActionButton;
    /// <summary>
    /// Set once stats has been started, so the per-frame switchforlevel starts it at most once per
    /// scene.
    /// </summary>
    public bool statscheck = false;
    /// <summary>
    /// Set when the fail coroutine starts, so levelfailed runs only once even though Update sees
    /// low health on every later frame.
    /// </summary>
    public bool levelfail = false;
    public Transform FpsPosition;
    /// <summary>
    /// Refreshed on each switchforlevel call with every active object tagged Team1; its length is
    /// the remaining-enemy count used by the win rules.
    /// </summary>
    public GameObject[] enemies;

    /// <summary>
    /// Object named pda, looked up once on the first frame of levels 3 and 5. GameObject.Find
    /// returns only active objects, so if pda is not active then, this starts as null; after pda is
    /// destroyed it also compares equal to null.
    /// </summary>
    public GameObject pdaDevice;

    /// <summary>
    /// False only until the first frame's switchforlevel call, so the spawn-point move and the pda
    /// lookup each happen once.
    /// </summary>
    bool startOfLevel = false;

    /// <summary>
    /// Stops the Heyzap listener in ViewAd from showing a rewarded video more than once per scene.
    /// </summary>
    public bool heyzaponce = false;

    // Use this for initialization
    void Start () {
        

        // Restores time and audio because pause, levelcomplete and levelfailed leave timeScale at
        // 0 and audio paused, and RestartButtonFunction reloads the scene without undoing either.
        AudioListener.pause = false; Time.timeScale = 1;
        EnemiesToKill.enabled = false;
        Enemies.enabled = true;
        NOadsAvailable.SetActive(false);
        statscheck = false;
        levelfail = false;
        // This run's headshot count starts at 0; stats and EnterCash read this key as the headshot
        // total.
        PlayerPrefs.SetInt("headshot", 0);
        gameplaycontrols.SetActive(true);
        if (instance == null)
        {
            instance = this;
        }

        // Starts the timed objective popup for the chosen level. Any value outside 1 to 9,
        // including 0, falls through to the level 10 popup.
        if (GameManager.instance.selectedLevel == 1)
        {
            StartCoroutine(Level1ObjectiveIENUM());
        }
        else if (GameManager.instance.selectedLevel == 2)
        {
            StartCoroutine(Level2ObjectiveIENUM());
        }
        else if (GameManager.instance.selectedLevel == 3)
        {
            StartCoroutine(Level3ObjectiveIENUM());
        }
        else if (GameManager.instance.selectedLevel == 4)
        {
            StartCoroutine(Level4ObjectiveIENUM());
        }

        else if (GameManager.instance.selectedLevel == 5)
        {
            StartCoroutine(Level5ObjectiveIENUM());
        }
        else if (GameManager.instance.selectedLevel == 6)
        {
            StartCoroutine(Level6ObjectiveIENUM());
        }

        else if (GameManager.instance.selectedLevel == 7)
        {
            StartCoroutine(Level7ObjectiveIENUM());
        }

        else if (GameManager.instance.selectedLevel == 8)
        {
            StartCoroutine(Level8ObjectiveIENUM());
        }

        else if (GameManager.instance.selectedLevel == 9)
        {
            StartCoroutine(Level9ObjectiveIENUM());
        }

        else
        {
            StartCoroutine(Level10ObjectiveIENUM());
        }

        // Each banner change first removes the banner named defaultBanner, then shows a new one
        // under the same name. The pause, complete and fail screens repeat this with a medium
        // rectangle on the middle left.
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
        }


    }
    void Update()
    {

        // switchforlevel runs every frame, so its SetActive calls repeat on each frame; the player
        // is moved to the spawn point only on the first, before startOfLevel is set.
        if (GameManager.instance.selectedLevel == 1 || GameManager.instance.selectedLevel == 2 || GameManager.instance.selectedLevel == 3
            || GameManager.instance.selectedLevel == 4 || GameManager.instance.selectedLevel == 5 || GameManager.instance.selectedLevel == 6
            || GameManager.instance.selectedLevel == 7 || GameManager.instance.selectedLevel == 8 || GameManager.instance.selectedLevel == 9
            || GameManager.instance.selectedLevel == 10)
        {
            switchforlevel(GameManager.instance.selectedLevel);
            startOfLevel = true;
        }

        // The grenade count is read from PlayerPrefs every frame, and the grenade button is hidden
        // only when the stored count is exactly 0.
        GrenadesLeft.text = PlayerPrefs.GetInt("TotalGrenades").ToString();
        if (PlayerPrefs.GetInt("TotalGrenades") == 0)
        {
            gernaidbutton.SetActive(false);
        }
        else
        {
            gernaidbutton.SetActive(true);
        }
        // The remaining-enemy text counts active Team1 objects every frame, because
        // FindGameObjectsWithTag skips inactive ones.
        Enemies.text = " " + GameObject.FindGameObjectsWithTag("Team1").Length;
        // F0 rounds to a whole number, so 1.6 hit points shows as 2 for one frame before the check
        // below forces the value to 0.
        healthtext.text = FPSPlayer.instance.hitPoints.ToString("F0");
        // Any health under 2 counts as death: health is clamped to 0, and the fail coroutine
        // starts only once, through levelfail.
        if (FPSPlayer.instance.hitPoints < 0f || FPSPlayer.instance.hitPoints < 2f)
        {
            FPSPlayer.instance.hitPoints = 0;
            if (!levelfail)
            {
                levelfail = true;
                StartCoroutine(levelfailed());
            }
        }


    }

    

    /// <summary>
    /// Applies one level's scene layout and checks its win rule. Each case deactivates the other
    /// level roots and activates its own. Before startOfLevel is set, it moves FpsPosition to the
    /// level's spawn point; level 1 has no spawn point, so the player stays where the scene placed
    /// them. When the rule holds and statscheck is clear, it starts stats; every other path
    /// returns, which has the same effect as break. Win rules: levels 1 and 7 need no Team1 left; 3
    /// and 5 need pda gone and at most one Team1; 4 and 6 need deathcounts 3 and 4; 8 and 9 need no
    /// Team1 and two bombs.
    /// </summary>
    public void switchforlevel(int levelget)
    {
        switch (levelget)
        {
            case 1:
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);

                ActionButton.SetActive(false);
                level1.SetActive(true);
                Particles.SetActive(false);
                // Level 1 finishes on the first frame with no active Team1 object, and its HUD is
                // hidden on that frame.
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                if (enemies.Length == 0)
                {
                    level1hud.SetActive(false);
                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 2:
                level1.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level2SpawnPoint.transform.position;
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);

                ActionButton.SetActive(false);
                level2.SetActive(true);
                Particles.SetActive(false);
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                if (enemies.Length == 0)
                {
                    level2hud.SetActive(false);

                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 3:
                level1.SetActive(false);
                level2.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level3SpawnPoint.transform.position;
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                ActionButton.SetActive(true);
                level3.SetActive(true);
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                // First-frame setup: pda is cached so later frames test the same object, and once
                // that object is destroyed the cached reference compares equal to null.
                if (!startOfLevel)
                {
                    startOfLevel = true;
                    pdaDevice = GameObject.Find("pda");
                }

                // Level 3 win rule: pda is gone and at most one Team1 object remains. For example,
                // pda destroyed with one enemy still standing completes the level.
                if (pdaDevice == null && enemies.Length <= 1)
                {
                    level3hud.SetActive(false);
                    Particles.SetActive(false);
                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 4:
                // Levels 4 and 6 replace the live Team1 count with a fixed kill target and finish
                // on deathcounts rather than by counting tagged objects.
                EnemiesToKill.text = enemieslvl5.ToString();
                Enemies.enabled = false;
                EnemiesToKill.enabled = true;
                Particles.SetActive(false);
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level4SpawnPoint.transform.position;
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                ActionButton.SetActive(false);

                level4.SetActive(true);
                // Stats starts only when deathcounts is exactly 3.
                if (deathcounts == 3)
                {
                    if (!statscheck)
                    {
                        statscheck = true;
                         StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 5:
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level5SpawnPoint.transform.position;
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                ActionButton.SetActive(true);

                level5.SetActive(true);
             
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                if (!startOfLevel)
                {
                    startOfLevel = true;
                    pdaDevice = GameObject.Find("pda");
                }

                // Same pda and enemy rule as level 3.
                if (pdaDevice == null && enemies.Length <= 1)
                {
                    level5hud.SetActive(false);
                    Particles.SetActive(false);
                    StartCoroutine(wait());
                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 6:
                EnemiesToKill.text = enemieslvl6.ToString();
                Enemies.enabled = false;
                EnemiesToKill.enabled = true;
                Particles.SetActive(false);
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level6SpawnPoint.transform.position;
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                ActionButton.SetActive(false);


                level6.SetActive(true);
                // Stats starts only when deathcounts is exactly 4.
                if (deathcounts == 4)
                {
                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 7:
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level7SpawnPoint.transform.position;
                ActionButton.SetActive(false);
                level7.SetActive(true);
                Particles.SetActive(false);
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                if (enemies.Length == 0)
                {
                    level7hud.SetActive(false);
                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }

                else { return; }
                break;

            case 8:
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level8SpawnPoint.transform.position;

                level8.SetActive(true);
                ActionButton.SetActive(false);
                Particles  .SetActive(false);
                enemies = GameObject.FindGameObjectsWithTag("Team1");

                // Both conditions must hold on the same frame: no active Team1 object and
                // bombsplanted equal to 2. For example, two bombs placed with one enemy alive
                // keeps the level running until that enemy dies.
                if (enemies.Length == 0 && bombsplanted == 2)
                {

                    level8hud.SetActive(false);

                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }
                else { return; }
                break;

            case 9:
                // Level 9 turns the snow effect off on every frame.
                snow.SetActive(false);
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level10.SetActive(false);
                lvl10hudfront.SetActive(false);
                if (!startOfLevel) FpsPosition.position = Level9SpawnPoint.transform.position;
                level9.SetActive(true);
                ActionButton.SetActive(false);
                Particles.SetActive(false);
                enemies = GameObject.FindGameObjectsWithTag("Team1");
                if (enemies.Length == 0 && bombsplanted == 2)
                {

                    level9hud.SetActive(false);

                    if (!statscheck)
                    {
                        statscheck = true;
                        StartCoroutine(stats());
                    }
                    else
                    {
                        return;
                    }
                }

                else { return; }
                break;

            case 10:
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                // Level 10 shows its front HUD and starts no stats here; it reaches levelcomplete
                // through levelcompletefinallll and open_asasini instead.
                lvl10hudfront.SetActive(true);
                if (!startOfLevel) FpsPosition.position = Level10SpawnPoint.transform.position;
                level10.SetActive(true);
                ActionButton.SetActive(false);

                Particles.SetActive(false);




                break;



        }
    }


    /// <summary>
    /// Pauses audio and time and hides every objective popup. The objective coroutines wait in
    /// scaled time, so they stall while paused. It then swaps the controls for the pause panel and
    /// shows the larger banner.
    /// </summary>
    public void pause()
    {
        AudioListener.pause = true;

        Level1Objective.SetActive(false);
        Level2Objective.SetActive(false);
        Level3Objective.SetActive(false);
        Level4Objective.SetActive(false);
        Level5Objective.SetActive(false);
        Level6Objective.SetActive(false);
        Level7Objective.SetActive(false);
        Level8Objective.SetActive(false);
        Level9Objective.SetActive(false);
        Level10Objective.SetActive(false);

        gameplaycontrols.SetActive(false);
        pausepanel.SetActive(true);
        pausebar.SetActive(true);
        Time.timeScale = 0;
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
    }

    /// <summary>
    /// Undoes pause: it restores time and audio, brings the controls back and removes the banner.
    /// </summary>
    public void resume()
    {
        AudioListener.pause = false;
        pausepanel.SetActive(false);
        pausebar.SetActive(false);
        Time.timeScale = 1;

        gameplaycontrols.SetActive(true);
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            Admob.Instance().removeBanner("defaultBanner");
        }
    }

    /// <summary>
    /// Unlocks the next level's key, so finishing level 3 sets Level4 to 1. It then returns to
    /// level selection with time and audio restored.
    /// </summary>
    public void next()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        PlayerPrefs.SetInt("Level" + (GameManager.instance.selectedLevel + 1), 1);
        levelcompletepanel.SetActive(false);
        levelcompletebar.SetActive(false);
        gameplaycontrols.SetActive(true);


        Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// Waits 1.5 s of real time, then credits coins and fills the stats panel. Because the wait
    /// uses real time, it runs whatever timeScale is.
    /// </summary>
    IEnumerator stats()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        EnterCash();
        StatsPanel.SetActive(true);
        // Display only; the coin values come from EnterCash, which uses the same rates of 100 and
        // 50.
        Headshot.text = (PlayerPrefs.GetInt("headshot").ToString()) + " X 100";
        EnemiesKilled.text = (deathcounts.ToString()) + " X 50";
        gameplaycontrols.SetActive(false);
        yield return new WaitForSecondsRealtime(2f);
       
    }


    /// <summary>
    /// The reward is a base of 100, plus 100 per headshot, plus 50 per kill, added to the saved
    /// coins. For example, 2 headshots and 5 kills give 100 + 200 + 250 = 550.
    /// </summary>
    public void EnterCash()
    {
        Headshotamount = (PlayerPrefs.GetInt("headshot")) * 100;
        Enemieskilledamount = deathcounts * 50;
        Totalrewardamount = 100 + Headshotamount + Enemieskilledamount;

        TotalReward.text = Totalrewardamount.ToString();
        Coins = PlayerPrefs.GetInt("coins");
        Coins = Coins + Totalrewardamount;
        PlayerPrefs.SetInt("coins", Coins);
    }

    public void StatsContinueButton()
    {
        StartCoroutine(levelcomplete());
    }

    /// <summary>
    /// Hides every level HUD before the complete screen, then takes the same path as the continue
    /// button.
    /// </summary>
    public void StatsWatchVideoButton()
    {
        level1hud.SetActive(false);
        level2hud.SetActive(false);
        level3hud.SetActive(false);
        level5hud.SetActive(false);
        level7hud.SetActive(false);
        level8hud.SetActive(false);
        level9hud.SetActive(false);
        lvl10hudfront.SetActive(false);
        StartCoroutine(levelcomplete());
    }

    /// <summary>
    /// Marks the next level unlocked, waits one frame, then swaps the stats panel for the complete
    /// panel and freezes time and audio. Unless ads are removed, it also shows the larger banner
    /// and one interstitial through CompletePauseAds.
    /// </summary>
    public IEnumerator levelcomplete()
    {
        PlayerPrefs.SetInt("Level" + (GameManager.instance.selectedLevel + 1), 1);
        yield return new WaitForSeconds(0f);
        StatsPanel.SetActive(false);
        AudioListener.pause = true;
        Time.timeScale = 0;
        gameplaycontrols.SetActive(false);
        levelcompletepanel.SetActive(true);
        levelcompletebar.SetActive(true);
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
            CompletePauseAds();
        }
    }

    /// <summary>
    /// Pauses audio and hides the HUDs at once, then waits 1 s of real time. After that it shows
    /// the fail panel and freezes time; unless ads are removed, it also shows the larger banner and
    /// one interstitial through FailAds.
    /// </summary>
    IEnumerator levelfailed()
    {
        AudioListener.pause = true;

        level1hud.SetActive(false);
        level2hud.SetActive(false);
        level3hud.SetActive(false);
        level5hud.SetActive(false);
        level7hud.SetActive(false);
        level8hud.SetActive(false);
        level9hud.SetActive(false);
        lvl10hudfront.SetActive(false);

        yield return new WaitForSecondsRealtime(1f);

        gameplaycontrols.SetActive(false);
        levelfailpanel.SetActive(true);
        Time.timeScale = 0f;
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
            FailAds();
        }
    }

    /// <summary>
    /// Restores the time and audio that the fail and complete screens leave frozen. It then clears
    /// the selected level to 0 and sets FromGameplay before loading the loading scene.
    /// </summary>
    public void MainMenuButtonFunction()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        GameManager.instance.FromGameplay = true;
        GameManager.instance.selectedLevel = 0;
        Application.LoadLevel("Loadingscene");

    }

    /// <summary>
    /// Reloads the current scene. timeScale is left as it is here, and Start sets it back to 1.
    /// </summary>
    public void RestartButtonFunction()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);


    }


    public void RateusbuttonFunction()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fpsshooter");
    }
    IEnumerator wait()
    {
        yield return new WaitForSecondsRealtime(3);
    }

    /// <summary>
    /// Objective popup timing in scaled time: the popup shows 2.5 s after the scene starts and
    /// hides 5 s later, at 7.5 s, and pausing stops both waits. Each level's popup coroutine below
    /// repeats this pattern.
    /// </summary>
    IEnumerator Level1ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level1Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level1Objective.SetActive(false);
    }

    IEnumerator Level2ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level2Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level2Objective.SetActive(false);
    }

    IEnumerator Level3ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level3Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level3Objective.SetActive(false);
    }

    IEnumerator Level4ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level4Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level4Objective.SetActive(false);
    }

    IEnumerator Level5ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level5Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level5Objective.SetActive(false);
    }

    IEnumerator Level6ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level6Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level6Objective.SetActive(false);
    }

    IEnumerator Level7ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level7Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level7Objective.SetActive(false);
    }

    IEnumerator Level8ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level8Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level8Objective.SetActive(false);
    }

    IEnumerator Level9ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level9Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level9Objective.SetActive(false);
    }

    IEnumerator Level10ObjectiveIENUM()
    {
        yield return new WaitForSeconds(2.5f);
        Level10Objective.SetActive(true);
        yield return new WaitForSeconds(5f);
        Level10Objective.SetActive(false);
    }

    /// <summary>
    /// Shows the completion message through the static instance after 0.1 s of scaled time, so it
    /// stalls while timeScale is 0.
    /// </summary>
    public IEnumerator GameCompletionMessageIENUM()
    {
        
        yield return new WaitForSeconds(0.1f);
        instance.GameCompletionMessage.SetActive(true);
    }

    #region All Button Fuctions

    public void PausePanelRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fpsshooter");
    }

    /// <summary>
    /// Reveals the mesh on currentbomb, turns off its parent's collider, and hides lvl8particles1
    /// and the bomb button. It then counts this bomb toward the two that levels 8 and 9 need.
    /// </summary>
    public void BombButtonFunction()
    {
        currentbomb.GetComponent<MeshRenderer>().enabled = true;
        currentbomb.transform.parent.GetComponent<Collider>().enabled = false;
       lvl8particles1.SetActive(false);
        bombsplanted++;
        BombButton.SetActive(false);
    }

    /// <summary>
    /// Level 10 cutscene in scaled time: bombs 1 to 4 appear at 1.9, 3.8, 5.7 and 7.6 s, each with
    /// the bomb sound. At 10.1 s the first building is removed, the player and controls return, the
    /// cutscene camera turns off and the helicopter objects appear. The controls are set active
    /// again at 12.6 s.
    /// </summary>
    IEnumerator bombexplosions()
    {
        yield return new WaitForSeconds(1.9f);
        lvl10bomb1.SetActive(true);
        bombsound.Play();
        
        yield return new WaitForSeconds(1.9f);
        lvl10bomb2.SetActive(true);
        bombsound.Play();

        yield return new WaitForSeconds(1.9f);
        lvl10bomb3.SetActive(true);
        bombsound.Play();

        yield return new WaitForSeconds(1.9f);
        lvl10bomb4.SetActive(true);
        bombsound.Play();

        yield return new WaitForSeconds(2.5f);
        firstbuilding.SetActive(false);
 
        helicontsound.SetActive(true);

        fpsmain.SetActive(true);
        gameplaycontrols.SetActive(true);
        lvl10cam.SetActive(false);
        lvl10particle2.SetActive(true);

        saadaheli.SetActive(true);
 
        lvl10hudheli.SetActive(true);
        fullendingGO.SetActive(true);

        yield return new WaitForSeconds(2.5f);
        gameplaycontrols.SetActive(true);
 
    }

    /// <summary>
    /// Order matters here: the player object is turned off and the cutscene camera on before the
    /// explosions start, and bombexplosions turns the player back on at its end.
    /// </summary>
    public void secondbombbtnfunction()
    {
        secondbombbutton.SetActive(false);
        fpsmain.SetActive(false);
        lvl10cam.SetActive(true);
        StartCoroutine(bombexplosions());
    }

    /// <summary>
    /// Shows one interstitial from the first ready network, in a fixed order: Heyzap, Vungle, Unity
    /// Ads, AdMob, then StartApp, which is loaded and shown without a readiness check. Vungle and
    /// AdMob request their next ad right after showing one.
    /// </summary>
    public void CompletePauseAds()
    {

        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
            }
            else if (Vungle.isAdvertAvailable("VUNGLE_PLACEMENT_ID"))
            {
                Vungle.playAd("VUNGLE_PLACEMENT_ID");
                Vungle.loadAd("VUNGLE_PLACEMENT_ID");
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else
            {
                StartAppWrapper.loadAd();
                StartAppWrapper.showAd();
            }

        }
    }

    /// <summary>
    /// Uses the same fallback order as CompletePauseAds, for the fail screen.
    /// </summary>
    public void FailAds()
    {
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
            }
            else if (Vungle.isAdvertAvailable("VUNGLE_PLACEMENT_ID"))
            {
                Vungle.playAd("VUNGLE_PLACEMENT_ID");
                Vungle.loadAd("VUNGLE_PLACEMENT_ID");

            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else
            {
                StartAppWrapper.loadAd();
                StartAppWrapper.showAd();
            }


        }
    }

    /// <summary>
    /// Rewarded video: tries Heyzap first, then Unity Ads with the rewardedVideo placement, then
    /// AdMob; if none is ready, it flashes the no-ads notice. For Heyzap this only registers the
    /// listener, and the video is shown when the Fetch at the end reports available.
    /// </summary>
    public void ViewAd()
    {
        string adFlag = "rewardedVideo";
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;

        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.AdDisplayListener listener =
             delegate (string state, string tag)
           {
               // The listener handles three states: available shows the video once per scene,
               // fetch_failed flashes the no-ads notice, and a completed video pays out.
               if (state.Equals("available") && !heyzaponce)
               {
                   HZIncentivizedAd.Show();
                   heyzaponce = true;
               }
               if (state.Equals("fetch_failed"))
               {
                   StartCoroutine(noADSSSS());
               }
               // Adds Totalrewardamount again, so the level reward is credited twice in total, for
               // example 550 from EnterCash plus 550 here. If stats has not run yet, this adds 0.
               if (state.Equals("incentivized_result_complete"))
               {
                   //give coins
                   PlayerPrefs.SetInt("coins", Totalrewardamount + PlayerPrefs.GetInt("coins"));
               }
           };
            HZIncentivizedAd.SetDisplayListener(listener);
        }
        else if (Advertisement.IsReady(adFlag))
        {
            Advertisement.Show(adFlag, options);
        }
        else if (Admob.Instance().isRewardedVideoReady())
        {
            Admob.Instance().showRewardedVideo();
        }
        else
        {
            StartCoroutine(noADSSSS());
        }

      

        // Runs on every branch, so Heyzap is asked for a rewarded ad whichever network was chosen
        // above.
        HZIncentivizedAd.Fetch();





    }



    /// <summary>
    /// Unity Ads result: a finished video credits Totalrewardamount again, a skip gives nothing,
    /// and a failure flashes the no-ads notice.
    /// </summary>
    void AdCallbackhanler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("coins", Totalrewardamount + PlayerPrefs.GetInt("coins"));
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                StartCoroutine(noADSSSS());
                break;
        }
    }




    /// <summary>
    /// Shows the no-ads notice for 0.5 s of scaled time.
    /// </summary>
    public IEnumerator noADSSSS()
    {
        NOadsAvailable.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        NOadsAvailable.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Ends level 10: turns off helicontsound, plays the flying sound and starts the closing
    /// sequence.
    /// </summary>
    public void levelcompletefinallll()
    {
        helicontsound.SetActive(false);
        heliflying.Play();
        StartCoroutine(open_asasini());
    }

    /// <summary>
    /// Waits 7 s, shows the completion message for 4 s, then runs levelcomplete, 11 s of scaled
    /// time in all.
    /// </summary>
    IEnumerator open_asasini()
    {
        yield return new WaitForSeconds(7f);
        GameCompletionMessage.SetActive(true);
        yield return new WaitForSeconds(4f);
        GameCompletionMessage.SetActive(false);
        StartCoroutine(levelcomplete());
    }
}
