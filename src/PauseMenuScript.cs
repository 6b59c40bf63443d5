/*
 * Runs the in-game pause dialog and the control-scheme choice. The scheme is stored in PlayerPrefs
 * under Controls as 1 for buttons, 2 for steering wheel and 3 for tilt. Start only restores the
 * matching tick mark, while the option handlers also store the choice and switch the on-screen
 * controls. Pause, resume, restart and home keep the static isGamePaused and the global
 * Time.timeScale in step.
 */
using UnityEngine;
using UnityEngine.Advertisements;
[RequireComponent(typeof(AudioSource))]
public class PauseMenuScript : MonoBehaviour {

    public GameObject PauseDialog;

    public static bool isGamePaused;


    public GameObject buttonsTick;
    public GameObject steeringTick;
    public GameObject tiltTick;

    public GameObject LeftButton;
    public GameObject RightButton;
    public GameObject Steering;

    public GameObject cncontrolcamera;

    bool isplayeractive;

    // Use this for initialization
    void Start()
    {

        // Defaults to 1 when never set; any value other than 1 to 3 leaves the ticks as they are
        // in the scene.
        int controls = PlayerPrefs.GetInt("Controls", 1);
        print(controls);
        if (controls == 1)
        {
            buttonsTick.SetActive(true);
            steeringTick.SetActive(false);
            tiltTick.SetActive(false);
        }

        if (controls == 2)
        {
            steeringTick.SetActive(true);
            buttonsTick.SetActive(false);
            tiltTick.SetActive(false);
        }

        if (controls == 3)
        {
            tiltTick.SetActive(true);
            buttonsTick.SetActive(false);
            steeringTick.SetActive(false);
        }

        isGamePaused = false;
        
    }



    public void ButtonsOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Controls", 1);
        buttonsTick.SetActive(true);
        steeringTick.SetActive(false);
        tiltTick.SetActive(false);
        LeftButton.SetActive(true);
        RightButton.SetActive(true);
        Steering.SetActive(false);
    }

    public void SteeringOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Controls", 2);
        buttonsTick.SetActive(false);
        steeringTick.SetActive(true);
        tiltTick.SetActive(false);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
        Steering.SetActive(true);
        
    }

    public void TiltOptionClicked()
    {
        PlayerPrefs.SetInt("Controls", 3);
        buttonsTick.SetActive(false);
        steeringTick.SetActive(false);
        tiltTick.SetActive(true);
        Steering.SetActive(false);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
    }


    public void ShowPauseDailog()
    {
        PauseDialog.SetActive(true);
        // A time scale of 0 halts physics and scaled-time waits until HidePauseDialog or another
        // handler sets it back to 1.
        Time.timeScale = 0;
    }

    public void HidePauseDialog()
    {
        PauseDialog.SetActive(false);
        Time.timeScale = 1;
    }


    public void PauseButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = true;
        ShowPauseDailog();
        
     
        Time.timeScale = 0;
        print(Time.timeScale);

        // unity ads block
        if (Advertisement.IsReady())
        {
            // The ad is shown only when Unity Ads reports one ready; otherwise pausing goes ahead
            // without one.
            Advertisement.Show();
        }
    }

    public void ResumeButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        isGamePaused = false;
        HidePauseDialog();
    }

    public void RestartButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        // Time.timeScale is not reset by loading a scene, so it is set to 1 first or the reloaded
        // scene would start frozen.
        Time.timeScale = 1;
        // Reloads the current scene by index, which re-runs Start on its scripts, while static
        // fields keep their values.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }


    public void playerisactive()
    {
    }
}
