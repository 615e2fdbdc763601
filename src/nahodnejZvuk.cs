/*
 * Plays a randomly chosen clip from Klipy on its AudioSource once, at start.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class nahodnejZvuk : MonoBehaviour {

    public AudioClip[] Klipy;



    void Start () {
        GetComponent<AudioSource>().clip = Klipy[Random.Range(0, Klipy.Length)];
        GetComponent<AudioSource>().Play();
    }
}
