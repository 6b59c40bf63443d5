/*
 * Runs the same parking-stop flow for a four-vehicle layout. Entering the trigger snaps the first
 * four children of Cars onto this spot, freezes them and switches to the parking camera. Once
 * PassengerEndPosition1 raises this class's own static PassengerCount to 1, the main camera and
 * timer return and the vehicles are released. A guide arrow and FinalPosition1 then appear, and
 * the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingPositionScript1 : MonoBehaviour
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

    public GameObject FinalPosition1;

    public Text TimeText;

    public GameObject arrow;

    // Use this for initialization
    void Start()
    {
        GameObject cars = GameObject.Find("Cars");
        // The arrow stays hidden until DriveBusAgain, so it only guides the player after the
        // passenger is delivered.
        arrow.SetActive(false);
        // Needs at least four children under Cars and four slots in Buses, set in the inspector.
        for (int i = 0; i < 4; i++)
        {
            Buses[i] = cars.transform.GetChild(i).gameObject;
        }
        // This counter is separate from ParkingPositionScript's; statics survive scene loads, so
        // it is zeroed here.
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
            // Runs once: ActivateParking sets isReadyTostartParking, so later frames inside the
            // trigger skip it.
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
            // Undoes the kinematic freeze from ActivateParking so the vehicles are driven by
            // physics again.
            b.GetComponent<Rigidbody>().isKinematic = false;
        }

        arrow.SetActive(true);

        FinalPosition1.SetActive(true);

        // destroy this object
        Destroy(this.gameObject);
    }

    void ActivateParking()
    {
        GameObject.Find("TaxiCallsound").GetComponent<AudioSource>().Stop();
        isReadyTostartParking = true;
        foreach (GameObject b in Buses)
        {
            // Only x and z come from the spot; each vehicle keeps its height, and its rotation is
            // matched to the spot.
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
        // Exit only clears the flag; once parking has started it is not reversed.
        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = false;
        }
    }
}
