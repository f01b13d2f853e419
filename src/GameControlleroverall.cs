using UnityEngine;

public class GameControlleroverall : MonoBehaviour 
{
	/// <summary>
	/// Static, so the value outlives scene loads; Start resets it to false each time a scene with
	/// this component opens.
	/// </summary>
	public static bool fireRecognize = false;

	// Use this for initialization
	void Start () 
	{
        fireRecognize = false;

    }
}
