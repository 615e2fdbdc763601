/*
 * Drives one projectile in two modes chosen by hvezdice. With hvezdice set, FixedUpdate pushes the
 * Rigidbody along the main camera's forward axis and Update counts cas down until pade turns
 * gravity on. In that mode each OnCollisionEnter either bounces the object, reversing speed and
 * adding sideways drift while counter lasts, or freezes it. Without hvezdice, the object chases
 * its root, which Start places at VznikSipCamera and Update pushes forward, while a raycast may
 * start a cinematic or a slow-motion shot. kameraNum toggles that shot and kameraKonec ends it,
 * while the trigger and collision handlers stop the flight, attach the object to what it hit or
 * destroy it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class move : MonoBehaviour {

    /// <summary>
    /// Set by any counted collision; from then on Update skips the raycast checks and the chase
    /// movement.
    /// </summary>
    private bool stop;
    /// <summary>
    /// Set once the object freezes in hvezdice mode or sticks in a "barb" target; it ends the cas
    /// countdown and rotation in Update and makes a second "barb" hit return early.
    /// </summary>
    private bool stop1;
    /// <summary>
    /// Set by pade; after that FixedUpdate no longer overrides the velocity, so gravity takes over.
    /// </summary>
    private bool stop2;
    public bool leva;
    public bool prava;
    public bool cerveny;
    public Transform target;
    public Transform VznikSipCamera; //slouzi pro nastaveni rotace sipu hned po vzniku (jen v zoomu skladace)
    public float speed;
    private Transform root;
    public AudioClip[] Klipy;
    private AudioSource audio;
    private float step;
    public bool hvezdice;
    private Rigidbody rb;
    private bool sipmove = true;
    /// <summary>
    /// odraz turns on after the first bounce; odrazFloat is the signed sideways speed that
    /// FixedUpdate then adds each step.
    /// </summary>
    private bool odraz;
    private float odrazFloat;
    public Animation animace;
    public float OdchylkaLetu = 4f;
    /// <summary>
    /// Bounces left before a collision freezes the object in hvezdice mode; Start rerolls it and
    /// pade sets it to 0.
    /// </summary>
    private int counter = 4;
    /// <summary>
    /// Seconds of hvezdice flight left before pade turns gravity on; Update counts it down and each
    /// bounce stretches it.
    /// </summary>
    private float cas = 0.6f;
    public int damage = 100; //dmg sipu
    private Vector3 locVel;
    public GameObject Kamera; //Kamera sipu
    public GameObject impactEffect;  //particle system po impactu
    public GameObject spawnpoint;

    private Camera HlavniKamera;
    private bool KameraKonec;
    /// <summary>
    /// True while the slow-motion shot is on; several handlers check it before touching Kamera.
    /// </summary>
    private bool KameraZapnuta;
    public GameObject Matros;

    public LayerMask layerMask;
    private bool zoomTest; //pro pasti, aby se nespoustel check na "restore movement"
    private GameObject AttackButton;
    private Image CrosHair;
    /// <summary>
    /// Remembers that kameraNum hid a visible crosshair, so the crosshair is shown again only in
    /// that case.
    /// </summary>
    private bool CrosHairBool;
    public bool enemy;

    Ray ray;
    RaycastHit hitInfo;

    void Start() {
        if (!enemy) {
            // With damage 100 and dmgLuk 30, diff 1 gives 130, diff 0 gives 160 and any other
            // value gives 115, because the halving is integer division (dmgLuk 31 also gives 115).
            if (PlayerPrefs.GetInt("diff") == 1) {
                damage += PlayerPrefs.GetInt("dmgLuk");
            } else if (PlayerPrefs.GetInt("diff") == 0) {
                damage += PlayerPrefs.GetInt("dmgLuk") * 2;
            } else {
                damage += PlayerPrefs.GetInt("dmgLuk") / 2;
            }
        }

        CrosHair = GameObject.FindGameObjectWithTag("CrosHair").GetComponent<Image>();
        HlavniKamera = Camera.main;
        root = transform.root;
        if (hvezdice && Kamera != null) { // jelikož už a i s tím že je používaná original kamera není takový bordel, můžu si dovolit nastavit jakoukoliv hodnotu na random
            // Integer RandomRange excludes the upper bound, so i is 0–23 and the shot starts with
            // a chance of 1 in 24; forcing 1 in the tutorial scene means it never starts there.
            int i = Random.RandomRange(0, 24);
            if (SceneManager.GetActiveScene().name == "0_Combat tutorial") { i = 1; } //pro tutorial
   
            if (i == 0) {
                // The end is scheduled together with the start so the slow motion always finishes;
                // Invoke delays count scaled time, so at a time scale of 0.4 they last longer in
                // real seconds.
                Invoke("kameraNum", 0.05f);
                Invoke("kameraKonec", 4f);
            }
        }
        
        // Bounces allowed are 0 to 3; with 0 the first counted collision already freezes the
        // object.
        counter = Random.RandomRange(0, 4);
        audio = GetComponent<AudioSource>();
        if (!enemy) {
            if (hvezdice) {
                rb = GetComponent<Rigidbody>();
                Destroy(gameObject, 10f);
                Destroy(root.gameObject, 11f);
            }
            else {
                // Holds off the raycast checks in Update for the first 0.2 s, until ZoomTestOn
                // clears the flag.
                zoomTest = true;
                Invoke("ZoomTestOn", 0.2f);
                // Detaching first lets the old root move to VznikSipCamera without carrying this
                // object along, so the chase in Update starts from where this object spawned.
                transform.parent = null;
                root.transform.position = VznikSipCamera.position;
                root.transform.eulerAngles = VznikSipCamera.eulerAngles;
                Destroy(gameObject, 30f);
                Destroy(root.gameObject, 31f);
            }
        } else if (enemy) {
            // Enemy objects get a fixed 6 s lifetime, skip the damage scaling and start raycasting
            // without the 0.2 s delay.
            Destroy(root.gameObject, 6f);
        } 
        if (cerveny) {
            Matros.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(2f, 0.0f, 2f)); //zaru

        }
    }

    private void kameraNum() {
        // Cancels any other pending toggle, so the state flips only once even when a direct call
        // and scheduled calls overlap.
        CancelInvoke("kameraNum");
      
        // Kamera's active state sets the direction: inactive turns slow motion on and active turns
        // it off, so every call flips it.
        if (!Kamera.activeSelf) {
            if (CrosHair.enabled) {
                CrosHair.enabled = false;
                CrosHairBool = true;
            }
            KameraZapnuta = true;
            Time.timeScale = 0.4f;

            HlavniKamera.enabled = false;
            // Bloom moves to whichever camera is rendering, but only when the Bloom preference is
            // 1.
            if (PlayerPrefs.GetInt("Bloom") == 1) {
                HlavniKamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
                Kamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
            }
            if (SceneManager.GetActiveScene().name == "3_Village") { Kamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().intensity = 0.3f; } //na vesnici je pouze standardni kamera, ale bloom ma a vlastni asi 50intensity
            Kamera.SetActive(true);
        }
       else {
            if (CrosHairBool) { CrosHair.enabled = true; }
            Time.timeScale = 1f;
            KameraZapnuta = false;
            HlavniKamera.enabled = true;
            if (PlayerPrefs.GetInt("Bloom") == 1) {
                HlavniKamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
                Kamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
            }
            Kamera.SetActive(false);
        }
    }

    /// <summary>
    /// Hard end of the slow motion, scheduled with the start; it restores time scale, the main
    /// camera and the crosshair whatever state the toggle is in.
    /// </summary>
    private void kameraKonec() {
        Time.timeScale = 1f;
        if (CrosHairBool) { CrosHair.enabled = true; }
        CancelInvoke("kameraNum");
        KameraZapnuta = false;
        HlavniKamera.enabled = true;
        if (Kamera != null) { Kamera.SetActive(false);}
        if (PlayerPrefs.GetInt("Bloom") == 1) {
            HlavniKamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
            if (Kamera != null) { Kamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;}
        }
    }

    private void pade() {
        // Runs once; setting counter to 0 makes the next counted collision freeze the object
        // instead of bouncing it.
        if (!stop2) {
            rb.useGravity = true;
            counter = 0;
            stop2 = true;
        }
    }

    void FixedUpdate() {
        if (!stop2) {
            if (hvezdice) {
                // Velocity comes from the main camera's forward axis at every physics step, so the
                // flight follows where the camera looks; after a bounce speed is negative and the
                // object flies back along that axis.
                rb.velocity = HlavniKamera.transform.forward * speed;
                // Inside FixedUpdate, Time.deltaTime gives the fixed step; the shifts use the
                // local right axis, the bounce drift plus a constant OdchylkaLetu offset for leva
                // or prava.
                if (odraz) { transform.Translate(Vector3.right * odrazFloat * Time.deltaTime, Space.Self); }
                if (leva) { transform.Translate(Vector3.right * -OdchylkaLetu * Time.deltaTime, Space.Self); }
                if (prava) { transform.Translate(Vector3.right * OdchylkaLetu * Time.deltaTime, Space.Self); }
            }
        }     
    }
    private void ZoomTestOn() { zoomTest = false; } 

    void Update() {
        if (!hvezdice) { 
            if (!stop) {
                if (!zoomTest) {
                    ray = new Ray(transform.position, transform.forward);
                    // Looks up to 500 units ahead on layerMask layers only; with no hit the flag
                    // stays clear and the check repeats next frame.
                    if (Physics.Raycast(ray, out hitInfo, 500, layerMask)) {
                        // A cinematic trigger whose PlayerEnter is still false fires once; the
                        // return also skips this frame's movement below.
                        if (hitInfo.collider.gameObject.layer == LayerMask.NameToLayer("Cinematic") && !hitInfo.transform.GetComponent<CinematicCameraScript>().PlayerEnter) {
                            hitInfo.transform.GetComponent<CinematicCameraScript>().CinematicCameraEvent();
                            zoomTest = true;
                            return;
                        }
                        else if (HlavniKamera.fieldOfView < 60 && Kamera != null) {
                            int i = Random.RandomRange(0, 3);
                            if (i == 0) {
                                Invoke("kameraNum", 0.3f);
                                Invoke("kameraKonec", 5f);
                            }
                            zoomTest = true;
                        }
                    }
                }
            }       
        }
        if (KameraZapnuta) {
            if (ETCInput.GetButtonDown("Attack") || ETCInput.GetButtonDown("weaponShuriken") || ETCInput.GetAxis("VerticalFreeLook") > 0) {
                // KameraZapnuta stays set here, so KameraKonec keeps this early exit by input from
                // running more than once.
                if (!KameraKonec) {
                    Time.timeScale = 1f;
                    if (CrosHairBool) { CrosHair.enabled = true; }
                    CancelInvoke("kameraNum");
                    KameraKonec = true;
                    HlavniKamera.enabled = true;
                    Kamera.SetActive(false);
                    if (PlayerPrefs.GetInt("Bloom") == 1) {
                        HlavniKamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
                        Kamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
                    }
                }
            }
        }
        if (hvezdice) {
            if (!stop1) {
                cas -= Time.deltaTime;
                // cas starts at 0.6 s, and pade turns gravity on when it runs out.
                if (cas <= 0f) { pade(); }
                // Keeps the object facing along its velocity, also after gravity takes over.
                transform.rotation = Quaternion.LookRotation(rb.velocity);
            }      
        }
        else {
            if (!stop) {
                // The object moves at speed toward its root while the root moves 16 units per
                // second along its own forward axis, so the object trails a point running ahead of
                // it and keeps looking at it.
                step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, root.position, step);
                root.transform.Translate(Vector3.forward * 16f * Time.deltaTime);
                transform.LookAt(root);
            }
        }  
    }

    void OnTriggerEnter(Collider other) {
        if (other.name == "Switch" || other.tag == "past") { 
            transform.parent = other.gameObject.GetComponent<Transform>();
            // Renaming to SwitchDone stops the name test from matching this collider again,
            // although a "past" tag still matches.
            other.name = "SwitchDone";

            // The animation plays on the collider's own object or, when that has none, on its
            // parent.
            if (other.GetComponent<Animation>() == null) {
                other.transform.parent.GetComponent<Animation>().Play();
            }
            else {
                other.GetComponent<Animation>().Play();
            }

            other.GetComponent<AudioSource>().Play();
            if (other.transform.root.GetComponent<skriptNaPaky>() != null) {
                other.transform.root.GetComponent<skriptNaPaky>().pridat();
            }
        }
        // A "sud" hit removes a non-hvezdice object after 0.1 s, first switching a running shot
        // back through kameraNum.
        if (other.tag == "sud") {
            zoomTest = true;
            if (!hvezdice) {
                animace.Stop();
                if (KameraZapnuta) {
                    if (Kamera.activeSelf) {
                        kameraNum();
                    }
                }
                Destroy(root.gameObject, 0.1f);
                Destroy(gameObject, 0.1f);
            }
        }
        if (other.tag == "barb" && !enemy) {
            // hvezdice objects also play Klipy[3] and freeze after 0.01 s through stopInvoke.
            if (hvezdice) {
                animace.Stop();
                audio.clip = Klipy[3];
                audio.Play();
                Invoke("stopInvoke", 0.01f);        
            }
            zoomTest = true; 
            // Pending toggles are cancelled; if the shot is on, Kamera's animation plays and
            // kameraNum switches it back after 1 s of scaled time.
            CancelInvoke("kameraNum");
            if (KameraZapnuta) {
                if (Kamera.activeSelf) {
                    Kamera.GetComponent<Animation>().Play();
                    Invoke("kameraNum", 1f);
                }
            }
            // From here the object attaches only once: disabling every box collider and setting
            // stop1 keep later hits from re-parenting it.
            if (stop1) { return; }
            foreach (BoxCollider a in GetComponents<BoxCollider>()) { a.enabled = false; };
            stop1 = true;
            animace.Stop();
            Invoke("stopInvoke", 0.03f);
            // GetComponentInChildren<Transform> returns the hit object's own transform, so
            // GetChild(i) walks its direct children. Hip is reassigned on every pass, so with
            // ExampleGotHitComponent the object ends on the last child only if that child's name
            // matches, otherwise on Hip. Without that component the last matching child wins, and
            // with no children the parent is unchanged.
            childCount = other.transform.childCount;
            for (int i = 0; i < childCount; i++) {
                if (other.GetComponent<AIBehaviorExamples.ExampleGotHitComponent>()) { transform.parent = other.GetComponent<AIBehaviorExamples.ExampleGotHitComponent>().Hip; }
                if (other.gameObject.GetComponentInChildren<Transform>().GetChild(i).name.StartsWith("BarbarianP") || other.gameObject.GetComponentInChildren<Transform>().GetChild(i).name.StartsWith("Hip") || (other.gameObject.GetComponentInChildren<Transform>().GetChild(i).name.StartsWith("MUMMY_")) || (other.gameObject.GetComponentInChildren<Transform>().GetChild(i).name.StartsWith("ElfP"))) {
                    transform.parent = other.gameObject.GetComponentInChildren<Transform>().GetChild(i);
                }
            }
        }
    }

    /// <summary>
    /// Freezes the object in place: disabling the component stops Update and FixedUpdate, and the
    /// kinematic Rigidbody holds still. Cancelling its own pending calls means the two calls
    /// scheduled by a hvezdice "barb" hit run only once.
    /// </summary>
    public void stopInvoke()
    {
        CancelInvoke("stopInvoke");
        enabled = false;
        stop = true;
        stop1 = true;
        GetComponent<Rigidbody>().isKinematic = true;
        animace.Stop();
    }

    /// <summary>
    /// Child count of the last "barb" target, used only by the attach loop in OnTriggerEnter.
    /// </summary>
    int childCount;

    void OnCollisionEnter(Collision coll) {
        // Hits on "barb" objects and on layers 10, 22 and 13 are ignored here.
        if (coll.gameObject.tag != "barb" && coll.gameObject.layer != 10 && coll.gameObject.layer != 22 && coll.gameObject.layer != 13) {
            if (!enemy) {
                if (coll.gameObject.layer == 8) { return; } // na minimap
            }
            zoomTest = true;
            StopAllCoroutines();
            if (hvezdice) {
                // Integer RandomRange(0, 2) picks Klipy[0] or Klipy[1].
                audio.clip = Klipy[Random.RandomRange(0, 2)];
                audio.Play();        
            }
            else {
                animace.Stop();
                audio.clip = Klipy[0];
      
                // The impact sound is skipped when the object hit is tagged Player.
                if (!coll.gameObject.CompareTag("Player")) {
                    audio.Play();
                }
      
                CancelInvoke("kameraNum");
                if (KameraZapnuta) {
                    if (Kamera.activeSelf) {
                        // If the shot is on, Kamera's "OddaleniKamSip" clip plays at double speed
                        // and kameraNum switches back 0.5 s later.
                        Kamera.GetComponent<Animation>()["OddaleniKamSip"].speed = 2f;
                        Kamera.GetComponent<Animation>().Play();
                        Invoke("kameraNum", 0.5f);
                    }
                }
            }
            stop = true;
            if (hvezdice) {
                // With no bounces left the object freezes, and a running shot winds down the same
                // way with the "OddaleniKamHvezdice" clip.
                if (counter <= 0) {
                    stop1 = true;
                    animace.Stop();
                    GetComponent<Rigidbody>().isKinematic = true;
                    if (KameraZapnuta) {
                        CancelInvoke("kameraNum");
                        if (Kamera.activeSelf) {
                            Kamera.GetComponent<Animation>()["OddaleniKamHvezdice"].speed = 2f;
                            Kamera.GetComponent<Animation>().Play();
                            Invoke("kameraNum", 0.5f);
                        }
                    }
                } 
                else {
                    // For a bounce, an effect spawns at spawnpoint, a sideways drift of 10–49
                    // units per second with a random sign starts, counter drops by one and speed
                    // flips sign. Starting from counter 2, this gives two bounces and a freeze on
                    // the third hit.
                    Instantiate(impactEffect, spawnpoint.transform.position, transform.rotation); //hned vytvori dalsi partikl, ale jeste se nepohybuje
                    odraz = true;
                    odrazFloat = Random.RandomRange(10, 50);
                    if (Random.RandomRange(0, 2) == 0) { odrazFloat *= -1; }
                    counter--;
                    // Gives more time before the star falls, less the nearer it is to falling: 0.5
                    // becomes 0.75, 0.3 becomes 0.39 and 0.1 becomes 0.11.
                    if (cas < 0.2f) { cas *= 1.1f; }
                    else if (cas < 0.4f) { cas *= 1.3f; }
                    else if (cas < 0.6f) { cas *= 1.5f; }
                    speed *= -1;
                }
            }
            else {
                // A non-hvezdice object stops and turns kinematic where it hit.
                animace.Stop();
                GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }

}
