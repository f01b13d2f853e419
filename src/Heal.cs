/*
 * Turns on the player's health regeneration each time this component becomes enabled.
 */
using UnityEngine;

public class Heal : MonoBehaviour
{
    private void OnEnable()
    {
        FPSPlayer.instance.regenerateHealth = true;
    }
}
