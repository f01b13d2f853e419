/*
 * Shows a medium-rectangle banner at middle left on menu start unless the "Ads Removed" key
 * exists, whatever its value.
 */
using UnityEngine;

public class MenuAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey("Ads Removed"))
        {
            
        }
        else
        {
        admob.Admob.Instance().removeBanner("defaultBanner");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
	}
	
	
}
