// The start: does the engine's part (scenes, frames, clicks, keys and contacts) and plays the main
// path as a player would. What it prints is read off the objects that the scripts changed.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;

static void Show(string what, GameObject o) => Console.WriteLine($"  {what}: {(o.activeInHierarchy ? "shown" : "hidden")}");
static void Step(string what) => Console.WriteLine("\n" + what);

Register();
SceneManager.LoadScene("MainMenu");
Engine.RunFrame(0.1f);
Step("Main menu");
Show("menu buttons", MenuButtons);
Show("rate-us dialog", RateUsDialog);
Show("exit dialog", ExitDialog);

Step("Escape");
Input.PressKey(KeyCode.Escape);
Engine.RunFrame(0.1f);
Show("menu buttons", MenuButtons);
Show("exit dialog", ExitDialog);
Step("No");
Menu.NoButtonClicked();
Show("menu buttons", MenuButtons);
Show("exit dialog", ExitDialog);

Step("Play");
Menu.PlayButtonClicked();
Console.WriteLine("  scene: " + SceneManager.GetActiveScene().name);

Step("Level 1, as the level selection loads it");
SceneManager.LoadScene("Level1");
for (int i = 0; i < 9; i++)
{
    Engine.RunFrame(0.5f);
    Console.WriteLine($"  objective: \"{Objective.Objectivetext.text}\", OK button {(Objective.buttonok.activeSelf ? "shown" : "hidden")}");
}
Step("OK");
Objective.OkButtonClicked();
Show("objective dialog", Objective.ObjectiveDialog);
Show("game buttons", Gameplay.GameButtons);

Step("The player walks up to the car and taps Enter");
CarDoor.gameObject.SendMessage("OnTriggerEnter", Feet);
Show("enter button", EnterButton);
CarDoor.EnterButtonClicked();
Show("speedometer", Speedometer);
Show("on-foot player", Player);
Console.WriteLine($"  camera follows {Follow.target.gameObject.name}; cars kinematic: {Cars[1].GetComponent<Rigidbody>().isKinematic}");

Step("The taxi drives into the pickup");
Pickup.gameObject.SendMessage("OnTriggerEnter", Taxi);
Engine.RunFrame(0.1f);
Show("parking camera", ParkingCamera);
Show("door button", DoorButton);
Console.WriteLine($"  taxi at {Cars[0].transform.position}, kinematic: {Cars[0].GetComponent<Rigidbody>().isKinematic}");

Step("Door button: the passenger walks to the taxi");
Pickup.DoorOpenButtonClicked();
Transform walker = Passenger.transform;
Vector3 end = PassengerEnd.transform.position;
while ((walker.position - end).magnitude > 0)
{
    Engine.RunFrame(0.25f);
    Console.WriteLine("  passenger at " + walker.position);
}
PassengerEnd.gameObject.SendMessage("OnTriggerEnter", Passenger);
Engine.RunFrame(0.1f);
Show("passenger", walker.gameObject);
Show("parking camera", ParkingCamera);
Show("final position", FinalPosition);
Show("arrow", Pickup.arrow);
Console.WriteLine($"  pickup spot still there: {GameObject.Find("ParkingPosition") != null}; cars kinematic: {Cars[0].GetComponent<Rigidbody>().isKinematic}");

Step("Driving on to the drop-off");
Engine.RunFrame(1f, 3);
Console.WriteLine("  timer: " + Gameplay.TimeText.text);

Step("The passenger reaches the final position");
FinalEnd.gameObject.SendMessage("OnTriggerEnter", FinalPassenger);
Show("passenger", FinalPassenger.gameObject);
Console.WriteLine("  dropped off: " + FinalPositionScript.PassengerCount);

Step("F");
Input.PressKey(KeyCode.F);
Engine.RunFrame(0.1f);
Console.WriteLine("  Image1.png written: " + File.Exists("Image1.png"));

Step("Pause");
Pause.PauseButtonClicked();
Show("pause dialog", Pause.PauseDialog);
Console.WriteLine("  time scale: " + Time.timeScale);
Step("Home");
Pause.HomeButtonClicked();
Engine.RunFrame(0.1f);
Console.WriteLine("  scene: " + SceneManager.GetActiveScene().name + ", time scale: " + Time.timeScale);
Show("menu buttons", MenuButtons);
