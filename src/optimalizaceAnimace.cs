/*
 * Switches animation on or off according to distance from the Player-tagged object. Start caches
 * the components and the player, and then Check runs every second. Within DistanceMax everything
 * is enabled, and beyond it everything is disabled. The Animation component is used when present,
 * otherwise the Animator, and child's Animator and those of its direct children follow the same
 * switch.
 */
using UnityEngine;

public class optimalizaceAnimace : MonoBehaviour {
    private Animator animator;
    private Animation animace;
    private Transform Player;
    private float Distance;
    public Transform child; // pro optimalizaci deti v objektu, to je ale primo transform ne animator


    public float DistanceMax = 50;

    void Start () {
        animator = GetComponent<Animator>();
        animace = GetComponent<Animation>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InvokeRepeating("Check", 1f, 1f);   //po 1s repeat optimalizace
    }

    void Check() {      
        Distance = Vector3.Distance(transform.position, Player.transform.position);
        // Only strictly below DistanceMax counts as near, so with the default 50 a player exactly
        // 50 units away turns animation off.
        if (Distance < DistanceMax) {
            if (animace != null) {
                animace.enabled = true;
            } else {
                animator.enabled = true;
            }     
            if (child != null) {
                child.GetComponent<Animator>().enabled = true;
                foreach (Transform childTransform in child) {
                    childTransform.GetComponent<Animator>().enabled = true; //jelikoz dany nad-objekt je vice nez Animator, je nutny pouzit .GetComponent
                }
            }           
        }
        else {
            if (animace != null) {
                animace.enabled = false;
            }
            else {
                animator.enabled = false;
            }
            if (child != null) {
                child.GetComponent<Animator>().enabled = false;
                foreach (Transform childTransform in child) {
                    childTransform.GetComponent<Animator>().enabled = false;
                }
            }
        }
    }
}
