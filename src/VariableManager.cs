/*
 * Holds Inspector-assigned references to arrow, camera, climb, tip and pulse objects, plus the
 * gold, lives and shuriken texts, for other scripts to use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.SceneManagement;

public class VariableManager : MonoBehaviour
{
    public GameObject NejsouSipy;
    public GameObject SipyText;
    public GameObject SipTarget;
    public GameObject SipKamera;
    public GameObject CinematicCanvas;
    public GameObject ClimbButt;
    public GameObject ClimbGui;
    public GameObject Tips;
    public GameObject Pulse_Up;
    public GameObject Pulse_Down;
    public GameObject Pulse_Left;
    public GameObject Pulse_Right;
    public Text GoldText;
    public Text Zivoty;
    public Text TextShuricken;
}
