/*
 * Spawns one enemy at each of four points in turn on a coroutine started through callfromhere,
 * unless the player is already dead. The first spawner to start becomes the shared instance.
 * Update only logs, including when exactly three Team1 objects exist.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawnerLvl6 : MonoBehaviour
{

    public FPSPlayer player;
    public GameObject enemy;
    public Transform[] spawnPoints;
    public float spawnTime = 7f;
    public float wait = 7f;
    public static EnemySpawnerLvl6 instance;
    public Transform SpawnPoint1;
    public Transform SpawnPoint2;
    public Transform SpawnPoint3;
    public Transform SpawnPoint4;
    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("EnteringUpdate");

        GameObject[] Team1 = GameObject.FindGameObjectsWithTag("Team1");
        if (Team1.Length == 3)
        {
            Debug.Log("CancellingInvoke");

        }

    }

    public void callfromhere()
    {
        StartCoroutine(Spawn());
    }

    public IEnumerator Spawn()
    {
        if (FPSPlayer.instance.hitPoints <= 0f)
        {

            yield return new WaitForSeconds(0);
            // With the player dead, this cancels any Invoke calls pending on this component and
            // ends without spawning.
            CancelInvoke();
            yield break;
        }
       
        // Scaled-time waits give spawns at 1, 10, 19 and 28 seconds after the start when
        // Time.timeScale is 1.
        yield return new WaitForSeconds(1);
        Instantiate(enemy, SpawnPoint1.position, SpawnPoint1.rotation);

        yield return new WaitForSeconds(9);
        Instantiate(enemy, SpawnPoint2.position, SpawnPoint2.rotation);

        yield return new WaitForSeconds(9);
        Instantiate(enemy, SpawnPoint3.position, SpawnPoint3.rotation);

        yield return new WaitForSeconds(9);
        Instantiate(enemy, SpawnPoint4.position, SpawnPoint4.rotation);


    }


}
