// Stand-in for the Unity engine's UI components (UnityEngine.UI) that the game's scripts use; they
// keep what they would show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        /// <summary>The Image on the button's object.</summary>
        public Image image => GetComponent<Image>();
    }
}
