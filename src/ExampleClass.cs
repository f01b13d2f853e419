using UnityEngine;

public class ExampleClass : MonoBehaviour
{
    /// <summary>
    /// Translate defaults to local space, so the object's rotation steers the motion.
    /// </summary>
    void Update()
    {
        // This script will translate your GameObject along the x axis at a rate of 5 units per second
        transform.Translate(Time.deltaTime * 5, 0, 0);
    }
}
