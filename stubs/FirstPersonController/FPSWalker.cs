// Stand-in for the first-person controller's walker (not in this project), named after the player's
// FPSWalkerComponent field: it holds the player's capsule.
using UnityEngine;

public class FPSWalker : MonoBehaviour
{
    public CapsuleCollider capsule;

    void Awake()
    {
        capsule = GetComponent<CapsuleCollider>();
    }
}
