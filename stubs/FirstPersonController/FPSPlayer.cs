// Stand-in for the first-person controller's player script (not in this project): the player's
// health, which regenerates while regenerateHealth is on, and its walker.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    const float maximumHitPoints = 100f;
    const float regenerationPerSecond = 10f;

    public static FPSPlayer instance;
    public float hitPoints = maximumHitPoints;
    public bool regenerateHealth;
    public FPSWalker FPSWalkerComponent;

    void Awake()
    {
        instance = this;
        FPSWalkerComponent = GetComponent<FPSWalker>();
    }

    void Update()
    {
        if (regenerateHealth && hitPoints < maximumHitPoints)
        {
            hitPoints = System.Math.Min(maximumHitPoints, hitPoints + regenerationPerSecond * Time.deltaTime);
        }
    }
}
