/*
 * Drives the main menu. On each launch it sets the UI language once from the system language,
 * counts launches in PlayerPrefs to decide whether to show the rating panel, displays the stored
 * record, and initializes and shows Appodeal ads. The remaining methods share the same PlayerPrefs
 * keys and menu objects: they pause or resume time, show an ad, reset stored per-run values, start
 * the word generator for the chosen language, or adjust the launch count after the rating panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using System.Collections;

public class UI_Control : MonoBehaviour, ISkippableVideoAdListener
{
    public string date;
    public GameObject generatorE;
    public GameObject Maille;
    public GameObject menE;
    public GameObject RatE;

    public GameObject generatorR;
    public GameObject Maillr;
    public GameObject menR;
    public GameObject RatR;
    public int Pt;
    public int dat;

    public int score;
    public int lamp;
    public int topplace;
    public int t;
    public int i;

    public Text recorde;
    public Text recordr;

    public AudioSource AS1;
    public AudioSource AS2;
    public AudioSource AS3;
    public AudioSource AS4;
    // Use this for initialization
    void Start()
    {

        Appodeal.setTesting(false);
        // GetInt returns 0 for a missing key, so this block runs only on the first launch. TL
        // becomes 1 for a Russian or Ukrainian system language and 0 otherwise. FirstPlay is then
        // set so later launches keep that choice.
        if (PlayerPrefs.GetInt("FirstPlay") == 0)
        {
            i = 0;
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                PlayerPrefs.SetInt("TL", 1);
                i = 1;
            }
            if (Application.systemLanguage == SystemLanguage.Ukrainian)
            {
                PlayerPrefs.SetInt("TL", 1);
                i = 1;
            }
            if (i == 0)
            {
                PlayerPrefs.SetInt("TL", 0);
            }
            PlayerPrefs.SetInt("FirstPlay", 1);
            PlayerPrefs.Save();
        }


        // Pt counts launches. With the stored value starting at 0, the third launch gives Pt == 3,
        // which hides the menu and shows the rating panel for the current language instead.
        Pt = PlayerPrefs.GetInt("Pt");
        Pt += 1;
        PlayerPrefs.SetInt("Pt", Pt);
        PlayerPrefs.Save();
        if (Pt == 3)
        {
            if (PlayerPrefs.GetInt("TL") == 0)
            {
                menE.SetActive(false);
                RatE.SetActive(true);

            }
            if (PlayerPrefs.GetInt("TL") == 1)
            {
                menR.SetActive(false);
                RatR.SetActive(true);

            }
        }
        if (Pt != 3)
        {
            if (PlayerPrefs.GetInt("TL") == 0)
            {
                menE.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TL") == 1)
            {
                menR.SetActive(true);
            }
        }
        // TL chooses between the English and Russian record labels; only the chosen one is
        // written.
        score = PlayerPrefs.GetInt("Record");
        if (PlayerPrefs.GetInt("TL") == 0)
        {
            recorde.text = "Your Record: " + score.ToString();
        }
        if (PlayerPrefs.GetInt("TL") == 1)
        {
            recordr.text = "Ваш Рекорд: " + score.ToString();
        }

        // Starts a coroutine that only waits for a web request to finish; the empty callback means
        // its outcome does not affect startup.
        StartCoroutine(checkInternetConnection((isConnected) =>
        {
        }));

        // Добавить приложение appKey

        string appKey = "YOUR_APPODEAL_APP_KEY";
        // Skippable video and interstitial are both initialized with the same key, then a
        // skippable video is requested straight away.
        Appodeal.disableLocationPermissionCheck();
        Appodeal.confirm(Appodeal.SKIPPABLE_VIDEO);
        Appodeal.initialize(appKey, Appodeal.SKIPPABLE_VIDEO);
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL);
        Appodeal.show(Appodeal.SKIPPABLE_VIDEO);


    }
    /// <summary>
    /// Freezes game time; Resume sets the scale back to 1.
    /// </summary>
    void Sto()
    {
        Time.timeScale = 0;
    }
    void Resume()
    {
        Time.timeScale = 1;
    }

    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
    }
    /// <summary>
    /// These empty handlers fulfil ISkippableVideoAdListener, so ad events trigger no action in
    /// this class.
    /// </summary>
    public void onSkippableVideoLoaded()
    {
    }

    public void onSkippableVideoFailedToLoad()
    {
    }

    public void onSkippableVideoShown()
    {
    }

    public void onSkippableVideoClosed()
    {
    }

    public void onSkippableVideoFinished()
    {
    }


    void Stats()
    {
        // Shows at most one ad. A loaded skippable video is preferred and an interstitial is the
        // fallback; nothing is shown when neither is loaded.
        int videoShown = 0;
        if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
        {
            videoShown = 1;
            Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
        }
        if (videoShown == 0)
        {
            if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
            {
                Appodeal.show(Appodeal.INTERSTITIAL);
            }
        }
    }
    /// <summary>
    /// Unpauses time, zeroes the stored per-run values, sets New to 1 and refreshes the record
    /// label. ReNew performs the same steps.
    /// </summary>
    void ReReRe()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Rightli", 0);
        PlayerPrefs.SetInt("Wrongli", 0);
        PlayerPrefs.SetInt("Wordsi", 0);
        PlayerPrefs.SetInt("Timei", 0);
        PlayerPrefs.SetInt("Temppi", 0);
        PlayerPrefs.SetInt("Scorei", 0);
        PlayerPrefs.SetInt("RE", 0);
        PlayerPrefs.SetInt("New", 1);
        PlayerPrefs.Save();
        score = PlayerPrefs.GetInt("Record");
        if (PlayerPrefs.GetInt("TL") == 0)
        {
            recorde.text = "Your Record: " + score.ToString();
        }
        if (PlayerPrefs.GetInt("TL") == 1)
        {
            recordr.text = "Ваш Рекорд: " + score.ToString();
        }

    }
    void ReNew()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Rightli", 0);
        PlayerPrefs.SetInt("Wrongli", 0);
        PlayerPrefs.SetInt("Wordsi", 0);
        PlayerPrefs.SetInt("Timei", 0);
        PlayerPrefs.SetInt("Temppi", 0);
        PlayerPrefs.SetInt("Scorei", 0);
        PlayerPrefs.SetInt("RE", 0);
        PlayerPrefs.SetInt("New", 1);
        PlayerPrefs.Save();
        score = PlayerPrefs.GetInt("Record");
        if (PlayerPrefs.GetInt("TL") == 0)
        {
            recorde.text = "Your Record: " + score.ToString();
        }
        if (PlayerPrefs.GetInt("TL") == 1)
        {
            recordr.text = "Ваш Рекорд: " + score.ToString();
        }
    }

    /// <summary>
    /// Hides the menu for the current language, enables that language's generator and sends it
    /// Generate, which Unity delivers to the components on that object.
    /// </summary>
    void BeginEnglish()
    {
        if (PlayerPrefs.GetInt("TL") == 0)
        {
            menE.SetActive(false);
            generatorE.SetActive(true);
            generatorE.SendMessage("Generate");
        }
        if (PlayerPrefs.GetInt("TL") == 1)
        {
            menR.SetActive(false);
            generatorR.SetActive(true);
            generatorR.SendMessage("Generate");
        }
    }
    void Rate_Yes()
    {
        // Subtracting 10000 pushes Pt far below 3: from 3 it becomes -9997, so the rating panel
        // needs 10000 more launches to return.
        Pt = PlayerPrefs.GetInt("Pt");
        Pt -= 10000;
        PlayerPrefs.SetInt("Pt", Pt);
        PlayerPrefs.Save();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.VelbeRio.SpeedTyping");
    }
    void Rate_No()
    {
        // Subtracting 3 restarts the count: from 3 it becomes 0, so the third launch after this
        // shows the rating panel again.
        Pt = PlayerPrefs.GetInt("Pt");
        Pt -= 3;
        PlayerPrefs.SetInt("Pt", Pt);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Opens the store page without changing Pt, unlike Rate_Yes.
    /// </summary>
    void GOOGLE()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.VelbeRio.SpeedTyping");

    }
}
