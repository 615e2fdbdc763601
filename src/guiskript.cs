/*
 * Runs the in-game HUD and menus. On Start it restores music, sound, camera sensitivity, view
 * distance, bloom and hint settings from PlayerPrefs, and some UI callbacks save them back. It
 * draws the XP bar from the saved xp total, pauses and shows the death screen by switching panels
 * and Time.timeScale, counts play time, and loads scenes from nazev by the saved level number.
 * Panels are chosen by fixed indexes into tlacitka, dalsiToasty, dalsiToasty2 and Options, so the
 * Inspector order of those arrays matters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Characters.ThirdPerson;

public class guiskript : MonoBehaviour
{
    public GameObject[] tlacitka;
    public GameObject[] dalsiToasty;
    public GameObject[] dalsiToasty2;
    public Text casLabel2;
    /// <summary>
    /// Counts whole seconds of play in Update; it stops while timeScale is 0 because Time.time
    /// stands still then.
    /// </summary>
    public float cass = 0;

    private int sekundy;
    private int minuty;
    public Slider loadingUI;
    public GameObject tutorial;
    public GameObject Music;
    public Slider VerticalFreeLook;
    public Slider HorizontalFreeLook;
    public Slider sightOfview;
    public GameObject[] Options;
    public Toggle CheckboxBloom;
    private BloomOptimized Bloom;
    private Image CrosHair;
    public Slider xpBar;
    public Text xpLevel;
    /// <summary>
    /// Alternates between 0 and 1 as XP crosses each thousand from 2000 up, so each band calls
    /// LevelUp once; it is saved as levelUP.
    /// </summary>
    private int levelUP;
    private bool bloomOff;
    /// <summary>
    /// Remembers that the attack object was visible at pause, so resuming shows it again.
    /// </summary>
    private bool aktivni;
    public GameObject attack;
    public bool pauza;
    private bool gamepaused;
    public GameObject TlacitkoNaSwitch;
    public GameObject ObjPaky;
    public GameObject textVgui;
    /// <summary>
    /// Indexed by the saved level number. Index 1 is the first level, and index 14 leads back to
    /// the menu after 13_Docks.
    /// </summary>
    private string[] nazev = new string[]{"mainMenu","1_Home", "2_Bridge", "3_Village", "4_Basement", "5_Forest", "6_Cave", "7_Fortress", "8_Walls", "9_Castle", 
        "10_Cave", "11_2Towers", "12_Escape", "13_Docks", "mainMenu"};

    private bool Startlevel;
    private float cas;

    // Use this for initialization
    void Start()
    {
        CrosHair = GameObject.FindGameObjectWithTag("CrosHair").GetComponent<Image>();
        Music = GameObject.Find("Music");
        Music.GetComponent<AudioSource>().ignoreListenerVolume = true;

        Music.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music");
        AudioListener.volume = PlayerPrefs.GetFloat("Sound");

        VerticalFreeLook.value = PlayerPrefs.GetFloat("VerticalFreeLook");
        HorizontalFreeLook.value = PlayerPrefs.GetFloat("HorizontalFreeLook");
        print("VerticalFreeLook " + PlayerPrefs.GetFloat("VerticalFreeLook"));
        print("HorizontalFreeLook " + PlayerPrefs.GetFloat("HorizontalFreeLook"));
        sightOfview.value = PlayerPrefs.GetFloat("dohled");

        Camera.main.farClipPlane = PlayerPrefs.GetFloat("dohled");

        // Outside the combat tutorial, a hint count above 2 hides the hint at once; otherwise the
        // hint toast is shown.
        if (SceneManager.GetActiveScene().name != "0_Combat tutorial") 
        {
            if (PlayerPrefs.GetInt("napoveda") > 2)
            {
                napovedaOFF();
            }
            else
                dalsiToasty2[4].SetActive(true);
        }

        // Runs in every scene, so the hint hides after three seconds and napoveda grows once or
        // twice per scene start.
        Invoke("napovedaOFF", 3);

        Bloom = Camera.main.GetComponent<BloomOptimized>();

        // Any value but 1, a missing key included, leaves bloom off and sets bloomOff, so the
        // first BloomOnOff click turns bloom on.
        if (PlayerPrefs.GetInt("Bloom") == 1)
        {
            CheckboxBloom.isOn = true;
            Bloom.enabled = true;
        }
        else
        {
            CheckboxBloom.isOn = false;
            Bloom.enabled = false;
            bloomOff = true;
        }

        levelUP = PlayerPrefs.GetInt("levelUP");
        XPBarCheck();
    }

    public void XPBarCheck()
    {
        float TotalXP = PlayerPrefs.GetFloat("xp");

        // The level label is the number of whole thousands; 3450 shows "3 LVL", 450 "0 LVL".
        xpLevel.text = (int)(TotalXP / 1000) + " LVL";

        // Both bounds are strict, so exact thousands such as 3000 match no band.
        if (TotalXP > 2000 && TotalXP < 3000 && levelUP == 0)
        {
            LevelUp(1);
        }

        if (TotalXP > 3000 && TotalXP < 4000 && levelUP == 1)
        {
            LevelUp(0);
        }
        if (TotalXP > 4000 && TotalXP < 5000 && levelUP == 0)
        {
            LevelUp(1);
        }
        if (TotalXP > 5000 && TotalXP < 6000 && levelUP == 1)
        {
            LevelUp(0);
        }
        if (TotalXP > 6000 && TotalXP < 7000 && levelUP == 0)
        {
            LevelUp(1);
        }
        if (TotalXP > 7000 && TotalXP < 8000 && levelUP == 1)
        {
            LevelUp(0);
        }

        // Capped at 8000, so at level 8 the bar reads 8 - 8 = 0.
        if (TotalXP > 8000)
        {
            TotalXP = 8000;
        }

        TotalXP = TotalXP * 0.001f;

        // The integer part in thousands; the chain below sets each range to the whole number it
        // already holds.
        float floor = (int)TotalXP;

        if (floor >= 2 && floor < 3)
        {
            floor = 2;
        }
        else if (floor >= 3 && floor < 4)
        {
            floor = 3;
        }

        else if (floor >= 4 && floor < 5)
        {
            floor = 4;
        }
        else if (floor >= 5 && floor < 6)
        {
            floor = 5;
        }
        else if (floor >= 6 && floor < 7)
        {
            floor = 6;
        }
        else if (floor >= 7 && floor < 8)
        {
            floor = 7;
        }
        else if (floor >= 8)
        {
            floor = 8;
        }
        else if (floor >= 1 && floor < 2)
        {
            floor = 1;
        }
        // Under 1000 the floor stays 0, so the bar shows the way into the first thousand.

        TotalXP = TotalXP - floor;

        // Rounds to two decimals through text: 3450 gives 3.45, the floor is 3, and the bar shows
        // 0.45.
        TotalXP = float.Parse(TotalXP.ToString("F2"));

        xpBar.value = TotalXP;

        if (TotalXP > 1)
        {
            xpBar.value = 0;
            XPBarCheck();
        }
    }

    private void LevelUp(int num)
    {
        levelUP = num;
        PlayerPrefs.SetInt("levelUP", num);

        // Needs an Animation on xpBar and an AudioSource on this object; a sound that is already
        // playing is not restarted.
        xpBar.GetComponent<Animation>().Play();

        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().Play();

    }

    public void BloomOnOff()
    {
        // Each click turns bloom the other way.
        if (bloomOff)
        {
            PlayerPrefs.SetInt("Bloom", 1);
            Bloom.enabled = true;
            bloomOff = false;
        }
        else
        {
            Bloom.enabled = false;
            PlayerPrefs.SetInt("Bloom", 0);
            bloomOff = true;
        }
    }

    public void napovedaOFF()
    {
        // dalsiToasty2[4] is the hint toast; each hide adds one to the saved napoveda count that
        // Start compares with 2.
        dalsiToasty2[4].SetActive(false);

        PlayerPrefs.SetInt("napoveda", PlayerPrefs.GetInt("napoveda") + 1);
    }

    public void Citlivost(bool volba)
    {
        if (volba == true)
        {
            PlayerPrefs.SetFloat("HorizontalFreeLook", HorizontalFreeLook.value);
        }
        else
            PlayerPrefs.SetFloat("VerticalFreeLook", VerticalFreeLook.value);
    }

    public void dohledKamery()
    {
        PlayerPrefs.SetFloat("dohled", sightOfview.value);

        // Applied at once to the main camera's far clip plane, as Start does from the same key.
        Camera.main.farClipPlane = PlayerPrefs.GetFloat("dohled");
    }

    public void OptionsMethod()
    {
        if (Options[0].activeSelf)
        {
            Options[1].SetActive(true);
            Options[0].SetActive(false);
        }
        else
        {
            Options[0].SetActive(true);
            Options[1].SetActive(false);
        }
    }

    public void dead()
    {
        CrosHair.enabled = false;

        // Escape cannot unpause this, since Update ignores Escape while dalsiToasty2[2] is shown.
        Time.timeScale = 0;
        dalsiToasty2[2].SetActive(true);
        dalsiToasty[0].SetActive(false);
        dalsiToasty[1].SetActive(false);
        dalsiToasty[2].SetActive(false);
        dalsiToasty[3].SetActive(false);
        dalsiToasty[4].SetActive(false);
        dalsiToasty[5].SetActive(false);
    }

    public void pauseGame()
    {
        gamepaused = !gamepaused;
        if (gamepaused == true)
        {
            // Starts at 1 because index 0 is the pause panel itself, which is shown below.
            for (int a = 1; a < dalsiToasty2.Length; a++)
            {
                dalsiToasty2[a].SetActive(false);
            }

            if (attack.activeSelf == true)
            {
                aktivni = true;
                attack.SetActive(false);
            }
            dalsiToasty2[0].SetActive(true);
            Time.timeScale = 0;
            pauza = true;
            // Only button 3 stays visible while paused; resuming reverses all six.
            tlacitka[0].SetActive(false);
            tlacitka[1].SetActive(false);
            tlacitka[2].SetActive(false);
            tlacitka[3].SetActive(true);
            tlacitka[4].SetActive(false);
            tlacitka[5].SetActive(false);
            Options[0].SetActive(true);
            Options[1].SetActive(false);
            CrosHair.enabled = false;
        }
        else
        {
            if (aktivni == true)
            {
                aktivni = false;
                attack.SetActive(true);
            }
            dalsiToasty2[0].SetActive(false);
            Time.timeScale = 1;
            pauza = false;
            tlacitka[0].SetActive(true);
            tlacitka[1].SetActive(true);
            tlacitka[2].SetActive(true);
            tlacitka[3].SetActive(false);
            tlacitka[4].SetActive(true);
            tlacitka[5].SetActive(true);
            Options[0].SetActive(true);
            Options[1].SetActive(false);
        }

    }

    public void toMainMenu()
    {
        // The time scale outlives the scene, so a pause or the death screen would freeze the next one.
        Time.timeScale = 1;
        Application.LoadLevel("mainMenu");
    }

    public void kampan()
    {
        // Starts the campaign at nazev[1] and leaves the saved level unchanged.
        Application.LoadLevelAsync(nazev[1]);
    }

    public void NextLevel()
    {
        // Stops a second call before the scene changes, which would add to level twice and skip a
        // level.
        if (Startlevel)
        {
            return;
        }
        Startlevel = true;
        print("level " + PlayerPrefs.GetInt("level"));
        // Level 2 becomes 3 here, and PlayLoading then loads nazev[3], 3_Village.
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        StartCoroutine(PlayLoading());
    }

    IEnumerator PlayLoading()
    {
        print("levelB " + PlayerPrefs.GetInt("level"));
        loadingUI.gameObject.SetActive(true);
        AsyncOperation operation = Application.LoadLevelAsync(nazev[PlayerPrefs.GetInt("level")]);

        while (!operation.isDone)
        {
            // Waits a frame, then shows the load progress on the slider.
            yield return operation.isDone;
            loadingUI.value = operation.progress;
        }
        Debug.Log("load done");
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // Reloads the current scene by its build index after unfreezing time.
        Application.LoadLevel(Application.loadedLevel);

    }

    // Update is called once per frame
    void Update()
    {
        // Escape toggles pause unless panel 2 (the death screen), panel 1 or the hint panel 4 is
        // open.
        if (Input.GetKeyDown(KeyCode.Escape) && !dalsiToasty2[2].activeSelf && !dalsiToasty2[1].activeSelf && !dalsiToasty2[4].activeSelf)
        {
            pauseGame();
        }

        // Once more than a second of scaled time has passed, adds one second and restarts from
        // now; a cass of 125 shows 2:05.
        if (Time.time - cas > 1.0f)
        {

            cass++;
            sekundy = (int)(cass % 60);

            minuty = (int)(cass / 60);

            casLabel2.text = string.Format("{0:0}:{1:00}", minuty, sekundy);
            cas = Time.time;
        }
    }

    public void TahnoutPakou()
    {
        if (ObjPaky == null)
        {
            return;
        }
        // An object with an Animation counts as a lever: it calls pridat on the root skriptNaPaky,
        // plays its sound and animation, and is renamed SwitchDone.
        if (ObjPaky.GetComponent<Animation>() != null)
        {
            TlacitkoNaSwitch.SetActive(false);
            if (ObjPaky.transform.root.GetComponent<skriptNaPaky>() != null)
            {
                ObjPaky.transform.root.GetComponent<skriptNaPaky>().pridat();
            }
            ObjPaky.GetComponent<AudioSource>().Play();
            ObjPaky.GetComponent<Animation>().Play();
            ObjPaky.name = "SwitchDone";
        }
        else
        {

            // Otherwise the object is a sign, and its SkriptNaText text is shown in the textVgui
            // panel.
            TlacitkoNaSwitch.SetActive(false);
            textVgui.SetActive(true);
            textVgui.GetComponentInChildren<Text>().text = ObjPaky.GetComponent<SkriptNaText>().texxt;
        }

    }

}
