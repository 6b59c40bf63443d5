/*
 * Counts a delivered passenger. A collider tagged "passengers" entering this trigger raises
 * ParkingPositionScript.PassengerCount, is hidden and clears GameplayScript.ispassenger.
 */
using UnityEngine;

public class PassengerEndPosition : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("passengers"))
        {
            ParkingPositionScript.PassengerCount += 1;
            
            other.gameObject.SetActive(false);
			GameplayScript.ispassenger = false;
        }
    }
}
