/*
 * On spawn, plays a random explosion clip other than the previous explosion's, then damages and
 * pushes everything in radius. Unless Timeoff is set, the object destroys itself after waitTime.
 */
using UnityEngine;
public class explosionForce : MonoBehaviour
{
    public float radius = 5f;
    public float power = 200f;
    public float waitTime = 5f;
    public float damage = 150f;
    private AudioSource myaudio;
    public AudioClip[] explodeSounds;
    public bool Timeoff;
    private Vector3 explosionPos;
    private Collider[] colliders;
    private static AudioClip posledniZvuk;

    void Start()
    {
        myaudio = GetComponent<AudioSource>();
        if (!Timeoff)
        {
            Destroy(gameObject, waitTime);
        }

        // Each explosion has its own copy of the prefab's clips, so the clip that the last explosion
        // played is moved into slot 0 first.
        int posledni = System.Array.IndexOf(explodeSounds, posledniZvuk);
        // 0 means the clip is already in slot 0, and -1 means this array lacks it.
        if (posledni > 0)
        {
            explodeSounds[posledni] = explodeSounds[0];
            explodeSounds[0] = posledniZvuk;
        }

        // Integer Random.Range excludes its upper bound, and it starts at 1, so slot 0, the
        // previous clip, is never picked.
        int index = Random.Range(1, explodeSounds.Length);
        myaudio.clip = explodeSounds[index];
        myaudio.pitch = 0.9f + 0.1f * Random.value;
        myaudio.PlayOneShot(myaudio.clip);

        explodeSounds[index] = explodeSounds[0];
        explodeSounds[0] = myaudio.clip;
        posledniZvuk = myaudio.clip;

        explosionPos = transform.position;
        colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            // Every collider in range gets utok, the player included; only the push skips
            // Player-tagged bodies.
            hit.transform.SendMessageUpwards("utok", damage, SendMessageOptions.DontRequireReceiver);
            if (hit.GetComponent<Rigidbody>() != null && hit.tag != "Player")
            {
                Rigidbody rb = hit.GetComponent<Rigidbody>();
                // With the default power of 200 the force is 17000, and the upward modifier 3.0
                // lifts bodies.
                rb.AddExplosionForce(power * 85f, explosionPos, radius, 3.0F);
            }
        }
    }
}
