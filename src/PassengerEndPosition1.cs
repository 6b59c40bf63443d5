using UnityEngine;

/// <summary>
/// Trigger at the end of the passenger path; it feeds ParkingPositionScript1, so pair it with that
/// spot.
/// </summary>
public class PassengerEndPosition1 : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("passengers"))
        {
            // Adds to the count that ParkingPositionScript1 checks against 1 to release the cars.
            ParkingPositionScript1.PassengerCount += 1;
            
            other.gameObject.SetActive(false);
			GameplayScript.ispassenger = false;
        }
    }

}
