// Stand-in for the Unity engine: the UI components that the scripts fill.
namespace UnityEngine.UI;

public class Image : Component
{
    public float fillAmount = 1;
}

public class Text : Component
{
    public string text;
}
