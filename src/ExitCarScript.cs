using UnityEngine;

/// <summary>
/// Holds the speedometer shown while driving and lets the cars move again once the player is in.
/// </summary>
public class ExitCarScript : MonoBehaviour
{

    public GameObject speedmeter;

    public GameObject[] Cars;

    public void CarKinematicFalse()
    {
        // let the cars move again
        foreach (GameObject c in Cars)
        {
            c.GetComponent<Rigidbody>().isKinematic = false;
        }
    }
}
