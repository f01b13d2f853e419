/*
 * Shows a random hint and, unless ads were removed, a banner and a delayed interstitial. After
 * five seconds it loads a scene chosen by GameManager.instance.selectedLevel: 1 goes to
 * "CutSceneHeli", 0 goes to "MainMenu", and any other value goes to "FPSPrefabSandbox".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingSceneManage : MonoBehaviour
{
    private static int level_num;

    private string hint1 = "Hint: Grenade Can be used to kill many enemies at the same time";
    private string hint2 = "Hint: Use scope for better aim";
    private string hint3 = "Hint: Follow HUD to locate enemies in the level";
    private string hint4 = "Tip: Watch video AD to earn free money";
    private string hint5 = "Tip: Too many ads? Use 'Remove Ads' button in the Main Menu";


    public Text hint;
    public string[] hints;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadLevelNow());
        AudioListener.pause = false;
        // WaitForSeconds uses scaled time, so a timeScale left at 0 from a paused game would keep
        // the five-second wait from ever ending.
        Time.timeScale = 1;
        RandomHints();

        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
            // Scheduled at 4.5 seconds, just before the five-second load.
            Invoke("ShowAd",4.5f);
        }

    }

    void ShowAd()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
    }

    public void RandomHints()
    {
        // The max is exclusive, so ranNum runs from 0 to 4; hints must have at least five slots
        // assigned in the Inspector.
        int ranNum = Random.Range(0, 5);
        hints[0] = hint1;
        hints[1] = hint2;
        hints[2] = hint3;

        hints[3] = hint4;
        hints[4] = hint5;
        hint.text = hints[ranNum];
    }


    IEnumerator LoadLevelNow()
    {
        yield return new WaitForSeconds(5f);

        if(GameManager.instance.selectedLevel == 1)
        {
            Application.LoadLevel("CutSceneHeli");
        }
        else if (GameManager.instance.selectedLevel != 0)
        {
            Application.LoadLevel("FPSPrefabSandbox");
        }

        // Level 0 goes back to the main menu instead of a level.
        if (GameManager.instance.selectedLevel == 0)
        {
            Application.LoadLevel("MainMenu");
        }

        
    }
}
