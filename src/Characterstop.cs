/*
 * When an object tagged "sitcar" enters the trigger, turns off this object's Animator and sets its
 * Idle and Run flags.
 */
using UnityEngine;

public class Characterstop : MonoBehaviour {
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "sitcar") {print("animatt");

			gameObject.GetComponent<Animator>().enabled = false;

			gameObject.GetComponent<Animator>().SetBool ("Idle", false);
			gameObject.GetComponent<Animator> ().SetBool ("Run", true);

		}
	}
}
