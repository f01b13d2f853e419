/*
 * Spawns enemies from fixed points on a coroutine that something else must start with
 * StartCoroutine. It stops that coroutine once three Team1 objects exist. The first spawner to
 * start becomes the shared instance.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {

	public FPSPlayer player;
	public GameObject enemy;
	public Transform[] spawnPoints;
	public float spawnTime = 7f;
	public float wait = 7f;
	public static EnemySpawner instance;
    public Transform SpawnPoint1;
    public Transform SpawnPoint2;
    // Use this for initialization
    void Start ()
	{
		if (instance == null)
		{
			instance = this;
		}
		
	}
	
	// Update is called once per frame
	void  Update (){
		GameObject[] Team1 = GameObject.FindGameObjectsWithTag("Team1");
		if (Team1.Length ==3)
		{
			// Stops every coroutine on this component, so a running Spawn ends; the tag lookup
			// repeats each frame.
			StopAllCoroutines ();
		}
	
		}

    public IEnumerator Spawn()
    {
        Debug.Log("XSA");
        if (FPSPlayer.instance.hitPoints <= 0f)
        {
            yield return new WaitForSeconds(.5f);
        }

        int spawnPointIndex = Random.Range(0, spawnPoints.Length);

 
   

        for (int i = 0; i < 1; i++)
        {
        

            // Realtime waits ignore Time.timeScale, so the three enemies arrive about 5, 10 and 15
            // real seconds after the start.
            yield return new WaitForSecondsRealtime(5);
            Instantiate(enemy, SpawnPoint1.position, SpawnPoint1.rotation);
        }

        for (int i = 0; i < 2; i++)
        {
       

            yield return new WaitForSecondsRealtime(5);
            Instantiate(enemy, SpawnPoint2.position, SpawnPoint2.rotation);
        }


    }
}
