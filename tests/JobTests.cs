/*
 * Checks each game script from the outside. A test builds a Scena, places or edits the objects it
 * needs, and then either lets time run with Engine.Step and Scena.Kroky or calls a message or
 * button method directly. It then asserts on the sounds, animations, bodies, tags, scene and UI
 * that the script changed. Where a test needs saved settings, it writes them to PlayerPrefs after
 * the scene is built and before the first Engine.Step. Random choices are not pinned down here, so
 * the assertions accept any clip from the list given.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The engine stand-in's state is static, as the engine's is: the tests run one at a time, and
// each builds a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of the game, started as the engine or a button starts it.</summary>
public class JobTests
{
    [Fact]
    public void BackgroundMusic()
    {
        Scena s = new Scena();
        Engine.Step(0.1f);
        AudioSource audio = s.Hudba.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        // Assert.Single checks that exactly one clip went out and returns it, so Contains accepts
        // whichever of Hudba.klipy was drawn.
        Assert.Contains(Assert.Single(audio.played), s.Hudba.klipy);
    }

    [Fact]
    public void RandomSound()
    {
        new Scena();
        nahodnejZvuk zvuk = Scena.Add<nahodnejZvuk>("Zvuk");
        AudioSource audio = zvuk.gameObject.AddComponent<AudioSource>();
        // The AudioSource is added by the test after the script, before the first step, and the
        // list holds two clips, so the same single-clip check covers both draws.
        zvuk.Klipy = Scena.Klipy("zvuk", 2);
        Engine.Step(0.1f);
        Assert.True(audio.isPlaying);
        Assert.Contains(Assert.Single(audio.played), zvuk.Klipy);
    }

    [Fact]
    public void StaticBatching()
    {
        new Scena();
        StaticBatching own = Scena.Add<StaticBatching>("Hrad");
        Renderer wall = Scena.Add<Renderer>("Zed");
        // Two ways of choosing what gets batched: the wall is a child of the script's own object,
        // and the house is named in the other script's gos list.
        wall.transform.parent = own.transform;
        StaticBatching listed = Scena.Add<StaticBatching>("Vesnice");
        Renderer house = Scena.Add<Renderer>("Dum"), tree = Scena.Add<Renderer>("Strom");
        listed.gos = new[] { house.gameObject };
        Engine.Step(0.1f);
        Assert.True(wall.isPartOfStaticBatch);
        Assert.True(house.isPartOfStaticBatch);
        // The tree is neither a child nor listed, so it stays out of every batch.
        Assert.False(tree.isPartOfStaticBatch);
    }

    [Fact]
    public void HintSign()
    {
        Scena s = new Scena();
        SkriptNaText sign = Scena.Add<SkriptNaText>("Cedule");
        sign.texxt = "Zatahni za paku";
        // With a sign rather than a lever in ObjPaky, TahnoutPakou is expected to hide the switch
        // button and copy the sign's texxt into the Text under textVgui.
        s.Gui.ObjPaky = sign.gameObject;
        s.Gui.TahnoutPakou();
        Assert.False(s.Gui.TlacitkoNaSwitch.activeSelf);
        Assert.True(s.Gui.textVgui.activeSelf);
        Assert.Equal("Zatahni za paku", s.Gui.textVgui.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void Lever()
    {
        Scena s = new Scena();
        // The gate is built with the argument 2, and by the asserts below its Animation plays only
        // once both of its levers are switched; the first lever is left in ObjPaky.
        skriptNaPaky gate = s.Paka(2);
        GameObject lever = s.Gui.ObjPaky;
        s.Gui.TahnoutPakou();
        Assert.False(s.Gui.TlacitkoNaSwitch.activeSelf);
        Assert.True(lever.GetComponent<AudioSource>().isPlaying);
        Assert.True(lever.GetComponent<Animation>().isPlaying);
        // A switched lever is renamed SwitchDone, which is also checked on the second lever.
        Assert.Equal("SwitchDone", lever.name);
        Assert.False(gate.GetComponent<Animation>().isPlaying);

        // The gate's second lever, hit by an arrow.
        Animation second = Scena.Add<Animation>("Switch");
        second.gameObject.AddComponent<AudioSource>();
        second.transform.parent = gate.transform;
        // The second lever is named Switch, has an Animation and an AudioSource, and sits under
        // the gate before the arrow's trigger handler receives its collider.
        s.Sip().SendMessage("OnTriggerEnter", second.gameObject.AddComponent<BoxCollider>());
        Assert.True(second.isPlaying);
        Assert.True(second.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("SwitchDone", second.name);
        Assert.True(gate.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void Trap()
    {
        Scena s = new Scena();
        past trap = s.Past();
        Collider hero = s.Hrdina.GetComponent<Collider>();
        // The hero walking in leaves the hero at 200 and plays one sound.
        trap.SendMessage("OnTriggerEnter", hero);
        Assert.Equal(200, s.Hrdina.zivoty);
        Assert.Single(trap.GetComponent<AudioSource>().played);

        // An arrow entering drops the trap: gravity turns on and a second sound plays.
        trap.SendMessage("OnTriggerEnter", s.Sip().GetComponent<Collider>());
        Assert.True(trap.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(2, trap.GetComponent<AudioSource>().played.Count);
        // Once dropped, the trap does no more harm to the hero.
        trap.SendMessage("OnTriggerEnter", hero);
        Assert.Equal(200, s.Hrdina.zivoty);
        // The tag is still past after 2.9 s and is Untagged by 3.1 s, so it resets between the
        // two.
        Scena.Kroky(2.9f);
        Assert.Equal("past", trap.tag);
        Scena.Kroky(0.2f);
        Assert.Equal("Untagged", trap.tag);
    }

    [Fact]
    public void HeroDeath()
    {
        Scena s = new Scena();
        Engine.Step(0.1f);
        // 299 damage leaves the hero alive and 1 more kills, so nothing of death shows until the
        // second call: the time scale stays 1 and the death panel dalsiToasty2[2] stays hidden.
        s.Hrdina.utok(299);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(s.Gui.dalsiToasty2[2].activeSelf);
        s.Hrdina.utok(1);
        Assert.False(s.CrosHair.enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.Gui.dalsiToasty2[2].activeSelf);
        // Death also hides every toast in dalsiToasty.
        Assert.All(s.Gui.dalsiToasty, toast => Assert.False(toast.activeSelf));
    }

    [Fact]
    public void TutorialTrigger()
    {
        Scena s = new Scena();
        TutorialTriggers trigger = s.Tutorial();
        // An arrow does not set the tutorial trigger off: objekty[0] stays hidden and the trigger
        // stays active.
        trigger.SendMessage("OnTriggerEnter", s.Sip().GetComponent<Collider>());
        Assert.False(trigger.objekty[0].activeSelf);
        Assert.True(trigger.gameObject.activeSelf);

        // The object from s.Hvezdice() does set it off: objekty[0] shows, objekty[2] hides and the
        // trigger deactivates itself.
        trigger.SendMessage("OnTriggerEnter", s.Hvezdice().GetComponent<Collider>());
        Assert.True(trigger.objekty[0].activeSelf);
        Assert.False(trigger.objekty[2].activeSelf);
        Assert.False(trigger.gameObject.activeSelf);
    }

    [Fact]
    public void PillarPuzzle()
    {
        Scena s = new Scena();
        hadanka puzzle = s.Hadanka();
        GameObject one = puzzle.transform.GetChild(0).gameObject, two = puzzle.transform.GetChild(1).gameObject;
        Engine.Step(0.1f);
        // After one step, each pillar's Sloup points back at its puzzle and its body still moves
        // under physics. The body is kinematic by 3.1 s later.
        Assert.Same(puzzle, one.GetComponent<Sloup>().HadankaScript);
        Assert.False(one.GetComponent<Rigidbody>().isKinematic);
        Scena.Kroky(3.1f);
        Assert.True(one.GetComponent<Rigidbody>().isKinematic);

        // The collider named 2_Slot answers only the second child. The first pillar entering it
        // changes nothing. The second sets dva and plays one sound, and entering again plays no
        // further sound.
        Collider slot = Scena.Add<BoxCollider>("2_Slot");
        one.SendMessage("OnTriggerEnter", slot);
        Assert.False(puzzle.dva);
        Assert.Empty(puzzle.GetComponent<AudioSource>().played);
        two.SendMessage("OnTriggerEnter", slot);
        two.SendMessage("OnTriggerEnter", slot);
        Assert.True(puzzle.dva);
        Assert.Single(puzzle.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Explosion()
    {
        Scena s = new Scena();
        Engine.Step(0.1f);
        explosionForce explosion = s.Exploze();
        // first keeps the clip that sat at explodeSounds[0] before the blast.
        AudioClip first = explosion.explodeSounds[0];
        Rigidbody crate = GameObject.Find("Bedna").GetComponent<Rigidbody>();
        Rigidbody hero = s.Hrdina.gameObject.AddComponent<Rigidbody>();
        Engine.Step(0.1f);
        AudioSource audio = explosion.GetComponent<AudioSource>();
        AudioClip played = Assert.Single(audio.played);
        // The single clip played is not that front clip, and afterwards it is the one at index 0.
        Assert.NotSame(first, played);
        Assert.Same(played, explosion.explodeSounds[0]);
        Assert.InRange(audio.pitch, 0.9f, 1f);
        // The hero is left at 150. The crate is pushed toward +x while the hero's own Rigidbody
        // gets no velocity.
        Assert.Equal(150, s.Hrdina.zivoty);
        Assert.True(crate.velocity.x > 0f);
        Assert.Equal(0f, hero.velocity.magnitude);
        Scena.Kroky(5.1f);
        // Assert.False on a UnityEngine.Object uses its conversion to bool, which Unity makes
        // false once the object is destroyed. Here the explosion is gone within 5.1 s.
        Assert.False(explosion);
    }

    [Fact]
    public void AnimationCulling()
    {
        Scena s = new Scena();
        optimalizaceAnimace animated = s.Animace();
        animated.DistanceMax = 20f;
        Animator child = Scena.Add<Animator>("Dite"), grandchild = Scena.Add<Animator>("Vnuk");
        // The grandchild sits under child, so turning the Animators off reaches below the child
        // transform as well.
        grandchild.transform.parent = child.transform;
        animated.child = child.transform;
        Scena.Kroky(1.2f);
        // With DistanceMax 20 and the hero where Scena puts it, 1.2 s switches off the object's
        // Animation and both Animators.
        Assert.False(animated.GetComponent<Animation>().enabled);
        Assert.False(child.enabled);
        Assert.False(grandchild.enabled);

        // Moving the hero to z 15 brings everything back on within a second.
        s.Hrdina.transform.position = new Vector3(0f, 0f, 15f);
        Scena.Kroky(1f);
        Assert.True(animated.GetComponent<Animation>().enabled);
        Assert.True(child.enabled);
        Assert.True(grandchild.enabled);
    }

    [Fact]
    public void GuiStartUp()
    {
        Scena s = new Scena();
        // Music sets the music source's volume with ignoreListenerVolume on. Because that flag is
        // set, Sound at 0.7 on AudioListener.volume does not scale the music.
        PlayerPrefs.SetFloat("Music", 0.3f);
        PlayerPrefs.SetFloat("Sound", 0.7f);
        PlayerPrefs.SetFloat("VerticalFreeLook", 0.2f);
        PlayerPrefs.SetFloat("HorizontalFreeLook", 0.4f);
        // dohled 300 fills the sight slider and becomes the camera's far clip plane.
        PlayerPrefs.SetFloat("dohled", 300f);
        PlayerPrefs.SetInt("Bloom", 1);
        Engine.Step(0.1f);
        AudioSource music = s.Hudba.GetComponent<AudioSource>();
        Assert.Equal(0.3f, music.volume);
        Assert.True(music.ignoreListenerVolume);
        Assert.Equal(0.7f, AudioListener.volume);
        Assert.Equal(0.2f, s.Gui.VerticalFreeLook.value);
        Assert.Equal(0.4f, s.Gui.HorizontalFreeLook.value);
        Assert.Equal(300f, s.Gui.sightOfview.value);
        Assert.Equal(300f, s.Kamera.farClipPlane);
        Assert.True(s.Gui.CheckboxBloom.isOn);
        Assert.True(s.Kamera.GetComponent<BloomOptimized>().enabled);
        // The hint panel dalsiToasty2[4] shows at start and is gone by 3.1 s, and the counter
        // napoveda goes from 0 to 1.
        Assert.True(s.Gui.dalsiToasty2[4].activeSelf);
        Scena.Kroky(3.1f);
        Assert.False(s.Gui.dalsiToasty2[4].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("napoveda"));
    }

    [Fact]
    public void XpBarAndLevelUp()
    {
        Scena s = new Scena();
        // 3450 xp gives level 3 and a bar of the remaining 450 / 1000 = 0.45.
        PlayerPrefs.SetFloat("xp", 3450f);
        // levelUP 1 plays the bar's animation and one GUI sound, then the flag is saved back as 0.
        PlayerPrefs.SetInt("levelUP", 1);
        Engine.Step(0.1f);
        Animation bar = s.Gui.xpBar.GetComponent<Animation>();
        Assert.Equal("3 LVL", s.Gui.xpLevel.text);
        Assert.Equal(0.45f, s.Gui.xpBar.value);
        Assert.True(bar.isPlaying);
        Assert.Single(s.Gui.GetComponent<AudioSource>().played);
        Assert.Equal(0, PlayerPrefs.GetInt("levelUP"));

        // The saved parity keeps the same level-up from firing again.
        bar.Stop();
        s.Gui.XPBarCheck();
        Assert.False(bar.isPlaying);

        // A beginner under 1000 is at level 0, part way into the first thousand.
        PlayerPrefs.SetFloat("xp", 450f);
        s.Gui.XPBarCheck();
        Assert.Equal("0 LVL", s.Gui.xpLevel.text);
        Assert.Equal(0.45f, s.Gui.xpBar.value);
    }

    [Fact]
    public void Settings()
    {
        Scena s = new Scena();
        Engine.Step(0.1f);
        BloomOptimized bloom = s.Kamera.GetComponent<BloomOptimized>();
        // The first call turns bloom on and saves 1, so it starts off. The second call turns it
        // off and saves 0.
        s.Gui.BloomOnOff();
        Assert.True(bloom.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Bloom"));
        s.Gui.BloomOnOff();
        Assert.False(bloom.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Bloom"));

        s.Gui.HorizontalFreeLook.value = 0.8f;
        s.Gui.VerticalFreeLook.value = 0.6f;
        // Citlivost(true) saves only the horizontal slider. The vertical key still reads 0 until
        // Citlivost(false) saves its 0.6.
        s.Gui.Citlivost(true);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("HorizontalFreeLook"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("VerticalFreeLook"));
        s.Gui.Citlivost(false);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("VerticalFreeLook"));

        s.Gui.sightOfview.value = 250f;
        // dohledKamery saves the slider as dohled and applies it as the far clip plane.
        s.Gui.dohledKamery();
        Assert.Equal(250f, PlayerPrefs.GetFloat("dohled"));
        Assert.Equal(250f, s.Kamera.farClipPlane);

        // Each call swaps which of Options[0] and Options[1] shows, so two calls bring it back to
        // where it started.
        s.Gui.OptionsMethod();
        Assert.False(s.Gui.Options[0].activeSelf);
        Assert.True(s.Gui.Options[1].activeSelf);
        s.Gui.OptionsMethod();
        Assert.True(s.Gui.Options[0].activeSelf);
        Assert.False(s.Gui.Options[1].activeSelf);
    }

    [Fact]
    public void Pause()
    {
        Scena s = new Scena();
        // The test first runs past the 3.1 s by which GuiStartUp sees the start-up hint gone. It
        // then shows dalsiToasty2[3] to check that pausing hides it.
        Scena.Kroky(3.2f);
        s.Gui.dalsiToasty2[3].SetActive(true);
        Input.down.Add(KeyCode.Escape);
        Engine.Step(0.1f);
        Assert.True(s.Gui.dalsiToasty2[0].activeSelf);
        Assert.False(s.Gui.dalsiToasty2[3].activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // While paused, only index 3 of the six tlacitka shows, the attack control hides and the
        // crosshair turns off. The second Escape below flips all of this back.
        Assert.Equal(new[] { false, false, false, true, false, false }, s.Gui.tlacitka.Select(t => t.activeSelf));
        Assert.False(s.Gui.attack.activeSelf);
        Assert.False(s.CrosHair.enabled);

        Input.down.Add(KeyCode.Escape);
        Engine.Step(0.1f);
        Assert.False(s.Gui.dalsiToasty2[0].activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { true, true, true, false, true, true }, s.Gui.tlacitka.Select(t => t.activeSelf));
        Assert.True(s.Gui.attack.activeSelf);
    }

    [Fact]
    public void SceneFlow()
    {
        // Restart from the death screen and the main menu from the pause panel run at full speed.
        Scena s = new Scena("2_Bridge");
        Engine.Step(0.1f);
        // dead() then Restart() must reload the same scene, 2_Bridge, and destroy the old Gui.
        s.Gui.dead();
        s.Gui.Restart();
        Assert.Equal("2_Bridge", SceneManager.GetActiveScene().name);
        Assert.False(s.Gui);
        Assert.Equal(1f, Time.timeScale);

        s = new Scena();
        Engine.Step(0.1f);
        s.Gui.pauseGame();
        s.Gui.toMainMenu();
        Assert.Equal("mainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);

        // kampan from the main menu moves to 1_Home, and the move has happened after one step.
        new Scena("mainMenu").Gui.kampan();
        Engine.Step(0.1f);
        Assert.Equal("1_Home", SceneManager.GetActiveScene().name);

        s = new Scena();
        // From level 1, two NextLevel calls leave 2 saved, not 3. The loading UI shows meanwhile,
        // and 2_Bridge is active after the next step.
        PlayerPrefs.SetInt("level", 1);
        s.Gui.NextLevel();
        s.Gui.NextLevel();
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(s.Gui.loadingUI.gameObject.activeSelf);
        Engine.Step(0.1f);
        Assert.Equal("2_Bridge", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayTimer()
    {
        Scena s = new Scena();
        Scena.Kroky(3.5f);
        // After 3.5 s the label shows whole seconds as m:ss, 0:03. Two more seconds while paused
        // leave it at 0:03, so paused time is not counted.
        Assert.Equal("0:03", s.Gui.casLabel2.text);
        s.Gui.pauseGame();
        Scena.Kroky(2f);
        Assert.Equal("0:03", s.Gui.casLabel2.text);
    }

    [Fact]
    public void Arrow()
    {
        Scena s = new Scena();
        // The camera is yawed 90 degrees. The stub's rotation turns forward (0, 0, 1) to x = 0·cos
        // 90 + 1·sin 90 = 1 and z = 0, so the camera faces +x.
        s.Kamera.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        move arrow = s.Sip();
        Transform root = arrow.transform.parent;
        Engine.Step(0.1f);
        // On the first step the arrow leaves its parent, and that root takes the camera's
        // rotation.
        Assert.Null(arrow.transform.parent);
        Assert.Equal(new Vector3(0f, 90f, 0f), root.eulerAngles);
        Scena.Kroky(0.5f);
        // The root moves along +x, reaching x 9 to 10 by 0.6 s, with the arrow between x 7 and the
        // root.
        Assert.InRange(root.position.x, 9f, 10f);
        Assert.InRange(arrow.transform.position.x, 7f, root.position.x);

        arrow.SendMessage("OnCollisionEnter", new Collision(new GameObject("Zed")));
        // A wall hit plays Klipy[0] once and makes the arrow kinematic. It stays in place for a
        // second and is destroyed within 30 s of the hit.
        Assert.Same(arrow.Klipy[0], Assert.Single(arrow.GetComponent<AudioSource>().played));
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
        Vector3 stuck = arrow.transform.position;
        Scena.Kroky(1f);
        Assert.Equal(stuck, arrow.transform.position);
        Scena.Kroky(29f);
        Assert.False(arrow);
    }

    [Fact]
    public void ThrowingStar()
    {
        Scena s = new Scena();
        s.Kamera.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        move star = s.Hvezdice();
        Rigidbody body = star.GetComponent<Rigidbody>();
        Engine.Step(0.1f);
        // The velocity is 20 along +x to 3 decimal places, and the star's yaw matches the camera's
        // 90.
        Assert.Equal(20f, body.velocity.x, 3);
        Assert.Equal(90f, star.transform.eulerAngles.y, 3);
        // Counting the first step, gravity is still off at 0.5 s and is on by 0.7 s.
        Scena.Kroky(0.4f);
        Assert.False(body.useGravity);
        Scena.Kroky(0.2f);
        Assert.True(body.useGravity);

        // Its timer ran out, so the wall stops it.
        star.SendMessage("OnCollisionEnter", new Collision(new GameObject("Zed")));
        // The wall sound is one of the first two Klipy, and the star turns kinematic. It is
        // destroyed by 9.4 s after the hit.
        Assert.Contains(Assert.Single(star.GetComponent<AudioSource>().played), star.Klipy.Take(2));
        Assert.True(body.isKinematic);
        Scena.Kroky(9.4f);
        Assert.False(star);
    }

    [Fact]
    public void SlowMotionCamera()
    {
        Scena s = new Scena();
        PlayerPrefs.SetInt("Bloom", 1);
        move arrow = s.Sip();
        // Kamera is set to the object from s.SledovaciKamera() before the first step, and
        // kameraNum switches to it.
        arrow.Kamera = s.SledovaciKamera();
        Engine.Step(0.1f);
        arrow.SendMessage("kameraNum");
        BloomOptimized followBloom = arrow.Kamera.GetComponent<BloomOptimized>();
        // Switching drops the time scale to 0.4 and turns the main camera off. Bloom, saved as 1,
        // moves from the main camera to the follow camera at intensity 1.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.False(s.Kamera.enabled);
        Assert.True(arrow.Kamera.activeSelf);
        Assert.False(s.Kamera.GetComponent<BloomOptimized>().enabled);
        Assert.True(followBloom.enabled);
        Assert.Equal(1f, followBloom.intensity);

        // An Attack input on the next step undoes all of it: full speed, the main camera and its
        // bloom come back, and the follow camera turns off.
        Input.down.Add("Attack");
        Engine.Step(0.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(s.Kamera.enabled);
        Assert.False(arrow.Kamera.activeSelf);
        Assert.True(s.Kamera.GetComponent<BloomOptimized>().enabled);
        Assert.False(followBloom.enabled);
    }

    [Fact]
    public void CinematicTrigger()
    {
        Scena s = new Scena();
        // The trigger is placed 25 along z at height 1. After an arrow is shot it sets PlayerEnter
        // and shows Cinematic within 0.6 s, though the test sends it no OnTriggerEnter.
        CinematicCameraScript ahead = s.Cinematic(new Vector3(0f, 1f, 25f));
        s.Sip();
        Scena.Kroky(0.6f);
        Assert.True(ahead.PlayerEnter);
        Assert.True(ahead.Cinematic.activeSelf);

        // Once only: the hero walking in later shows nothing again.
        ahead.Cinematic.SetActive(false);
        ahead.SendMessage("OnTriggerEnter", s.Hrdina.GetComponent<Collider>());
        Assert.False(ahead.Cinematic.activeSelf);

        // A second trigger, behind the start at z -30, fires when the hero enters it.
        CinematicCameraScript walkedInto = s.Cinematic(new Vector3(0f, 0f, -30f));
        walkedInto.SendMessage("OnTriggerEnter", s.Hrdina.GetComponent<Collider>());
        Assert.True(walkedInto.PlayerEnter);
        Assert.True(walkedInto.Cinematic.activeSelf);
    }
}
