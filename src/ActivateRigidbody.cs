/*
 * Lets a caller drop this object by handing its Rigidbody back to physics.
 */
using UnityEngine;

public class ActivateRigidbody : MonoBehaviour
{
    Rigidbody rb;

    public float speed;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    public void RigidbodyActive()
    {
        rb.isKinematic = false;
        rb.velocity = Vector3.down * speed;
    }
}
