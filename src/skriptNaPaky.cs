using UnityEngine;

/// <summary>
/// Sits on the root of a group of levers and counts the pulled ones; when all are pulled, the root
/// opens.
/// </summary>
public class skriptNaPaky : MonoBehaviour {

    public int pocetPak = 1; //kolik pak je treba zatahnout
    private int zatazeno;

    public void pridat() {
        zatazeno++;
        if (zatazeno == pocetPak) {
            GetComponent<Animation>().Play();
        }
    }
}
