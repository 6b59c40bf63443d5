/*
 * Drives the main menu scene. On start it resets the time scale, initialises Unity Ads, hides both
 * dialogs and shows the menu buttons, then may open the rate dialog based on a launch counter kept
 * in PlayerPrefs. The button handlers swap which of the three panels is active, so at most one
 * dialog covers the menu at a time. Escape or Quit opens the exit dialog, which first tries to
 * show an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour
{

    public GameObject MainMenuButtons;

    public GameObject RateUsDialog;
    public GameObject ExitDialog;

    void Start()
    {
        // game init
        Time.timeScale = 1.0f;


        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        // dialogs init
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);

        // turn mainmenu buttons on
        MainMenuButtons.SetActive(true);

        // show dialog
        int rateDialogCounter = PlayerPrefs.GetInt("ShowRateDialog", 1);
        // rate us dialog code
        int rated = PlayerPrefs.GetInt("AlreadyRated");
        // The counter defaults to 1 and is bumped after each check. On launches 1, 2 and 3 it
        // reads 1, 2 and 3, so the dialog first appears on the third launch and then every third
        // launch until AlreadyRated is set.
        if ((rated==0) && (rateDialogCounter % 3 == 0))
        {
            ShowRateDialog();
        }

        rateDialogCounter += 1;
        PlayerPrefs.SetInt("ShowRateDialog", rateDialogCounter);
    }

    public void PlayButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

        Application.LoadLevel("LevelSelection");
    }



    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
    }


    // rate us dialog
    public void ShowRateDialog()
    {
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }

    public void LikeButtonClicked()
    {
        // Only this handler sets AlreadyRated, so choosing Later keeps the dialog coming back
        // every third launch.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=com.example.taxigame");
    }

    public void LaterButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }

    public void ShowExitDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

        // unity ads code
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

        // adMob code
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }

        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);

    }

    public void YesButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    public void NoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }


    public void QuitButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ShowExitDialog();
    }

    public void MoreAppsButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("market://search?q=pub:Example Games");
    }
}
