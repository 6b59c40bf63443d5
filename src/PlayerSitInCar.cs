/*
 * Lets the player on foot get into the selected vehicle. While a collider tagged sitcar is in this
 * trigger, the enter button is shown. Pressing it points the vehicle camera at the vehicle chosen
 * by the SelectedBus pref, shows the speedometer and driving buttons, and hides the joystick and
 * the player. It then swaps the enter button for the exit button and releases the vehicle from
 * kinematic mode through ExitCarScript.
 */
using UnityEngine;
using EVP;

public class PlayerSitInCar : MonoBehaviour
{
    public GameObject carCom1;
    public GameObject carCom2;
    public GameObject carCom3;
    public GameObject carCom4;

    public GameObject player;
    public GameObject enterCarButton;
    public GameObject joystick;
    public GameObject exitButton;



    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Enter and stay check the "sitcar" tag; exit reacts to any collider.
        if( other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar") )
        {
            enterCarButton.SetActive(true);
            print("here");
        }
    }


    void OnTriggerStay(Collider other)
    {
        // Re-enabling every physics step keeps the button visible while a "sitcar" collider is inside.
        if( other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar") )
        {
            enterCarButton.SetActive(true);
        }
    }


    void OnTriggerExit(Collider other)
    {
        enterCarButton.SetActive(false);
    }

    public void EnterButtonClicked()
    {
        FindObjectOfType<ExitCarScript>().speedmeter.SetActive(true);
        // Defaults to 1; a value outside 1 to 4 matches no branch and leaves the camera target as
        // it was, though the rest of the switch still happens.
        int selectedBus = PlayerPrefs.GetInt("SelectedBus", 1);

        if (selectedBus == 1)
        {
            // Each branch re-finds the camera controller with FindObjectOfType, which scans the
            // scene, and turns on velocity following.
            FindObjectOfType<EVP.VehicleCameraController>().target = carCom1.transform;
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }

        else if (selectedBus == 2)
        {
            FindObjectOfType<EVP.VehicleCameraController>().target = carCom2.transform;
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }

        else if (selectedBus == 3)
        {
            FindObjectOfType<EVP.VehicleCameraController>().target = carCom3.transform;
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }

        else if (selectedBus == 4)
        {
            FindObjectOfType<EVP.VehicleCameraController>().target = carCom4.transform;
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }

        FindObjectOfType<GameplayScript>().ShowGameButtons();
        joystick.SetActive(false);
        player.SetActive(false);
        enterCarButton.SetActive(false);
        exitButton.SetActive(true);
        FindObjectOfType<ExitCarScript>().CarKinematicFalse();

    }

}
