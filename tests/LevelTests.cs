using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : Fresh
{
    static bool Kinematic(GameObject car) => car.GetComponent<Rigidbody>().isKinematic;

    static string Ticks() => Shown(Pause.buttonsTick, Pause.steeringTick, Pause.tiltTick);

    static string TicksAndWidgets() => Ticks() + " " + Shown(Pause.LeftButton, Pause.RightButton, Pause.Steering);

    static string PauseState() => $"{SceneManager.GetActiveScene().name} {Time.timeScale} {PauseMenuScript.isGamePaused}";

    [Fact]
    public void PauseMenu()
    {
        Load("Level1");
        Pause.PauseButtonClicked();
        Assert.Equal("Level1 0 True", PauseState());
        Assert.True(Pause.PauseDialog.activeSelf);
        Pause.ResumeButtonClicked();
        Assert.Equal("Level1 1 False", PauseState());
        Assert.False(Pause.PauseDialog.activeSelf);

        var before = Pause;
        Pause.PauseButtonClicked();
        Pause.RestartButtonClicked();
        Assert.NotSame(before, Pause);
        Assert.Equal("Level1 1 False", PauseState());

        Pause.PauseButtonClicked();
        Pause.HomeButtonClicked();
        Assert.Equal("MainMenu 1 False", PauseState());
    }

    [Fact]
    public void ControlOptions()
    {
        Load("Level1");
        Pause.SteeringOptionClicked();
        Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
        Assert.Equal("010 001", TicksAndWidgets());
        Pause.TiltOptionClicked();
        Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
        Assert.Equal("001 000", TicksAndWidgets());
        Pause.ButtonsOptionClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.Equal("100 110", TicksAndWidgets());

        PlayerPrefs.SetInt("Controls", 2);
        Load("Level1");
        Assert.Equal("010", Ticks());
    }

    // A missing key means buttons; a value that is no option leaves the ticks as the scene has them.
    [Theory]
    [InlineData(0, "100")]
    [InlineData(3, "001")]
    [InlineData(9, "111")]
    public void SavedControlsRestoreTheTicks(int saved, string ticks)
    {
        if (saved > 0) PlayerPrefs.SetInt("Controls", saved);
        Load("Level1");
        Assert.Equal(ticks, Ticks());
    }

    [Fact]
    public void ObjectiveDialog()
    {
        Load("Level1");
        Assert.Equal("P", Objective.Objectivetext.text);
        Engine.RunFrame(0.5f, 7);
        Assert.Equal("Pick", Objective.Objectivetext.text);
        Assert.False(Objective.buttonok.activeSelf);
        Engine.RunFrame(0.5f);
        Assert.True(Objective.buttonok.activeSelf);
        Objective.OkButtonClicked();
        Assert.Equal("10", Shown(Gameplay.GameButtons, Objective.ObjectiveDialog));
        Assert.True(GameplayScript.isGameStarted);
    }

    [Fact]
    public void ObjectiveOkButtonWaitsWhilePaused()
    {
        Load("Level1");
        Time.timeScale = 0;
        Engine.RunFrame(0.5f, 20);
        Assert.False(Objective.buttonok.activeSelf);
        Assert.Equal("P", Objective.Objectivetext.text);
    }

    [Fact]
    public void EnterCar()
    {
        Load("Level1");
        CarDoor.gameObject.SendMessage("OnTriggerEnter", Taxi);
        CarDoor.gameObject.SendMessage("OnTriggerStay", Taxi);
        Assert.False(EnterButton.activeSelf);
        CarDoor.gameObject.SendMessage("OnTriggerEnter", Feet);
        Assert.True(EnterButton.activeSelf);
        CarDoor.gameObject.SendMessage("OnTriggerExit", Feet);
        Assert.False(EnterButton.activeSelf);

        CarDoor.EnterButtonClicked();
        Assert.Same(Cars[0].transform, Follow.target);
        Assert.True(Follow.smoothFollowSettings.followVelocity);
        Assert.Equal("110001", Shown(Speedometer, Gameplay.GameButtons, CarDoor.joystick, Player, EnterButton, CarDoor.exitButton));
        Assert.All(Cars, car => Assert.False(Kinematic(car)));
    }

    [Fact]
    public void SelectedBusPicksTheCameraTarget()
    {
        Load("Level1");
        PlayerPrefs.SetInt("SelectedBus", 3);
        CarDoor.EnterButtonClicked();
        Assert.Same(Cars[2].transform, Follow.target);
        PlayerPrefs.SetInt("SelectedBus", 5);
        CarDoor.EnterButtonClicked();
        Assert.Same(Cars[2].transform, Follow.target);
    }

    [Fact]
    public void PickupWithFourCars()
    {
        Load("Level1");
        CarDoor.EnterButtonClicked();
        Cars[1].transform.position = new Vector3(5, 2, 5);
        Pickup.gameObject.SendMessage("OnTriggerEnter", Taxi);
        Assert.True(Passenger.GetComponent<splineMove>().enabled);
        Assert.True(Passenger.GetComponent<Animator>().GetBool("walk"));
        Engine.RunFrame(0.5f);
        Assert.Equal(new Vector3(40, 2, 80), Cars[1].transform.position);
        Assert.Equal(new Vector3(0, 90, 0), Cars[1].transform.localEulerAngles);
        Assert.All(Cars, car => Assert.True(Kinematic(car)));
        Assert.Equal("1010", Shown(ParkingCamera, Pickup.MainCamera, DoorButton, Pickup.transform.GetChild(0).gameObject));
        Assert.False(GameObject.Find("TaxiCallsound").GetComponent<AudioSource>().isPlaying);
        Pickup.DoorOpenButtonClicked();
        Assert.False(DoorButton.activeSelf);

        PassengerEnd.gameObject.SendMessage("OnTriggerEnter", Passenger);
        Assert.Equal(1, ParkingPositionScript1.PassengerCount);
        Assert.False(Passenger.gameObject.activeSelf);
        Engine.RunFrame(0.5f);
        Assert.All(Cars, car => Assert.False(Kinematic(car)));
        Assert.Equal("1011", Shown(Pickup.MainCamera, ParkingCamera, FinalPosition, Pickup.arrow));
        Assert.True(Gameplay.TimeText.enabled && GameplayScript.istimestart);
        Assert.Null(GameObject.Find("ParkingPosition"));
    }

    [Fact]
    public void PickupStartsOnlyForThePlayerAndCountsOnlyPassengers()
    {
        Load("Level1");
        Pickup.gameObject.SendMessage("OnTriggerEnter", Feet);
        Engine.RunFrame(0.5f);
        Assert.False(ParkingCamera.activeSelf);
        Assert.False(Passenger.GetComponent<splineMove>().enabled);
        PassengerEnd.gameObject.SendMessage("OnTriggerEnter", Taxi);
        Assert.Equal(0, ParkingPositionScript1.PassengerCount);
        Assert.True(Taxi.gameObject.activeSelf);
    }

    [Fact]
    public void PickupWithFiveCars()
    {
        var cars = Make("Cars");
        for (int i = 0; i < 5; i++) Make("Car" + i, cars).AddComponent<Rigidbody>();
        Make("TaxiCallsound").AddComponent<AudioSource>();
        var gameplay = Make("Gameplay").AddComponent<GameplayScript>();
        gameplay.Timebar = Make("Timebar");
        var spot = Make("ParkingPosition");
        spot.transform.position = new Vector3(10, 0, 20);
        var pickup = spot.AddComponent<ParkingPositionScript>();
        Make("Marker", spot);
        var walker = Make("Passenger", Make("Characters", spot));
        var passenger = Body(walker, "passengers");
        walker.AddComponent<Animator>();
        walker.AddComponent<splineMove>().enabled = false;
        var end = Make("PassengerEnd").AddComponent<PassengerEndPosition>();
        pickup.MainCamera = Make("MainCamera");
        pickup.ParkingCamera = Make("ParkingCamera", null, false);
        pickup.Buses = new GameObject[5];
        pickup.OpenGateButton = Make("DoorButton", null, false);
        pickup.FinalPosition = Make("FinalPosition", null, false);
        pickup.TimeText = Make("TimeText").AddComponent<Text>();
        pickup.TimeText.enabled = false;
        pickup.finalposParent = Make("FinalParent");
        var finalSpot = Make("FinalSpot", pickup.finalposParent, false);
        Engine.RunFrame(0.5f);
        Assert.False(gameplay.Timebar.activeSelf);

        spot.SendMessage("OnTriggerEnter", Body(cars.transform.GetChild(0).gameObject, "Player"));
        Assert.True(walker.GetComponent<splineMove>().enabled);
        Engine.RunFrame(0.5f);
        Assert.Equal(new Vector3(10, 0, 20), cars.transform.GetChild(4).position);
        Assert.True(Kinematic(cars.transform.GetChild(4).gameObject));
        Assert.Equal("011", Shown(pickup.MainCamera, pickup.ParkingCamera, pickup.OpenGateButton));

        end.gameObject.SendMessage("OnTriggerEnter", passenger);
        Assert.Equal(1, ParkingPositionScript.PassengerCount);
        Assert.False(walker.activeSelf);
        Engine.RunFrame(0.5f);
        Assert.False(Kinematic(cars.transform.GetChild(4).gameObject));
        Assert.Equal("1011", Shown(pickup.MainCamera, pickup.ParkingCamera, finalSpot, pickup.FinalPosition));
        Assert.True(pickup.TimeText.enabled && GameplayScript.istimestart);
        Assert.Null(GameObject.Find("ParkingPosition"));
    }

    [Fact]
    public void DropOff()
    {
        Load("Level1");
        int before = FinalPositionScript.PassengerCount;
        FinalEnd.gameObject.SendMessage("OnTriggerEnter", FinalPassenger);
        Assert.Equal(before + 1, FinalPositionScript.PassengerCount);
        Assert.False(FinalPassenger.gameObject.activeSelf);
    }

    [Fact]
    public void LevelTimer()
    {
        Load("Level1");
        Pickup.gameObject.SendMessage("OnTriggerEnter", Taxi);
        Engine.RunFrame(0.5f);
        PassengerEnd.gameObject.SendMessage("OnTriggerEnter", Passenger);
        Engine.RunFrame(1f, 2);
        Assert.Equal("", Gameplay.TimeText.text);
        Objective.OkButtonClicked();
        Engine.RunFrame(1f, 2);
        Assert.Equal("2", Gameplay.TimeText.text);
    }
}
