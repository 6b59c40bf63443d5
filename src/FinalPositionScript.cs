using UnityEngine;

/// <summary>
/// Final drop-off spot; PassengerEndPositionFinalPosition counts the passengers that reach it.
/// </summary>
public class FinalPositionScript : MonoBehaviour
{

    // passenger count
    public static int PassengerCount;
}
