using UnityEngine;

/// <summary>
/// End trigger for passengers at the final position; it counts arrivals for FinalPositionScript.
/// </summary>
public class PassengerEndPositionFinalPosition : MonoBehaviour {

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
            // The passenger is disabled after counting so one passenger is counted once.
            FinalPositionScript.PassengerCount += 1;
            
            other.gameObject.SetActive(false);
        }
    }
}
