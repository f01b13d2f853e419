/*
 * Preloads build index 1 with activation held back, shows its progress, and activates it when
 * LoadThisLevel is called after loading finishes.
 */
using UnityEngine;



using UnityEngine.UI;


public class LoadLevel : MonoBehaviour 
{
  
    public Text progressText;

   

    AsyncOperation ao;

    // Use this for initialization
    void Start()
    {

        ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        ao.allowSceneActivation = false;
    }



    // Update is called once per frame
    void Update()
    {
        
        progressText.text = ao.progress.ToString();

    }

    public void LoadThisLevel()
    {
        // With activation held back, Unity stops progress at 0.9, so this value means the load is
        // done.
        if (ao.progress == 0.9f)
        {
            Debug.Log(ao.progress);
            ao.allowSceneActivation = true;
        }
    }
}
