/*
 * Picks a recommended quality label from the device's graphics and system memory when the scene
 * starts, and provides button handlers that switch Unity's quality level and turn all audio on or
 * off through the global listener volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsSetings : MonoBehaviour {
	public Text RecomendedSettings;
    public Text StartRecoText;
	public GameObject LButton;
	public GameObject MButton;
	public GameObject HButton;


	// Use this for initialization
	void Start () 
	{
		// Each test joins its two memory checks with ||, so the first branch that matches wins.
		// For example, 300 MB of graphics memory with 512 MB of system memory is labelled Low,
		// because the system memory alone qualifies.
		if(SystemInfo.graphicsMemorySize>=0 && SystemInfo.graphicsMemorySize<=256 || SystemInfo.systemMemorySize>=0&& SystemInfo.systemMemorySize<=1024)
		{
			RecomendedSettings.text=string.Format("Low Quality ");

            StartRecoText.text = string.Format("Low Quality ");
		}

		else if(SystemInfo.graphicsMemorySize>256 && SystemInfo.graphicsMemorySize<=512 || SystemInfo.systemMemorySize>1024 && SystemInfo.systemMemorySize<=2048)
		{
			RecomendedSettings.text=string.Format("Medium Quality");

            StartRecoText.text = string.Format("Medium Quality");
		}

		else if(SystemInfo.graphicsMemorySize>512 || SystemInfo.systemMemorySize>2048)
		{
			RecomendedSettings.text=string.Format("High Quality");

            StartRecoText.text = string.Format("High Quality ");
        }

        
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}



    /// <summary>
    /// Levels 0, 3 and 5 are indices into the project's quality level list.
    /// </summary>
    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);
    }

    public void MedQuality()
    {
        QualitySettings.SetQualityLevel(3);
    }


    public void HighQuality()
    {
        QualitySettings.SetQualityLevel(5);
    }

    public void Sound_On()
    {
        AudioListener.volume = 1;
    }

    public void Sound_Off()
    {
        AudioListener.volume = 0;
    }



}
