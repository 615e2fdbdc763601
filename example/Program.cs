/*
 * Runs a fixed sequence against one Scena: saved settings, every scene part, a run of frames so
 * that Start methods and timed calls fire, then hand-delivered contacts, a lever pull, two Escape
 * presses and a second explosion on the hero. Each step prints the fields it should have changed.
 * The steps share one scene, so moving one changes what later lines print.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The start: plays the engine's part on the stand-in. It builds one scene, steps its frames,
// delivers the contacts that a player would cause and prints what the scripts did.
Scena scena = new Scena();
// These are set after the Scena constructor because its Engine.Reset clears PlayerPrefs. Scripts
// that read them in Start still see them, since Start first runs at the first Engine.Step.
PlayerPrefs.SetFloat("Music", 0.5f);
PlayerPrefs.SetFloat("dohled", 400f);
PlayerPrefs.SetFloat("xp", 3450f);
PlayerPrefs.SetInt("levelUP", 1);
past trap = scena.Past();
TutorialTriggers tutorial = scena.Tutorial();
hadanka puzzle = scena.Hadanka();
skriptNaPaky gate = scena.Paka();
explosionForce explosion = scena.Exploze();
GameObject crate = GameObject.Find("Bedna");
optimalizaceAnimace animated = scena.Animace();
move arrow = scena.Sip();
move star = scena.Hvezdice();
CinematicCameraScript cinematic = scena.Cinematic(new Vector3(0f, 1f, 25f));
Collider arrowCollider = arrow.GetComponent<Collider>();
Collider hero = scena.Hrdina.GetComponent<Collider>();

// With 0.1 s frames, 1.5 s is 15 steps, and every part already exists, so each one gets its Start.
Scena.Kroky(1.5f);
Console.WriteLine($"music: playing {scena.Hudba.GetComponent<AudioSource>().clip.name} at volume {scena.Hudba.GetComponent<AudioSource>().volume}");
Console.WriteLine($"GUI: view distance {scena.Kamera.farClipPlane}, {scena.Gui.xpLevel.text} with the bar at {scena.Gui.xpBar.value}, hint shown: {scena.Gui.dalsiToasty2[4].activeSelf}");
Console.WriteLine($"explosion: played {explosion.GetComponent<AudioSource>().played[0].name}, crate pushed to {crate.GetComponent<Rigidbody>().velocity}");
Console.WriteLine($"animation culling: animation on {animated.GetComponent<Animation>().enabled} at 30 units from the hero");
Console.WriteLine($"arrow: flying at {arrow.transform.position}, its aim turned the cinematic on: {cinematic.Cinematic.activeSelf}");
Console.WriteLine($"star: falling under gravity {star.GetComponent<Rigidbody>().useGravity}");

trap.SendMessage("OnTriggerEnter", hero);
Console.WriteLine($"trap: the hero touched it, health {scena.Hrdina.zivoty}");
// SendMessage reaches only the object it is called on, so both sides of the arrow–trap contact are
// delivered by hand.
trap.SendMessage("OnTriggerEnter", arrowCollider);
arrow.SendMessage("OnTriggerEnter", trap.GetComponent<Collider>());
Scena.Kroky(3.5f);
Console.WriteLine($"trap: an arrow dropped it, gravity {trap.GetComponent<Rigidbody>().useGravity}, tag {trap.tag}");

tutorial.SendMessage("OnTriggerEnter", hero);
Console.WriteLine($"tutorial trigger: tip shown {tutorial.objekty[0].activeSelf}, old tip shown {tutorial.objekty[2].activeSelf}, trigger on {tutorial.gameObject.activeSelf}");

Transform pillar = puzzle.transform.GetChild(0);
pillar.SendMessage("OnTriggerEnter", Scena.Add<BoxCollider>("1_Slot"));
Console.WriteLine($"pillar puzzle: pillar kinematic {pillar.GetComponent<Rigidbody>().isKinematic}, first slot filled {puzzle.jedna}, click played {puzzle.GetComponent<AudioSource>().isPlaying}");

scena.Gui.TahnoutPakou();
Console.WriteLine($"lever: renamed {gate.transform.GetChild(0).name}, gate opened {gate.GetComponent<Animation>().isPlaying}");

// Input.down is cleared at the end of each Step, so each press lasts one frame, and Step calls
// Update even at a time scale of 0.
Input.down.Add(KeyCode.Escape);
Engine.Step(0.1f);
Console.WriteLine($"pause: panel shown {scena.Gui.dalsiToasty2[0].activeSelf}, time scale {Time.timeScale}");
Input.down.Add(KeyCode.Escape);
Engine.Step(0.1f);
Console.WriteLine($"pause: panel shown {scena.Gui.dalsiToasty2[0].activeSelf}, time scale {Time.timeScale}");
Console.WriteLine($"play timer: {scena.Gui.casLabel2.text}");

// Exploze adds a second explosion and crate. The new script is not yet in the started set, so its
// Start runs on the next Step.
scena.Exploze().transform.position = scena.Hrdina.transform.position;
Engine.Step(0.1f);
Console.WriteLine($"hero: health {scena.Hrdina.zivoty}, death panel shown {scena.Gui.dalsiToasty2[2].activeSelf}, time scale {Time.timeScale}");
