// Stand-ins for the outside assets that the scripts name, not the assets themselves: the touch
// controls' ETCInput, the standard assets' bloom image effect (it draws nothing here), and the AI
// example's hit component. Their other namespaces are only named in using lines.
using UnityEngine;

public static class ETCInput
{
    // Hands on to the engine stand-in's input.
    public static bool GetButtonDown(string buttonName) => Input.GetButtonDown(buttonName);
    public static float GetAxis(string axisName) => Input.GetAxis(axisName);
}

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour
    {
        public float intensity = 1f;
    }
}

namespace AIBehaviorExamples
{
    public class ExampleGotHitComponent : MonoBehaviour
    {
        public Transform Hip;
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
}
