/*
 * Creates the components that the scripts reach through their public fields and fills those
 * fields, so each script finds its GUI, sounds, bodies and colliders. Add makes one new GameObject
 * per call, so parts stay separate unless a method parents them. The constructor resets the
 * engine, which kills every object made earlier, so parts must be added after it. Program's prints
 * rely on the names, tags, positions and panel indices chosen here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// One scene built in code where the engine would load it, each component's public fields set as
/// the Inspector would. The camera, the GUI, the music and the hero come with it; each other part
/// is added by its own method. The start and the tests both build through it.
/// </summary>
public class Scena
{
    public Camera Kamera;
    public Image CrosHair;
    public music Hudba;
    public guiskript Gui;
    public HeroCtrl Hrdina;

    /// <summary>
    /// After Reset clears the level list, nazev becomes the active scene name and scene index 0 for
    /// Application.loadedLevel.
    /// </summary>
    public Scena(string nazev = "1_Home")
    {
        Engine.Reset(nazev);
        Kamera = Add<Camera>("Main Camera", "MainCamera");
        Kamera.transform.position = new Vector3(0f, 1f, 0f);
        Kamera.gameObject.AddComponent<BloomOptimized>();
        CrosHair = Add<Image>("CrosHair", "CrosHair");
        Hudba = Add<music>("Music");
        Hudba.gameObject.AddComponent<AudioSource>();
        Hudba.klipy = Klipy("hudba", 3);

        Gui = Add<guiskript>("GUI");
        Gui.gameObject.AddComponent<AudioSource>();
        // Six buttons and six toasts start shown and five panels start hidden. Program reads
        // panels 0, 2 and 4 of dalsiToasty2 as the pause, death and hint panels.
        Gui.tlacitka = Panely("Tlacitko", 6, true);
        Gui.dalsiToasty = Panely("Toast", 6, true);
        Gui.dalsiToasty2 = Panely("Panel", 5, false);
        Gui.casLabel2 = Add<Text>("Cas");
        Gui.loadingUI = Add<Slider>("Loading");
        Gui.loadingUI.gameObject.SetActive(false);
        Gui.VerticalFreeLook = Add<Slider>("VerticalFreeLook");
        Gui.HorizontalFreeLook = Add<Slider>("HorizontalFreeLook");
        Gui.sightOfview = Add<Slider>("Dohled");
        Gui.Options = Panely("Options", 2, false);
        Gui.Options[0].SetActive(true);
        Gui.CheckboxBloom = Add<Toggle>("Bloom");
        Gui.xpBar = Add<Slider>("XPBar");
        Gui.xpBar.gameObject.AddComponent<Animation>();
        Gui.xpLevel = Add<Text>("XPLevel");
        Gui.attack = new GameObject("Attack");
        Gui.TlacitkoNaSwitch = new GameObject("TlacitkoNaSwitch");
        Gui.textVgui = new GameObject("TextVGui");
        // The Text is parented before textVgui is hidden, so it counts as inactive too:
        // activeInHierarchy follows the parent, and Find and GetComponentsInChildren skip it.
        Add<Text>("Text").transform.parent = Gui.textVgui.transform;
        Gui.textVgui.SetActive(false);

        Hrdina = Add<HeroCtrl>("Hero", "Player");
        // Program takes this collider to deliver the hero's contacts; without it,
        // GetComponent<Collider> gives null.
        Hrdina.gameObject.AddComponent<BoxCollider>();
        // HeroCtrl.utok calls GUIskript.dead once health reaches 0 or less, so this must be set
        // before any damage.
        Hrdina.GUIskript = Gui;
    }

    /// <summary>Steps frames of 0.1 s for that many seconds.</summary>
    public static void Kroky(float sekundy)
    {
        // The 0.01 margin absorbs float drift in t. Kroky(1.5f) runs t = 0, 0.1, … 1.4, which is
        // 15 steps; without the margin, a sum just under 1.5 could add a 16th.
        for (float t = 0f; t < sekundy - 0.01f; t += 0.1f) Engine.Step(0.1f);
    }

    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        // The tag is set before AddComponent. The new object registers itself in Engine.objects,
        // so Find and the frame steps see it at once.
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    public static AudioClip[] Klipy(string name, int pocet)
    {
        AudioClip[] klipy = new AudioClip[pocet];
        for (int i = 0; i < pocet; i++) klipy[i] = new AudioClip(name + i);
        return klipy;
    }

    static GameObject[] Panely(string name, int pocet, bool aktivni)
    {
        GameObject[] panely = new GameObject[pocet];
        for (int i = 0; i < pocet; i++)
        {
            panely[i] = new GameObject(name + i);
            panely[i].SetActive(aktivni);
        }
        return panely;
    }

    public past Past()
    {
        past trap = Add<past>("Trap", "past");
        trap.transform.position = new Vector3(5f, 3f, 0f);
        // Gravity starts off, holding the trap at height 3; Program checks whether an arrow hit
        // turns it on.
        trap.gameObject.AddComponent<Rigidbody>().useGravity = false;
        trap.gameObject.AddComponent<AudioSource>();
        trap.gameObject.AddComponent<Animation>();
        trap.gameObject.AddComponent<BoxCollider>();
        return trap;
    }

    public TutorialTriggers Tutorial()
    {
        TutorialTriggers trigger = Add<TutorialTriggers>("TutorialTrigger");
        trigger.gameObject.AddComponent<BoxCollider>();
        // objekty and volba line up by index, with the null middle entry kept in place. Program
        // prints the states of entries 0 and 2 after the hero enters.
        trigger.objekty = new[] { new GameObject("Tip"), null, new GameObject("StaryTip") };
        trigger.objekty[0].SetActive(false);
        trigger.volba = new[] { true, true, false };
        trigger.GUIskript = Gui;
        return trigger;
    }

    /// <summary>The puzzle with the pillars "1_Sloup" and "2_Sloup" under it.</summary>
    public hadanka Hadanka()
    {
        hadanka puzzle = Add<hadanka>("Hadanka");
        puzzle.gameObject.AddComponent<AudioSource>().clip = new AudioClip("cvak");
        for (int i = 1; i <= 2; i++)
        {
            Sloup pillar = Add<Sloup>(i + "_Sloup");
            pillar.gameObject.AddComponent<Rigidbody>();
            pillar.gameObject.AddComponent<BoxCollider>();
            // Children keep the order they were parented in, so GetChild(0) in Program is 1_Sloup.
            pillar.transform.parent = puzzle.transform;
        }
        return puzzle;
    }

    /// <summary>A gate that opens when its levers are pulled, with one lever "Switch" under it.</summary>
    public skriptNaPaky Paka(int pocetPak = 1)
    {
        skriptNaPaky gate = Add<skriptNaPaky>("Brana");
        // skriptNaPaky.pridat counts each pull and plays the gate's Animation on the pull that
        // makes the count equal pocetPak. With the default of 1, the first pull opens it.
        gate.pocetPak = pocetPak;
        gate.gameObject.AddComponent<Animation>();
        Animation lever = Add<Animation>("Switch");
        lever.gameObject.AddComponent<AudioSource>();
        lever.gameObject.AddComponent<BoxCollider>();
        lever.transform.parent = gate.transform;
        Gui.ObjPaky = lever.gameObject;
        return gate;
    }

    /// <summary>An explosion beside the hero, with a crate in its reach.</summary>
    public explosionForce Exploze()
    {
        explosionForce explosion = Add<explosionForce>("Exploze");
        // The explosion at x 2 and the crate at x 4 are 2 units apart, and the hero at the origin
        // is also 2 units from the explosion.
        explosion.transform.position = new Vector3(2f, 0f, 0f);
        explosion.gameObject.AddComponent<AudioSource>();
        explosion.explodeSounds = Klipy("vybuch", 3);
        Rigidbody crate = Add<Rigidbody>("Bedna");
        crate.transform.position = new Vector3(4f, 0f, 0f);
        crate.gameObject.AddComponent<BoxCollider>();
        return explosion;
    }

    public optimalizaceAnimace Animace()
    {
        optimalizaceAnimace animated = Add<optimalizaceAnimace>("Animovany");
        animated.transform.position = new Vector3(0f, 0f, 30f);
        animated.gameObject.AddComponent<Animation>();
        return animated;
    }

    /// <summary>The slow-motion follow camera that an arrow or a star turns on.</summary>
    public GameObject SledovaciKamera()
    {
        Camera follow = Add<Camera>("KameraSipu");
        follow.gameObject.AddComponent<BloomOptimized>().enabled = false;
        follow.gameObject.AddComponent<Animation>();
        // The camera is hidden, so Find, the frame steps and Camera.main pass over it until it is
        // activated.
        follow.gameObject.SetActive(false);
        return follow.gameObject;
    }

    static move Strela(string name, bool hvezdice, int klipy)
    {
        GameObject root = new GameObject(name + "Root");
        move shot = Add<move>(name, hvezdice ? "shurikenHozenej" : "Arrow");
        shot.transform.parent = root.transform;
        shot.hvezdice = hvezdice;
        shot.Klipy = Klipy(name, klipy);
        shot.animace = shot.gameObject.AddComponent<Animation>();
        shot.gameObject.AddComponent<AudioSource>();
        shot.gameObject.AddComponent<Rigidbody>().useGravity = false;
        shot.gameObject.AddComponent<BoxCollider>();
        return shot;
    }

    /// <summary>An arrow shot from the main camera, aiming at the default and "Cinematic" layers.</summary>
    public move Sip()
    {
        move arrow = Strela("Sip", false, 1);
        arrow.transform.position = Kamera.transform.position;
        arrow.speed = 40f;
        arrow.VznikSipCamera = Kamera.transform;
        // << binds tighter than |, so this is bit 0 for the default layer plus the bit of the
        // Cinematic layer, the same index Cinematic gives its object. Physics.Raycast tests each
        // collider's layer against this mask.
        arrow.layerMask = 1 | 1 << LayerMask.NameToLayer("Cinematic");
        arrow.Matros = Add<Renderer>("Matros").gameObject;
        return arrow;
    }

    public move Hvezdice()
    {
        move star = Strela("Hvezdice", true, 4);
        star.speed = 20f;
        star.spawnpoint = star.gameObject;
        star.impactEffect = new GameObject("Jiskry");
        return star;
    }

    public CinematicCameraScript Cinematic(Vector3 pozice)
    {
        CinematicCameraScript cinematic = Add<CinematicCameraScript>("Cinematic");
        cinematic.gameObject.layer = LayerMask.NameToLayer("Cinematic");
        // The box is 4 by 4 by 4. At Program's position (0, 1, 25), straight ahead along z from
        // the arrow's start at the camera (0, 1, 0), it spans z 23 to 27.
        cinematic.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
        cinematic.transform.position = pozice;
        cinematic.Cinematic = new GameObject("Film");
        cinematic.Cinematic.SetActive(false);
        return cinematic;
    }
}
