using UnityEngine;

public class Falling : MonoBehaviour {
    public GameObject soldier;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Sets the global time scale every frame, halving speed game-wide.
        Time.timeScale = 0.5f;
        // Moves one unit down per frame, regardless of time scale.
        transform.Translate(0, -1, 0);
	}
}
