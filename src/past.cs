using UnityEngine;

/// <summary>
/// A trap that falls when an arrow hits it and damages the player who touches it.
/// </summary>
public class past : MonoBehaviour {

    private bool done;
    public int Dmg = 100; //dmg hodnota trapu

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Other) {
        // An arrow drops the trap and untags it after 3 s.
        if (Other.tag == "Arrow") { //kdyz se stridat budou, tak se trap spadne
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<AudioSource>().Play();
            done = true;
            Invoke("vypni", 3);
        }
        // Once an arrow has dropped the trap, touching it no longer damages the player.
        if (Other.tag == "Player" && !done) {
            GetComponent<AudioSource>().Play();
            Other.GetComponent<HeroCtrl>().utok(Dmg);
        }
    }

    void vypni() {tag = "Untagged"; }

}
