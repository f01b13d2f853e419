using UnityEngine;

/// <summary>
/// Spins the preview model at 15 degrees per second; the object's tag picks the axis and direction.
/// </summary>
public class gunrotation : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// Resets timeScale in case a paused scene left it at zero, which would freeze the
		// deltaTime-based rotation.
		Time.timeScale = 1;
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(this.gameObject.tag=="shoort")
		{
			transform.Rotate((15* Time.deltaTime),0, 0);
		}
		else if(this.gameObject.tag=="Pistol")
		{
			transform.Rotate(Vector3.up * Time.deltaTime * 15);
		}

		else
		{
			transform.Rotate(Vector3.down * Time.deltaTime * 15);
		}
	}
}
