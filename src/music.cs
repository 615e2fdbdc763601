/*
 * Picks one of klipy at random at start and plays it on the AudioSource.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class music : MonoBehaviour {

    public AudioClip[] klipy;

	void Start () {
        GetComponent<AudioSource>().clip = klipy[Random.Range(0, klipy.Length)];
        GetComponent<AudioSource>().Play();
    }    
}
