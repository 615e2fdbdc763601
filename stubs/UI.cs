// Stand-in for the Unity engine's UI components, not the engine itself: they keep what the scripts
// set and read, and draw nothing.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Image : MonoBehaviour
    {
    }
}
