/*
 * Runs a three-entry secondary gun carousel, with indices 0 to 2, and stores coin purchases in
 * PlayerPrefs. next and previous change the selected index and move the saveguntransform marker
 * 8.6 units down or up. Update then slides this object toward saveguntransform1 at 8 units per
 * second and blocks both buttons until it arrives. Each frame, Update also redraws the coin count,
 * the stat bars and the buy or equipped state for the current index. gunequiped copies the index
 * into the static seconndryselectedgun, which Start reads to rebuild the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSecondry : MonoBehaviour 
{
	/// <summary>
	/// Static, so the equipped choice survives scene reloads within one run; Start uses it to
	/// rebuild currentgun and the carousel position.
	/// </summary>
	public static int seconndryselectedgun;
    public Transform  saveguntransform;
	public GameObject saveguntransform1;
    public Text gunname;
    public Text price;
	public Text coin;

    private int currentgun;
    /// <summary>
    /// Index the carousel last came to rest on; Update keeps sliding while it differs from
    /// currentgun.
    /// </summary>
    private int previousgun_state;
    private bool buttonsUnlocked;

	public GameObject primarybutton;
	public GameObject primaryGuns;
	public GameObject secondryguns;
	public GameObject primaryPanel;
	public GameObject secondrypanel;

	public GameObject buy;
	public GameObject equiped;

	/// <summary>
	/// Shared static flag: false shows the primary guns and panel, true hides them; primary and
	/// secondry set it.
	/// </summary>
	public static bool Primary;

	public RuntimeAnimatorController insufficenttext;
	public RuntimeAnimatorController equippedtext;
	public GameObject insuff;
	public GameObject equippedan;
	public Image demage;
	public Image firerate;
	public Image clip;
    // Use this for initialization
    void Start () 
	{
		if(seconndryselectedgun==1)
		{
			currentgun=1;
			// previousgun_state is left at 0 here, so the first Update sees 1 > 0 and slides the
			// carousel down to the marker placed 8.6 units below.
			saveguntransform.position = new Vector3(transform.position.x, transform.position.y- 8.6f, transform.position.z) ;
		}

		if(seconndryselectedgun==2)
		{
			currentgun=2;
            previousgun_state = 2;
			// For index 2 the object is placed straight at y = -17.6 and previousgun_state already
			// matches, so no slide runs on entry.
			gameObject.transform.position = new Vector3(transform.position.x, (- 17.6f), transform.position.z);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,saveguntransform1.transform.position,  8* Time.deltaTime);
		}

		if(seconndryselectedgun==0)
		{
			currentgun=0;
            previousgun_state = 0;
			seconndryselectedgun=0;
		}

        
        // Navigation starts unlocked here; Update locks it while a slide is in progress.
        buttonsUnlocked = true;
      
    }
	
	// Update is called once per frame
	void Update () 
	{

		coin.text = PlayerPrefs.GetInt ("coins").ToString ();
		if (!Primary) 
		{
			primaryGuns.SetActive (true);
				primaryPanel.SetActive (true);
		}

		if (Primary) 
		{
			primaryGuns.SetActive (false);
			primaryPanel.SetActive (false);

		}


		   // Example: from index 0, next sets currentgun to 1 and a target 8.6 units lower. At 8
		   // units per second the slide takes about 1.1 seconds, after which the buttons unlock
		   // and previousgun_state becomes 1.
		   if(currentgun>previousgun_state)
            {
                        buttonsUnlocked = false;
                       gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,saveguntransform1.transform.position,  8* Time.deltaTime);
                        // MoveTowards returns the target itself once the remaining distance is
                        // within one step, so this comparison is eventually reached.
                        if (gameObject.transform.position == saveguntransform1.transform.position)
                        {
                            buttonsUnlocked = true;
                            previousgun_state = currentgun;
                        }
            }

            if(currentgun<previousgun_state)
            {
                buttonsUnlocked = false;
                  gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,saveguntransform1.transform.position,   8* Time.deltaTime);
                if (gameObject.transform.position == saveguntransform1.transform.position)
                {
                    buttonsUnlocked = true;
                    previousgun_state = currentgun;
                }
            }

            switch (currentgun)
        {
            case 0:
               
                gunname.text = "M1911";
				demage.fillAmount=0.4f;
				firerate.fillAmount=0.2f;
				clip.fillAmount=0.3f;
				buy.SetActive(false);
				equiped.SetActive(true);
                price.text = string.Empty;
                
			break;

			case 1:
               
                gunname.text = "Shot Gun";
				demage.fillAmount=0.6f;
				firerate.fillAmount=0.1f;
				clip.fillAmount=0.2f;
			// Ownership is one ordered PlayerPrefs value: 0 owns neither gun, 1 the shotgun, and 2
			// both, since the sniper check below needs more than 1.
			if(PlayerPrefs.GetInt("secondarygun")<=0)
			{
                    price.text = "5000$";
					buy.SetActive(true);
					equiped.SetActive(false); 
			}

			else
			{
                    price.text = string.Empty;
					buy.SetActive(false);
					equiped.SetActive(true); 
			}
                break;

            case 2:
               
                gunname.text = "Sniper";
				demage.fillAmount=1.0f;
				firerate.fillAmount=0.1f;
				clip.fillAmount=0.2f;
			if(PlayerPrefs.GetInt("secondarygun")<=1)
			{
                    price.text = "12000$";
					buy.SetActive(true);
					equiped.SetActive(false); 
			}

			else
			{
                    price.text = string.Empty;
					buy.SetActive(false);
					equiped.SetActive(true); 
			}
                break;

           
        }
    }

    public void next()
    {
        if (buttonsUnlocked)
        {
            Debug.Log(currentgun);
            if (currentgun < 2)
            {
                currentgun = currentgun + 1;
                saveguntransform.position = new Vector3(transform.position.x, transform.position.y - 8.6f, transform.position.z);
                Debug.Log(saveguntransform.position);
            }
        }
    }

    public void previous()
    {
        if (buttonsUnlocked)
        {
            if (currentgun > 0)
            {
                currentgun = currentgun - 1;
                saveguntransform.position = new Vector3(transform.position.x, transform.position.y + 8.6f, transform.position.z);
            }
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
		// Clearing the controller before assigning it again makes the Animator start over, so the
		// equipped popup replays on each press.
		equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
		equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        switch (currentgun)
        {
            case 0:
                seconndryselectedgun = 0;
                break;

            case 1:
                seconndryselectedgun = 1;
                break;

            case 2:
                seconndryselectedgun = 2;
                break;
        }


    }

    public void buygun()
    {
        // Index 0 has no case, so it is never charged. Example: with 7000 coins, buying index 1
        // leaves 2000 and sets secondarygun to 1; with 4000 coins, the insufficient-funds popup
        // replays instead.
        switch (currentgun)
        {
            case 1:

                if (PlayerPrefs.GetInt("coins")>=5000 )
                {
                    PlayerPrefs.SetInt("secondarygun",1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 5000);
                    PlayerPrefs.SetInt("firsttime",1);
                }

                else
                {
					insuff.GetComponent<Animator>().runtimeAnimatorController = null;
					insuff.GetComponent<Animator>().runtimeAnimatorController= insufficenttext;
				}
                break;

            case 2:

				if (PlayerPrefs.GetInt("coins")>=12000 )
                {
                    PlayerPrefs.SetInt("secondarygun",2);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 12000);
                    PlayerPrefs.SetInt("firsttime",2);
                }

                else
                {
					insuff.GetComponent<Animator>().runtimeAnimatorController = null;
					insuff.GetComponent<Animator>().runtimeAnimatorController= insufficenttext;
				}
                break;

        }
    }
}
