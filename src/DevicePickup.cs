using UnityEngine;

public class DevicePickup : MonoBehaviour {

	// Component cached in Start().
	private Transform myTransform;

	//Our FPSPlayer component (cached) -- will be given to us via PickUpItem().
	private FPSPlayer FPSPlayerComponent;
	[Tooltip("Sound to play when picking up this item.")]
	public AudioClip pickupSound;
    [Tooltip("If not null, this texture used for the pick up crosshair of this item.")]
    public Texture2D healthPickupReticle;
    [Tooltip("True if this pickup should disappear when used/activated by player.")]
    public bool removeOnUse = true; 

	// Initialize the cached component then have the camera ignore collisions with myself.
	void Start () {
		//Cache my transform for use in the colliding function
       	myTransform = transform;

       	//Cache the FPSPlayer component from First Person Clamp
       	//Note: you can use GetComponent<> on your main camera, because its holding Cameracontrol and the Cameracontrol is holding
       	//the playerObj... this way you don't need to in editor assign your FPSPlayer script!
       	FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl> ().playerObj.GetComponent<FPSPlayer> ();
		
		//Ignore collisions between this item and the player.
		Physics.IgnoreCollision(myTransform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true);

	}

	// Called from FPSPlayer script, it gives us the FPS player component!
	void PickUpItem (GameObject user) {
        // Replaces the player cached in Start with the one that used this pickup.
        FPSPlayerComponent = user.GetComponent<FPSPlayer>();

        // With removeOnUse false, using the pickup does nothing more.
        if (removeOnUse)
        {
            // Clears gm.instance.pdaDevice, then switches to the level chosen in GameManager, then
            // destroys this pickup.
            gm.instance.pdaDevice = null;
            gm.instance.switchforlevel(GameManager.instance.selectedLevel);
            Destroy(gameObject);
        }


    }
}
