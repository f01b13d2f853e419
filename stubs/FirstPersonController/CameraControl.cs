// Stand-in for the first-person controller's camera script (not in this project): on the main
// camera, it points at the player's object.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
}
