using UnityEngine;

public class CutSceneAds : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Hides the banner shown under the same name in the menu.
        admob.Admob.Instance().removeBanner("defaultBanner");

    }
	
	
}
