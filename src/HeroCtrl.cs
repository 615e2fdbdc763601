using UnityEngine;

/// <summary>
/// The player's hero: traps and explosions lower its health, and when it is gone the GUI shows the
/// death screen.
/// </summary>
public class HeroCtrl : MonoBehaviour {

    public float zivoty = 300; //zdravi hrdiny
    public guiskript GUIskript;

    // past.cs calls it with its int damage; explosionForce.cs sends "utok" upwards with a float.
    public void utok(float dmg) {
        zivoty -= dmg;
        if (zivoty <= 0) {
            GUIskript.dead();
        }
    }
}
