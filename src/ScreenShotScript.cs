/*
 * Saves Image<n>.png each time F is pressed, with n kept in PlayerPrefs so names continue across
 * runs; the first shot is Image1.png.
 */
using UnityEngine;

public class ScreenShotScript : MonoBehaviour {

    int imageName;

    public int resolutionX=2;


	// Use this for initialization
	void Start () {
        imageName = PlayerPrefs.GetInt("ImageName");
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.F))
        {
            imageName += 1;
            PlayerPrefs.SetInt("ImageName", imageName);
            print("meknvlkefnvldknv");
            // resolutionX is the supersize factor: 2 writes an image twice the screen width and
            // height.
            Application.CaptureScreenshot("Image"+imageName+".png" ,resolutionX);
        }

    }

    void OnMouseDown()
    {
        
    }
}
