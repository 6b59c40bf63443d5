/*
 * Plays a typewriter reveal of the objective text placed in the scene, then lets the player
 * confirm it to start the game. Start captures the text, clears the label and starts the
 * coroutine. The OK button appears after a fixed four seconds whether or not typing has finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveDialogScript : MonoBehaviour
{

    public GameObject ObjectiveDialog;
    public Text Objectivetext;
    string message;
    public GameObject buttonok;
    // Use this for initialization
    void Start()
    {
        buttonok.SetActive(false);
        Objectivetext = Objectivetext.GetComponent<Text>();
        message = Objectivetext.text;
        Objectivetext.text = string.Empty;
        StartCoroutine(TypeText());
        Invoke("buttonokshow", 4f);
    }



    public void ShowObjectiveDialog()
    {
        
        ObjectiveDialog.SetActive(true);
    }

    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
    }

    public void OkButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // show game buttons
        FindObjectOfType<GameplayScript>().ShowGameButtons();
        GameplayScript.isGameStarted = true;

        // now hide the dialog
        HideObjectiveDialog();



    }


    public void buttonokshow()
    {
        buttonok.SetActive(true);
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            Objectivetext.text += letter;
            // Each letter waits one frame plus 0.05 s of scaled time, so with Time.timeScale at 0
            // the reveal stalls.
            yield return 0;
            yield return new WaitForSeconds(0.05f);
        }
    }

}
