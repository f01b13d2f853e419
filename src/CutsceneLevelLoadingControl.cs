using UnityEngine;
using System.Collections;

public class CutsceneLevelLoadingControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Resets time scale so the 11-second scaled wait runs at normal speed.
        Time.timeScale = 1;
        StartCoroutine(waiting());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator waiting()
    {

        yield return new WaitForSeconds(11);
        Application.LoadLevel("FPSPrefabSandbox");



    }
}
