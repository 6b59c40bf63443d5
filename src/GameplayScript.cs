using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level controller: shows the game buttons and runs the level timer that the time text shows.
/// </summary>
public class GameplayScript : MonoBehaviour
{

    public GameObject GameButtons;
    public GameObject Timebar;
    public Text TimeText;

    public static bool isGameStarted;
    public static bool istimestart;
    public static bool ispassenger;

    float levelTime;

    // Use this for initialization
    void Start()
    {
        // Static, so reset on each scene load rather than kept from the earlier scene.
        isGameStarted = false;
        istimestart = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs once the game is started and a pickup has restarted it.
        if (isGameStarted && istimestart)
        {
            levelTime += Time.deltaTime;
            TimeText.text = ((int)levelTime).ToString();
        }
    }

    public void ShowGameButtons()
    {
        GameButtons.SetActive(true);
    }
}
