using EVP;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code with just the objects that the scripts find or are wired to, as
/// the Inspector wires them. The fields keep what the host looks at or touches.
/// </summary>
public static class Scenes
{
    public static MainMenuScriptNew Menu;
    public static GameObject MenuButtons, RateUsDialog, ExitDialog;

    public static GameObject[] Cars;
    public static GameObject Player, ParkingCamera, Speedometer, EnterButton, DoorButton, FinalPosition;
    public static Collider Taxi, Feet, Passenger, FinalPassenger;
    public static VehicleCameraController Follow;
    public static GameplayScript Gameplay;
    public static ObjectiveDialogScript Objective;
    public static PauseMenuScript Pause;
    public static PlayerSitInCar CarDoor;
    public static ParkingPositionScript1 Pickup;
    public static PassengerEndPosition1 PassengerEnd;
    public static PassengerEndPositionFinalPosition FinalEnd;

    // Registers the scenes in build order.
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("Level1", Level);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    public static Collider Body(GameObject o, string tag)
    {
        o.tag = tag;
        return o.AddComponent<Collider>();
    }

    static void MainMenu()
    {
        Make("buttonclick").AddComponent<AudioSource>();
        Make("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        Menu = Make("MainMenu").AddComponent<MainMenuScriptNew>();
        Menu.MainMenuButtons = MenuButtons = Make("MainMenuButtons");
        Menu.RateUsDialog = RateUsDialog = Make("RateUsDialog");
        Menu.ExitDialog = ExitDialog = Make("ExitDialog");
    }

    // A level with the four-car pickup.
    static void Level()
    {
        Make("buttonclick").AddComponent<AudioSource>();
        Make("TaxiCallsound").AddComponent<AudioSource>().Play();
        Make("Screenshot").AddComponent<ScreenShotScript>();
        var carsParent = Make("Cars");
        Cars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Cars[i] = Make("Car" + (i + 1), carsParent);
            Cars[i].AddComponent<Rigidbody>().isKinematic = true;
        }
        Taxi = Body(Cars[0], "Player");

        var camera = Make("MainCamera");
        camera.AddComponent<Camera>();
        Follow = camera.AddComponent<VehicleCameraController>();
        ParkingCamera = Make("ParkingCamera", null, false);
        var timeText = Make("TimeText").AddComponent<Text>();
        timeText.enabled = false;

        Gameplay = Make("Gameplay").AddComponent<GameplayScript>();
        Gameplay.GameButtons = Make("GameButtons", null, false);
        Gameplay.Timebar = Make("Timebar");
        Gameplay.TimeText = timeText;

        Objective = Make("Objective").AddComponent<ObjectiveDialogScript>();
        Objective.ObjectiveDialog = Make("ObjectiveDialog");
        Objective.Objectivetext = Make("ObjectiveText", Objective.ObjectiveDialog).AddComponent<Text>();
        Objective.Objectivetext.text = "Pick up the passenger";
        Objective.buttonok = Make("OK", Objective.ObjectiveDialog);

        Pause = Make("PauseMenu").AddComponent<PauseMenuScript>();
        Pause.PauseDialog = Make("PauseDialog", null, false);
        Pause.buttonsTick = Make("ButtonsTick", Pause.PauseDialog);
        Pause.steeringTick = Make("SteeringTick", Pause.PauseDialog);
        Pause.tiltTick = Make("TiltTick", Pause.PauseDialog);
        Pause.LeftButton = Make("LeftButton", Gameplay.GameButtons);
        Pause.RightButton = Make("RightButton", Gameplay.GameButtons);
        Pause.Steering = Make("Steering", Gameplay.GameButtons, false);

        var exitCar = Make("ExitCar").AddComponent<ExitCarScript>();
        exitCar.speedmeter = Speedometer = Make("Speedometer", null, false);
        exitCar.Cars = Cars;

        Player = Make("OnFootPlayer");
        Feet = Body(Make("Feet", Player), "sitcar");
        CarDoor = Make("CarDoor").AddComponent<PlayerSitInCar>();
        (CarDoor.carCom1, CarDoor.carCom2, CarDoor.carCom3, CarDoor.carCom4) = (Cars[0], Cars[1], Cars[2], Cars[3]);
        CarDoor.player = Player;
        CarDoor.enterCarButton = EnterButton = Make("EnterCarButton", null, false);
        CarDoor.joystick = Make("Joystick");
        CarDoor.exitButton = Make("ExitCarButton", null, false);

        FinalPosition = Make("FinalPosition", null, false);
        FinalPosition.AddComponent<FinalPositionScript>();
        FinalPassenger = Body(Make("Passenger", FinalPosition), "passengers");
        FinalEnd = Make("PassengerEnd", FinalPosition).AddComponent<PassengerEndPositionFinalPosition>();

        var spot = Make("ParkingPosition");
        spot.transform.position = new Vector3(40, 0, 80);
        spot.transform.localEulerAngles = new Vector3(0, 90, 0);
        Pickup = spot.AddComponent<ParkingPositionScript1>();
        Make("Marker", spot);
        var walker = Make("Passenger", Make("Characters", spot));
        Passenger = Body(walker, "passengers");
        walker.AddComponent<Animator>();
        walker.transform.position = new Vector3(44, 0, 80);
        var path = walker.AddComponent<splineMove>();
        path.enabled = false;
        path.waypoints = new[] { spot.transform.position };
        PassengerEnd = Make("PassengerEnd", spot).AddComponent<PassengerEndPosition1>();
        PassengerEnd.transform.position = spot.transform.position;
        Pickup.MainCamera = camera;
        Pickup.ParkingCamera = ParkingCamera;
        Pickup.Buses = new GameObject[4];
        Pickup.OpenGateButton = DoorButton = Make("DoorButton", null, false);
        Pickup.FinalPosition1 = FinalPosition;
        Pickup.TimeText = timeText;
        Pickup.arrow = Make("Arrow");
    }
}
