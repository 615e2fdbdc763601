/*
 * Pins down the edge cases and branches of the same scripts: values exactly on a level boundary,
 * how often a hint or slow motion may show, damage by difficulty, and what each projectile does on
 * each kind of hit. Outcomes that hang on Random.Range are fixed with Nahoda before the step that
 * draws. The Theory runs once for each InlineData row, each time with a new scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, related cases together.</summary>
public class RuleTests
{
    // Seeds the random numbers so that the next draws pass the check.
    static void Nahoda(System.Func<bool> check)
    {
        // Tries seeds 0, 1, 2 and so on, reseeding before each try because the check itself draws
        // and moves the generator. The last InitState puts the found seed back, so the next
        // Random.Range with the same bounds gives the value the check saw.
        int seed = 0;
        for (Random.InitState(seed); !check(); Random.InitState(++seed)) { }
        Random.InitState(seed);
    }

    [Fact]
    public void Xp_NoLevelUpAtAnExactThousand()
    {
        Scena s = new Scena();
        PlayerPrefs.SetFloat("xp", 4000f);
        Engine.Step(0.1f);
        // 4000 gives level 4 and a bar of 4000 − 4000 = 0. With no levelUP set, neither the bar
        // animation nor the sound runs.
        Assert.Equal("4 LVL", s.Gui.xpLevel.text);
        Assert.Equal(0f, s.Gui.xpBar.value);
        Assert.False(s.Gui.xpBar.GetComponent<Animation>().isPlaying);
        Assert.Empty(s.Gui.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void GuiHint_NotShownFromTheThirdTimeNorInTheTutorial()
    {
        Scena s = new Scena();
        // With napoveda at 3 the hint stays hidden, but the start still counts it up to 4.
        PlayerPrefs.SetInt("napoveda", 3);
        Engine.Step(0.1f);
        Assert.False(s.Gui.dalsiToasty2[4].activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("napoveda"));

        // In the 0_Combat tutorial scene the hint stays hidden regardless.
        s = new Scena("0_Combat tutorial");
        Engine.Step(0.1f);
        Assert.False(s.Gui.dalsiToasty2[4].activeSelf);
    }

    [Fact]
    public void Pause_EscapeIgnoredWhileTheDeathPanelShows()
    {
        Scena s = new Scena();
        Scena.Kroky(3.2f);
        // With the death panel dalsiToasty2[2] showing, Escape neither sets pauza nor opens the
        // pause panel.
        s.Gui.dalsiToasty2[2].SetActive(true);
        Input.down.Add(KeyCode.Escape);
        Engine.Step(0.1f);
        Assert.False(s.Gui.pauza);
        Assert.False(s.Gui.dalsiToasty2[0].activeSelf);
    }

    [Fact]
    public void AnimationCulling_FallsBackToTheAnimator()
    {
        new Scena();
        optimalizaceAnimace animated = Scena.Add<optimalizaceAnimace>("Animovany");
        // With no Animation on the object, it is the Animator on the same object that turns off
        // once the object is 60 along z.
        Animator animator = animated.gameObject.AddComponent<Animator>();
        animated.transform.position = new Vector3(0f, 0f, 60f);
        Scena.Kroky(1.2f);
        Assert.False(animator.enabled);
    }

    [Fact]
    public void Explosion_NeverRepeatsTheClipJustPlayed_AndStaysWithTimeoff()
    {
        new Scena();
        Engine.Step(0.1f);
        explosionForce explosion = Scena.Add<explosionForce>("Exploze");
        explosion.transform.position = new Vector3(100f, 0f, 0f);
        AudioSource audio = explosion.gameObject.AddComponent<AudioSource>();
        // Two clips, which the expected names below show as vybuch0 and vybuch1.
        explosion.explodeSounds = Scena.Klipy("vybuch", 2);
        // Timeoff true keeps the object past the 5.1 s that destroys it in JobTests.Explosion; it
        // is still there at 6 s.
        explosion.Timeoff = true;
        Nahoda(() => Random.Range(0, 2) == 0);
        Engine.Step(0.1f);
        explosion.SendMessage("Start");
        // The clip at index 0 is never the one played, and the played clip moves to index 0.
        // vybuch0 starts in front, so vybuch1 plays. Then vybuch1 is in front, so the second Start
        // plays vybuch0.
        Assert.Equal(new[] { "vybuch1", "vybuch0" }, audio.played.Select(c => c.name));
        Scena.Kroky(6f);
        Assert.True(explosion);
    }

    [Theory]
    [InlineData(1, 105)]
    [InlineData(0, 110)]
    [InlineData(2, 102)]
    public void Arrow_DamageByDifficulty(int diff, int damage)
    {
        Scena s = new Scena();
        // With dmgLuk fixed at 5, only diff changes the damage, and a lower diff gives more: 110
        // at 0, 105 at 1, 102 at 2.
        PlayerPrefs.SetInt("diff", diff);
        PlayerPrefs.SetInt("dmgLuk", 5);
        move arrow = s.Sip();
        Engine.Step(0.1f);
        Assert.Equal(damage, arrow.damage);
    }

    [Fact]
    public void Arrow_PassesTheMinimapLayer_AndHitsThePlayerSilently()
    {
        Scena s = new Scena();
        move arrow = s.Sip();
        Engine.Step(0.1f);
        // An object on layer 8 does not stop the arrow, which stays non-kinematic.
        arrow.SendMessage("OnCollisionEnter", new Collision(new GameObject("Minimapa") { layer = 8 }));
        Assert.False(arrow.GetComponent<Rigidbody>().isKinematic);

        // Hitting the hero stops the arrow but plays no sound, unlike the wall in JobTests.Arrow.
        arrow.SendMessage("OnCollisionEnter", new Collision(s.Hrdina.gameObject));
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(arrow.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Arrow_InABarrelIsGoneAtOnce()
    {
        Scena s = new Scena();
        move arrow = s.Sip();
        Transform root = arrow.transform.parent;
        Engine.Step(0.1f);
        // Entering the collider added with sud destroys both the arrow and the root it left within
        // the next step.
        arrow.SendMessage("OnTriggerEnter", Scena.Add<BoxCollider>("Sud", "sud"));
        Engine.Step(0.1f);
        Assert.False(arrow);
        Assert.False(root);
    }

    [Fact]
    public void Arrow_InAnEnemySticksToItsHip()
    {
        Scena s = new Scena();
        AIBehaviorExamples.ExampleGotHitComponent hit = Scena.Add<AIBehaviorExamples.ExampleGotHitComponent>("Barbar", "barb");
        hit.Hip = Scena.Add<Transform>("Kycel");
        hit.Hip.parent = hit.transform;
        BoxCollider enemy = hit.gameObject.AddComponent<BoxCollider>();
        // Both enemies are added with barb. The first has an ExampleGotHitComponent, and the arrow
        // ends up under its Hip. The second has none, and the arrow ends up under its child
        // ElfP_Pelvis.
        BoxCollider bones = Scena.Add<BoxCollider>("Elf", "barb");
        Transform bone = Scena.Add<Transform>("ElfP_Pelvis");
        bone.parent = bones.transform;
        move first = s.Sip(), second = s.Sip();
        Engine.Step(0.1f);
        first.SendMessage("OnTriggerEnter", enemy);
        second.SendMessage("OnTriggerEnter", bones);
        Scena.Kroky(0.1f);
        Assert.Same(hit.Hip, first.transform.parent);
        Assert.Same(bone, second.transform.parent);
        Assert.False(first.GetComponent<BoxCollider>().enabled);
        Assert.False(first.enabled);
        // The first arrow, once stuck, also turns off its collider and its own script and becomes
        // kinematic.
        Assert.True(first.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Arrow_OfAnEnemyLastsSixSeconds_AndARedOneGlows()
    {
        Scena s = new Scena();
        move enemy = s.Sip(), red = s.Sip();
        enemy.enemy = true;
        red.cerveny = true;
        Engine.Step(0.1f);
        Assert.Equal(new Color(2f, 0f, 2f), red.Matros.GetComponent<Renderer>().material.GetColor("_EmissionColor"));
        // By 6.2 s, counting the first step, the enemy arrow is gone and the cerveny one remains.
        // The cerveny one's Matros renderer has emission color (2, 0, 2).
        Scena.Kroky(6.1f);
        Assert.False(enemy);
        Assert.True(red);
    }

    [Fact]
    public void Star_BouncesWhileItsCounterLasts_ThenStops()
    {
        Scena s = new Scena();
        Engine.Step(0.1f);
        move star = s.Hvezdice();
        // With the first Range(0, 4) draw fixed at 1, the wall hit is a bounce rather than a stop.
        // It leaves a Jiskry(Clone), sets speed to -20 and keeps the body non-kinematic.
        Nahoda(() => Random.Range(0, 4) == 1);
        Engine.Step(0.1f);
        star.SendMessage("OnCollisionEnter", new Collision(new GameObject("Zed")));
        Assert.NotNull(GameObject.Find("Jiskry(Clone)"));
        Assert.Equal(-20f, star.speed);
        Assert.False(star.GetComponent<Rigidbody>().isKinematic);

        // The bounce gave its fall timer more time: it still flies when it would have fallen.
        Scena.Kroky(0.6f);
        Assert.False(star.GetComponent<Rigidbody>().useGravity);
        star.SendMessage("OnCollisionEnter", new Collision(new GameObject("Zed")));
        // A second wall hit stops the star, which gives two sounds in all.
        Assert.True(star.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(2, star.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void Star_InAnEnemyStops()
    {
        Scena s = new Scena();
        move star = s.Hvezdice();
        Engine.Step(0.1f);
        star.SendMessage("OnTriggerEnter", Scena.Add<BoxCollider>("Barbar", "barb"));
        Engine.Step(0.1f);
        // A collider added with barb makes the star play Klipy[3], become kinematic and turn off
        // its script.
        Assert.Same(star.Klipy[3], Assert.Single(star.GetComponent<AudioSource>().played));
        Assert.True(star.GetComponent<Rigidbody>().isKinematic);
        Assert.False(star.enabled);
    }

    [Fact]
    public void SlowMotion_OneStarIn24_NeverInTheTutorial()
    {
        foreach (string scene in new[] { "0_Combat tutorial", "1_Home" })
        {
            Scena s = new Scena(scene);
            Engine.Step(0.1f);
            move star = s.Hvezdice();
            star.Kamera = s.SledovaciKamera();
            // The seed makes the first Range(0, 24) draw 0, a one-in-24 chance. Even so, the
            // follow camera stays off in 0_Combat tutorial and comes on only in 1_Home.
            Nahoda(() => Random.Range(0, 24) == 0);
            Scena.Kroky(0.2f);
            Assert.Equal(scene == "1_Home", star.Kamera.activeSelf);
        }
    }

    [Fact]
    public void SlowMotion_OneZoomedArrowIn3_EndsOnAHitOrItsTimer()
    {
        Scena s = new Scena();
        s.Kamera.fieldOfView = 40f;
        // Before the shot the test sets fieldOfView to 40 and marks a cinematic as already
        // entered. The seed then makes the first Range(0, 3) draw 0.
        s.Cinematic(new Vector3(0f, 1f, 25f)).PlayerEnter = true;
        move arrow = s.Sip();
        arrow.Kamera = s.SledovaciKamera();
        Engine.Step(0.1f);
        Nahoda(() => Random.Range(0, 3) == 0);
        Scena.Kroky(0.8f);
        Assert.True(arrow.Kamera.activeSelf);
        Assert.Equal(0.4f, Time.timeScale);

        arrow.SendMessage("OnCollisionEnter", new Collision(new GameObject("Zed")));
        Scena.Kroky(1.3f);
        // After the wall hit, slow motion ends within 1.3 s and the time scale is back to 1.
        Assert.False(arrow.Kamera.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        arrow.SendMessage("kameraNum");
        // 5 / 0.4 = 12.5, five seconds of game time at the 0.4 time scale. By then the follow
        // camera has turned itself off and the main camera is back.
        Scena.Kroky(5f / 0.4f);
        Assert.False(arrow.Kamera.activeSelf);
        Assert.True(s.Kamera.enabled);
    }

    [Fact]
    public void SlowMotion_InTheVillageLowersTheFollowBloom()
    {
        Scena s = new Scena("3_Village");
        move arrow = s.Sip();
        arrow.Kamera = s.SledovaciKamera();
        Engine.Step(0.1f);
        arrow.SendMessage("kameraNum");
        // In 3_Village the follow camera's bloom intensity is 0.3, not the 1 seen in
        // JobTests.SlowMotionCamera.
        Assert.Equal(0.3f, arrow.Kamera.GetComponent<BloomOptimized>().intensity);
    }
}
