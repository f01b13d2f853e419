using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public Button[] LevelButtons;
	public Sprite lockImage;
	// Use this for initialization
	void Start () 
	{
		// Level 1 is always unlocked. The loop starts at index 1, so button 0 (level 1) is never
		// locked, and button i (level i+1) is checked against the key "Level"+(i+1).
		PlayerPrefs.SetInt ("Level1", 1);
		for (int i = 1; i < LevelButtons.Length; i++) 
		{
			if ((PlayerPrefs.GetInt ("Level" + (i + 1))) == 1) 
			{
				
				LevelButtons [i].interactable = true;
			} 
			else
			{
				LevelButtons [i].interactable = false;
				LevelButtons [i].image.sprite = lockImage;
			}



			
		}

		
	}
	
	
}
