using UnityEngine;

/// <summary>
/// A trigger on the "Cinematic" layer that shows its cinematic once, when the player enters it or
/// the arrow's aim ray (move.cs) hits it.
/// </summary>
public class CinematicCameraScript : MonoBehaviour
{
    public bool PlayerEnter;
    public GameObject Cinematic;

    public void CinematicCameraEvent()
    {
        PlayerEnter = true;
        Cinematic.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !PlayerEnter)
        {
            CinematicCameraEvent();
        }
    }
}
