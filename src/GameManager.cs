/*
 * Keeps one cross-scene store of menu and gameplay choices. Awake keeps the first copy alive
 * across loads and destroys later ones. Start clears the level and the headshot count, and Update
 * copies the chosen primary gun each frame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public int selectedLevel;
    public int SelectedGun;
    public bool FromGunSelection;
    public bool fromlevelselection;
    public int gunselectedManager;
    public bool FromGameplay;

    // Use this for initialization
    void Start()
    {
        selectedLevel = 0;
        PlayerPrefs.SetInt("headshot", 0);
    }
    // Update is called once per frame
    void Update()
    {
        gunselectedManager = Gunnext.primaryselectedgun;
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
