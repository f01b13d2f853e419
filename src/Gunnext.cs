/*
 * Runs the primary weapon shop. Each selection method (Pistol, AK47, MP5, M4, GrenadeSelect)
 * switches on one showcase model, price, buy button and description and switches the others off.
 * It also writes a code into the static primaryselectedgun: 2 for the pistol, 4 for the MP5, 5 for
 * the AK47, 6 for the M4 and 10 for grenades. buygun reads that code to charge coins and record
 * ownership in PlayerPrefs, and nextbutton hands over to the loading scene through GameManager
 * flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gunnext : MonoBehaviour {
	/// <summary>
	/// Static, so its value is shared and kept across scene loads within a run; Start resets it to
	/// 2 each time this scene opens.
	/// </summary>
	public static int primaryselectedgun;

    public Transform  saveguntransform;
    public Text gunname;
    public Text price;
	public Text coin;

    /// <summary>
    /// Every selection method checks this flag; Start sets it to true.
    /// </summary>
    private bool buttonsUnlocked;

	public GameObject primarybutton;
	/// <summary>
	/// A separate static from GunSecondry.Primary; primary sets it to false and secondry sets it to
	/// true.
	/// </summary>
	public static bool Primary;



	public GameObject primaryGuns;
	public GameObject secondryguns;
	public GameObject primaryPanel;
	public GameObject secondrypanel;


	public GameObject buy;
	public GameObject equiped;

	public RuntimeAnimatorController insufficenttext;
	public RuntimeAnimatorController equippedtext;
	public GameObject insuff;
	public GameObject equippedan;

    /// <summary>
    /// Showcase models, one per selection; each selection method activates exactly one of these
    /// five.
    /// </summary>
    public GameObject AK47_O;
    public GameObject MP5_O;
    public GameObject MP4_O;
    public GameObject Grenadier;
    public GameObject Pistol_O;
    public GameObject EquippedText;

    /// <summary>
    /// Price labels and buy buttons exist only for the four purchasable items; the pistol has
    /// neither.
    /// </summary>
    public GameObject MP5Price;
    public GameObject M4Price;
    public GameObject AK47Price;
    public GameObject GrenadePrice;

    public GameObject MP5BuyBtn;
    public GameObject M4BuyBtn;
    public GameObject AK47BuyBtn;
    public GameObject GreBuyBtn;

    /// <summary>
    /// Description panels, one per selection, toggled the same way as the models.
    /// </summary>
    public GameObject PistolDesc;
    public GameObject M4Desc;
    public GameObject MP5Desc;
    public GameObject AK47Desc;
    public GameObject GrenDesc;

    public GameObject[] Guns;

    /// <summary>
    /// A Text component rather than a GameObject, so it is hidden by toggling enabled.
    /// </summary>
    public Text TotalGrenades;

    // Use this for initialization
    void Start () 
	{
		 // The screen starts on the pistol: code 2, its equipped text and description shown, and
		 // the grenade count hidden.
		 Primary = false;
        buttonsUnlocked = true;
        TotalGrenades.enabled = false;
        primaryselectedgun = 2;

        EquippedText.SetActive(true);
        PistolDesc.SetActive(true);
    }




    public void nextbutton()
    {
        // The coroutine runs on this MonoBehaviour, so disabling or destroying it during the
        // one-second wait stops the hand-over.
        StartCoroutine(Nexta());

    }

    IEnumerator Nexta()
    {
        // A real-time wait, so it still ends after 1 second when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1);

        // Both flags are set before LoadScene, so they are already in place when the next scene
        // starts.
        GameManager.instance.FromGunSelection = true;

        GameManager.instance.fromlevelselection = false;


        // Loads by name, so "LoadingScene" must be in the build settings.
        SceneManager.LoadScene("LoadingScene");
    }

    // Update is called once per frame
    void Update () 
	{
        // Rewritten every frame, so buygun's direct write of the count without the "x " prefix is
        // replaced on the next frame.
        TotalGrenades.text = "x " + PlayerPrefs.GetInt("TotalGrenades").ToString();
        coin.text = PlayerPrefs.GetInt("coins").ToString();
    }

    public void Pistol()
    {
        if (buttonsUnlocked)
        {

            AK47_O.SetActive(false);
            MP5_O.SetActive(false);
            MP4_O.SetActive(false);
            Grenadier.SetActive(false);
            Pistol_O.SetActive(true);

            EquippedText.SetActive(true);

            MP5Price.SetActive(false);
            M4Price.SetActive(false);
            AK47Price.SetActive(false);
            GrenadePrice.SetActive(false);

            M4BuyBtn.SetActive(false);
            AK47BuyBtn.SetActive(false);
            MP5BuyBtn.SetActive(false);
            GreBuyBtn.SetActive(false);

            TotalGrenades.enabled = false;

            PistolDesc.SetActive(true);
            M4Desc.SetActive(false);
            MP5Desc.SetActive(false);
            AK47Desc.SetActive(false);
            GrenDesc.SetActive(false);

            // The pistol has no buygun case, so it sets its code without an ownership check.
            primaryselectedgun = 2;
            
        }
    }

    public void AK47()
    {
        if (buttonsUnlocked)
        {
            AK47_O.SetActive(true);
            MP5_O.SetActive(false);
            MP4_O.SetActive(false);
            Grenadier.SetActive(false);
            Pistol_O.SetActive(false);

            AK47Desc.SetActive(true);
        // In AK47 the equipped markers start hidden and are turned back on below only when the gun
        // is owned.
        EquippedText.SetActive(false);
        equiped.SetActive(false);

            MP5Price.SetActive(false);
            M4Price.SetActive(false);
            AK47Price.SetActive(true);
            GrenadePrice.SetActive(false);

            M4BuyBtn.SetActive(false);
            AK47BuyBtn.SetActive(true);
            MP5BuyBtn.SetActive(false);
            GreBuyBtn.SetActive(false);
            TotalGrenades.enabled = false;

            PistolDesc.SetActive(false);
            M4Desc.SetActive(false);
            MP5Desc.SetActive(false);
            AK47Desc.SetActive(true);
            GrenDesc.SetActive(false);

            // Written before the ownership check, so the code is 5 whether or not the AK47 was
            // bought; buygun uses it to pick the price.
            primaryselectedgun = 5;

            // "buyAk47" is 1 once bought; for a missing key, GetInt returns 0 and the buy button
            // stays shown.
            if (PlayerPrefs.GetInt("buyAk47") == 1)
            {
                AK47BuyBtn.SetActive(false);
                equiped.SetActive(true);
                EquippedText.SetActive(true);
                AK47Price.SetActive(false);
                primaryselectedgun = 5;
            }
            else
            {
                AK47BuyBtn.SetActive(true);
            }
        }
    }

    public void MP5()
    {
        if (buttonsUnlocked)
        {
            AK47_O.SetActive(false);
            MP5_O.SetActive(true);
            MP4_O.SetActive(false);
            Grenadier.SetActive(false);
            Pistol_O.SetActive(false);
            EquippedText.SetActive(false);
            equiped.SetActive(false);

            MP5Price.SetActive(true);
            M4Price.SetActive(false);
            AK47Price.SetActive(false);
            GrenadePrice.SetActive(false);

            M4BuyBtn.SetActive(false);
            AK47BuyBtn.SetActive(false);
            MP5BuyBtn.SetActive(true);
            GreBuyBtn.SetActive(false);

            TotalGrenades.enabled = false;

            PistolDesc.SetActive(false);
            M4Desc.SetActive(false);
            MP5Desc.SetActive(true);
            AK47Desc.SetActive(false);
            GrenDesc.SetActive(false);

            // Same pattern as AK47, with code 4 and the "buyMP5" key.
            primaryselectedgun = 4;

            if (PlayerPrefs.GetInt("buyMP5") == 1)
            {
                Debug.Log("Coming in MP5");
                MP5BuyBtn.SetActive(false);
                equiped.SetActive(true);
                EquippedText.SetActive(true);
                MP5Price.SetActive(false);
                primaryselectedgun = 4;
            }
            else
            {
                MP5BuyBtn.SetActive(true);
            }

        }
    }

	public void M4()
	{ 
        if (buttonsUnlocked)
        {
            AK47_O.SetActive(false);
            MP5_O.SetActive(false);
            MP4_O.SetActive(true);
            Grenadier.SetActive(false);
            Pistol_O.SetActive(false);
            EquippedText.SetActive(false);
            equiped.SetActive(false);

            MP5Price.SetActive(false);
            M4Price.SetActive(true);
            AK47Price.SetActive(false);
            GrenadePrice.SetActive(false);

            M4BuyBtn.SetActive(true);
            AK47BuyBtn.SetActive(false);
            MP5BuyBtn.SetActive(false);
            GreBuyBtn.SetActive(false);
            TotalGrenades.enabled = false;

            PistolDesc.SetActive(false);
            M4Desc.SetActive(true);
            MP5Desc.SetActive(false);
            AK47Desc.SetActive(false);
            GrenDesc.SetActive(false);

            // Same pattern, with code 6 and the "buyM4" key.
            primaryselectedgun = 6;

            if (PlayerPrefs.GetInt("buyM4") == 1)
            {
                M4BuyBtn.SetActive(false);
                equiped.SetActive(true);
                EquippedText.SetActive(true);
                M4Price.SetActive(false);
                primaryselectedgun = 6;
            }
            else
            {
                M4BuyBtn.SetActive(true);
            }

        }

    }

    public void GrenadeSelect()
    {
        if (buttonsUnlocked)
        {
            AK47_O.SetActive(false);
            MP5_O.SetActive(false);
            MP4_O.SetActive(false);
            Grenadier.SetActive(true);
            Pistol_O.SetActive(false);
            EquippedText.SetActive(false);
            equiped.SetActive(false);

            MP5Price.SetActive(false);
            M4Price.SetActive(false);
            AK47Price.SetActive(false);
            GrenadePrice.SetActive(true);

            M4BuyBtn.SetActive(false);
            AK47BuyBtn.SetActive(false);
            MP5BuyBtn.SetActive(false);
            GreBuyBtn.SetActive(true);

            PistolDesc.SetActive(false);
            M4Desc.SetActive(false);
            MP5Desc.SetActive(false);
            AK47Desc.SetActive(false);
            GrenDesc.SetActive(true);

            // Only the grenade view shows the grenade count; every other selection hides it.
            TotalGrenades.enabled = true;

            // Grenades have no ownership key: code 10 always shows the buy button, since each
            // purchase adds one more grenade.
            primaryselectedgun = 10;
        }



    }

	public void primary()
	{
		primarybutton.SetActive (false);
		Primary = false;
	}

	public void secondry()
	{
		primarybutton.SetActive (true);
		Primary = true;
	}

	public void gunequiped()
    {
		// Reassigning after null restarts the equipped popup's animation; unlike
		// GunSecondry.gunequiped, this method records nothing.
		equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
		equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
      
    }
    public void buygun()
    {
        // Prices by code: 6 costs 500, 4 costs 800, 5 costs 1200, and 10 costs 1500 per grenade;
        // code 2 has no case. Example: 1000 coins with code 4 leaves 200 and sets "buyMP5" to 1;
        // with 700 coins, the insufficient popup replays.
        switch(primaryselectedgun)
        {
            case 6:
                if (PlayerPrefs.GetInt("coins") >= 500)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500);
                    PlayerPrefs.SetInt("buyM4",1);
                    M4BuyBtn.SetActive(false);
                    EquippedText.SetActive(true);
                    M4Price.SetActive(false);
                    primaryselectedgun = 6;
                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                   
                }
                break;

            case 4:
                if (PlayerPrefs.GetInt("coins") >= 800)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 800);
                    PlayerPrefs.SetInt("buyMP5", 1);
                    MP5BuyBtn.SetActive(false);
                    EquippedText.SetActive(true);
                    MP5Price.SetActive(false);
                    primaryselectedgun = 4;
                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                    
                }
                break;

            case 5:
                if (PlayerPrefs.GetInt("coins") >= 1200)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1200);
                    PlayerPrefs.SetInt("buyAk47", 1);
                    AK47BuyBtn.SetActive(false);
                    EquippedText.SetActive(true);
                    AK47Price.SetActive(false);
                    primaryselectedgun = 5;
                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                    
                }
                break;

            case 10:
                // Repeatable: with 3200 coins, two presses leave 200 and raise "TotalGrenades" by
                // 2; a third press replays the insufficient popup.
                if (PlayerPrefs.GetInt("coins") >= 1500)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1500);
                    PlayerPrefs.SetInt("TotalGrenades", PlayerPrefs.GetInt("TotalGrenades") + 1);
                    TotalGrenades.text = PlayerPrefs.GetInt("TotalGrenades").ToString();
                  
                }
                else
                {
                    insuff.GetComponent<Animator>().runtimeAnimatorController = null;
                    insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
                    
                }
                break;
        }
            
        }
        
    
}
