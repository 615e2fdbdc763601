/*
 * When the player or a thrown shuriken enters, sets each listed object's active state from volba,
 * then disables this trigger so it fires once.
 */
using UnityEngine;

public class TutorialTriggers : MonoBehaviour
{
    public GameObject[] objekty;
    public bool[] volba;
    public guiskript GUIskript;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" || col.tag == "shurikenHozenej")
        {
            if (GUIskript != null)
            {
                print("GUIskript.vytahnoutLuk()");
            }

            for (int a = 0; a < objekty.Length; a++)
            {
                if (objekty[a] != null)
                {
                    // volba[a] pairs with objekty[a], so volba needs at least as many entries as
                    // objekty.
                    objekty[a].SetActive(volba[a]);
                }
            }

            gameObject.SetActive(false);
        }
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
}
