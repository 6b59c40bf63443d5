/*
 * Knocks tagged traffic vehicles off their spline paths inside a trigger zone: on entry a vehicle
 * is paused, made physical, tilted and pushed up; ten seconds after traffic leaves, every vehicle
 * is restored from the rotations saved in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using SWS;
public class CalcullateDistance : MonoBehaviour
{
	float distance;
	GameObject car1,car2;
	GameObject[] traffic;
	Dictionary<GameObject, Vector3> rotations = new Dictionary<GameObject, Vector3>();
	// Use this for initialization
	void Start ()
	{
	// Only objects tagged "traffic" at scene start get a stored rotation, and ResumeCar walks only
	// this array.
	traffic = GameObject.FindGameObjectsWithTag("traffic");

		foreach (var t in traffic) {
			rotations[t] = t.transform.localEulerAngles;
			t.GetComponent<Rigidbody>().isKinematic = true;
			t.GetComponent<Rigidbody>().freezeRotation=true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void  OnTriggerEnter(Collider other)
	{
		print ("entered in trigger");
		if (other.gameObject.tag.Equals ("traffic")) {
			print ("entered in condition");
			print(other.gameObject.name);
			other.GetComponent<splineMove>().Pause();

			foreach (var t in traffic) {
				other.GetComponent<Rigidbody>().isKinematic = false;
				other.GetComponent<Rigidbody>().freezeRotation=false;
						
						}
			// Sets the roll to 60 degrees, keeping the x and y angles, before the upward push.
			other.transform.localEulerAngles=new Vector3(other.transform.localEulerAngles.x,other.transform.localEulerAngles.y,60);
			other.gameObject.transform.GetComponent <Rigidbody>().AddForce(Vector3.up*50);
		}

	}
	public void  OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag=="traffic") {
			// ResumeCar is called by name after ten seconds, and each traffic exit schedules its
			// own call.
			Invoke("ResumeCar",10f);
		}
	}
	public void ResumeCar()
	{
		foreach (var t in traffic) {
			// Every vehicle gets back its own rotation from the start, then goes back to kinematic.
			t.transform.localEulerAngles=rotations[t];
			t.GetComponent<splineMove>().Resume();

			t.GetComponent<Rigidbody>().isKinematic = true;
			t.GetComponent<Rigidbody>().freezeRotation=true;
		}
	}
}
