/*
 * Runs the grenade and health shop. gernaid and health hide the gun selection panel and show the
 * matching model, name and add button, and backbuttonGernaid returns to the panel. The buy methods
 * spend coins from PlayerPrefs to raise a stored count. Update redraws the coin balance every
 * frame, so a purchase shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSelectionController : MonoBehaviour 
{
    public GameObject gunselectionPanel;
    public GameObject gernaidaddbutton;
    public GameObject gerhealthpanel;
    public GameObject healthaddbutton;
    public GameObject gernaidmodel;
    public GameObject healthmodel;
    public GameObject healthname;
    public GameObject gernaidname;

    public Text coinsammount;

	public GameObject insuff;
	public GameObject equippedan;
	public GameObject insuff1;
	public GameObject equippedan1;
	public RuntimeAnimatorController insufficenttext;
	public RuntimeAnimatorController equippedtext;
    // Use this for initialization
    void Start () 
	{
		
    }
	
	// Update is called once per frame
	void Update () 
	{
        coinsammount.text = PlayerPrefs.GetInt("coins").ToString();
    }

  public void gernaid()
    {
        // gernaid and health set the same objects with the grenade and health sides swapped, so
        // gerhealthpanel stays on for both.
        gernaidmodel.SetActive(true);
        healthmodel.SetActive(false);
        gunselectionPanel.SetActive(false);
        gernaidaddbutton.SetActive(true);
        gerhealthpanel.SetActive(true);
        gernaidname.SetActive(true);
        healthaddbutton.SetActive(false);
        healthname.SetActive(false);
        

        
    }
  public void health()
    {
       
        gernaidmodel.SetActive(false);
        healthmodel.SetActive(true);
        gunselectionPanel.SetActive(false);
        gernaidaddbutton.SetActive(false);
        healthaddbutton.SetActive(true);
        gerhealthpanel.SetActive(true);
        gernaidname.SetActive(false);
        healthname.SetActive(true);
      
    }

    public void backbuttonGernaid()
    {    
		// Clearing these controllers stops the popups on insuff1 and equippedan1; the buy methods
		// below play their popups on insuff and equippedan.
		insuff1.GetComponent<Animator>().runtimeAnimatorController = null;
		equippedan1.GetComponent<Animator>().runtimeAnimatorController = null;
        gernaidmodel.SetActive(false);
        healthmodel.SetActive(false);
        gunselectionPanel.SetActive(true);
        
        gernaidaddbutton.SetActive(false);
        healthaddbutton.SetActive(false);

    }

    public void back()
    {
        // Loads the scene by name, so "LevelSelection" must be in the build settings.
        Application.LoadLevel("LevelSelection");
    }
    /// <summary>
    /// Example: 6000 coins buys one grenade, leaving 1000 and adding 1 to "gerNum"; with 4999
    /// coins, the insufficient popup replays. Assigning null first makes the Animator restart the
    /// controller.
    /// </summary>
    public void buy_gernaid()
    {
        if(PlayerPrefs.GetInt("coins")>=5000)
        {
            PlayerPrefs.SetInt("gerNum", PlayerPrefs.GetInt("gerNum") + 1);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 5000);
			equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
			equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        }

        else
        {
			insuff.GetComponent<Animator>().runtimeAnimatorController = null;
			insuff.GetComponent<Animator>().runtimeAnimatorController= insufficenttext;
		}
    }

    public void buy_health()
    {
        // Same flow as buy_gernaid at 20000 coins, adding 1 to "healNum".
        if (PlayerPrefs.GetInt("coins") >= 20000)
        {
            PlayerPrefs.SetInt("healNum", PlayerPrefs.GetInt("healNum") + 1);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 20000);
			equippedan.GetComponent<Animator>().runtimeAnimatorController = null;
			equippedan.GetComponent<Animator>().runtimeAnimatorController = equippedtext;
        }

        else
        {
			insuff.GetComponent<Animator>().runtimeAnimatorController = null;
			insuff.GetComponent<Animator>().runtimeAnimatorController = insufficenttext;
		}
    }
    
}
