/*
 * Runs one parking stop. When the player's vehicle enters this trigger, it snaps the five vehicles
 * under Cars onto the spot, freezes them, switches to the parking camera and shows a gate button,
 * and a passenger character starts walking. Update polls two conditions each frame. Once
 * PassengerEndPosition raises the static PassengerCount to 1, control returns to the main camera,
 * the vehicles move again, the final position is enabled and this object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingPositionScript : MonoBehaviour
{

    bool isInParkingPosition;
    bool isReadyTostartParking;

    public GameObject MainCamera;
    public GameObject ParkingCamera;

    public GameObject[] Buses;

    public GameObject OpenGateButton;

    // passenger count
    public static int PassengerCount;

    bool isPassengerIsInTheBus;

    public GameObject FinalPosition;

    public Text TimeText;


    public GameObject finalposParent;

    // to access current level
    int currentLevel;

    // Use this for initialization
    void Start()
    {
        // get the current level
        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        GameObject cars = GameObject.Find("Cars");
		FindObjectOfType<GameplayScript>().Timebar.SetActive(false);
        // Assumes Cars has at least five children and Buses has at least five slots from the
        // inspector; fewer throws an index error.
        for (int i = 0; i < 5; i++)
        {
            Buses[i] = cars.transform.GetChild(i).gameObject;
        }
        // The counter is static and statics keep their values across scene loads, so a leftover 1
        // would trigger DriveBusAgain at once without this reset.
        PassengerCount = 0;
        isPassengerIsInTheBus = false;

        isInParkingPosition = false;
        isReadyTostartParking = false;
    }

    // Update is called once per frame
    void Update()
    {

        // check for parking position
        if (isInParkingPosition && !isReadyTostartParking)
        {
            ActivateParking();
            GameObject.Find("TaxiCallsound").GetComponent<AudioSource>().Stop();
        }


        // check for passenger again
        if (PassengerCount==1 && !isPassengerIsInTheBus)
        {
            DriveBusAgain();
        }
    }


    void DriveBusAgain()
    {
        // enable final position
        finalposParent.transform.GetChild(0).gameObject.SetActive(true);

        isPassengerIsInTheBus = true;
        // enable main camera
        MainCamera.SetActive(true);

        // disable parking camera
        ParkingCamera.SetActive(false);

        TimeText.enabled = true;
        GameplayScript.istimestart = true;

        // let the buses move again
        foreach (GameObject b in Buses)
        {
            b.GetComponent<Rigidbody>().isKinematic = false;
        }

        FinalPosition.SetActive(true);

        // destroy this object
        Destroy(this.gameObject);
    }

    void ActivateParking()
    {
        GameObject.Find("TaxiCallsound").GetComponent<AudioSource>().Stop();
        isReadyTostartParking = true;
        foreach (GameObject b in Buses)
        {
            // Each vehicle takes the spot's x and z but keeps its own height, and kinematic mode
            // stops physics from pushing it off the spot.
            b.transform.position = new Vector3(transform.position.x, b.transform.position.y, transform.position.z);
			b.transform.rotation = this.transform.rotation;
            b.GetComponent<Rigidbody>().isKinematic = true;
        }

        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);

        OpenGateButton.SetActive(true);

        // disable the markers for parking
        this.transform.GetChild(0).gameObject.SetActive(false);
    }


    public void DoorOpenButtonClicked()
    {
		GameObject characters = transform.FindChild("Characters").gameObject;
		characters.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
		characters.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);

        OpenGateButton.SetActive(false);
    }



    void OnTriggerEnter(Collider other)
    {
        // The walk starts as soon as the player arrives; DoorOpenButtonClicked repeats the same
        // two calls.
        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
			GameObject characters = transform.FindChild("Characters").gameObject;
			characters.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
			characters.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
            isInParkingPosition = true;
        }
    }


    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = false;
        }
    }
}
