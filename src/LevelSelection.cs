/*
 * Sets up the level select screen. Start removes the ad banner and locks every level button whose
 * PlayerPrefs unlock key is not 1, swapping in the lock sprite. The button handlers store the
 * chosen level in GameManager and load the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour
{

    public GameObject Level1Button;
    public GameObject Level2Button;
    public GameObject Level3Button;
    public GameObject Level4Button;
    public GameObject Level5Button;
    public GameObject Level6Button;
    public GameObject Level7Button;
    public GameObject Level8Button;
    public GameObject Level9Button;
    public GameObject Level10Button;

    public Button[] LevelButtons;
    public Sprite lockImage;


    // Use this for initialization
    void Start()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        // Level 1 is marked unlocked on every visit, so its key is always 1.
        PlayerPrefs.SetInt("Level1", 1);
        // The loop starts at 1, so button 0 (level 1) always stays interactive; button i (level
        // i+1) is unlocked by the PlayerPrefs key "Level"+(i+1).
        for (int i = 1; i < LevelButtons.Length; i++)
        {
            if ((PlayerPrefs.GetInt("Level" + (i + 1))) == 1)
            {

                LevelButtons[i].interactable = true;
            }
            else
            {
                LevelButtons[i].interactable = false;
                LevelButtons[i].image.sprite = lockImage;
            }



        }

        // Removed again only when no "Ads Removed" key exists; with the key set, only the first
        // removal runs.
        if (!PlayerPrefs.HasKey("Ads Removed"))
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
        }

    }




    // Update is called once per frame
    void Update()
    {
    }



    /// <summary>
    /// Example: levelNum 3 sets selectedLevel to 3 and loads "Gunselection";
    /// LoadingSceneManage.LoadLevelNow later branches on that value.
    /// </summary>
    public void LevelToLoad(int levelNum)
    {
        StartCoroutine(waitingco());

        GameManager.instance.selectedLevel = levelNum;
        Application.LoadLevel("Gunselection");
    }
    public void BackButtonLSFunction()
    {
        // 0 is the value that LoadingSceneManage.LoadLevelNow sends to "MainMenu" instead of to a
        // level.
        GameManager.instance.selectedLevel = 0;
        GameManager.instance.fromlevelselection = true;
        Application.LoadLevel("LoadingScene");
    }

    public void Waiting()
    {
        StartCoroutine(waitingco());
    }


    IEnumerator waitingco()
    {
        yield return new WaitForSecondsRealtime(5);
    }



}
