// Stand-in for Unity's UI components (UnityEngine.UI): not Unity, only the members the game
// scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public float fillAmount = 1; public Sprite sprite; public Color color = Color.white; }
    public class Toggle : Behaviour { public bool isOn; }
}
