/*
 * Tests single gameplay components on objects built directly in an empty scene: an accident
 * trigger zone acting on traffic cars, a character's animator switch, a touchpad's drag output and
 * the screenshot key. Each test adds the component and feeds it trigger messages, touches or key
 * presses. It then advances time with Engine.RunFrame and checks physics, animator, axis or file
 * results.
 */
using System.IO;
using SWS;
using UnityEngine;
using Xunit;
using static Scenes;

public class PartTests : Fresh
{
    /// <summary>
    /// Builds a traffic car with a Rigidbody, a starting rotation and a splineMove whose only
    /// waypoint lies far along +z, so forward motion shows as a rising z position.
    /// </summary>
    static GameObject TrafficCar(string name, Vector3 angles)
    {
        var car = Make(name);
        Body(car, "traffic");
        car.AddComponent<Rigidbody>();
        car.transform.localEulerAngles = angles;
        car.AddComponent<splineMove>().waypoints = new[] { new Vector3(0, 0, 1000) };
        return car;
    }

    [Fact]
    public void AccidentZone()
    {
        var zone = Make("Zone");
        zone.AddComponent<CalcullateDistance>();
        var hit = TrafficCar("Hit", new Vector3(0, 0, 0));
        var other = TrafficCar("Other", new Vector3(0, 45, 0));
        var body = hit.GetComponent<Rigidbody>();
        // After one frame both cars are kinematic, including the one that never enters the zone.
        Engine.RunFrame(1f);
        Assert.True(body.isKinematic && body.freezeRotation);
        Assert.True(other.GetComponent<Rigidbody>().isKinematic);

        // Entering the zone frees the hit car's physics, tilts it to 60 degrees about z and
        // launches it upward at 50. The unchanged z on the next frame shows spline movement is
        // paused.
        zone.SendMessage("OnTriggerEnter", hit.GetComponent<Collider>());
        Assert.False(body.isKinematic || body.freezeRotation);
        Assert.Equal(new Vector3(0, 0, 60), hit.transform.localEulerAngles);
        Assert.Equal(new Vector3(0, 50, 0), body.velocity);
        float z = hit.transform.position.z;
        Engine.RunFrame(1f);
        Assert.Equal(z, hit.transform.position.z);

        zone.SendMessage("OnTriggerExit", hit.GetComponent<Collider>());
        // Exit does not restore the car at once: it is still dynamic after RunFrame(1f, 9). One
        // more frame resets its rotation to the original and re-freezes it, while the other car
        // keeps its 45 degrees.
        Engine.RunFrame(1f, 9);
        Assert.False(body.isKinematic);
        Engine.RunFrame(1f);
        Assert.Equal(new Vector3(0, 0, 0), hit.transform.localEulerAngles);
        Assert.Equal(new Vector3(0, 45, 0), other.transform.localEulerAngles);
        Assert.True(body.isKinematic && body.freezeRotation);
        Engine.RunFrame(1f);
        // Forward movement along the spline resumes once the car is restored.
        Assert.True(hit.transform.position.z > z);
    }

    [Fact]
    public void CharacterStop()
    {
        var character = Make("Character");
        character.AddComponent<Characterstop>();
        var animator = character.AddComponent<Animator>();
        animator.SetBool("Idle", true);
        // The object built with "Player" changes nothing; only the one built with "sitcar" turns
        // Idle off and Run on.
        character.SendMessage("OnTriggerEnter", Body(Make("Taxi"), "Player"));
        Assert.True(animator.GetBool("Idle"));
        Assert.False(animator.GetBool("Run"));
        character.SendMessage("OnTriggerEnter", Body(Make("Feet"), "sitcar"));
        Assert.False(animator.GetBool("Idle"));
        Assert.True(animator.GetBool("Run"));
    }

    // A drag from (10,10) to (13,14) moves by (3,4): its direction when normalized, else the raw delta.
    [Theory]
    [InlineData(true, 0.6f, 0.8f)]
    [InlineData(false, 3f, 4f)]
    public void Touchpad(bool normalized, float x, float y)
    {
        var camera = Make("UICamera");
        camera.AddComponent<Camera>();
        var pad = Make("Touchpad", camera).AddComponent<CNTouchpad>();
        pad.IsAlwaysNormalized = normalized;
        Vector3 moved = default;
        pad.ControllerMoved += v => moved = v;
        // Began fixes the start point; the Moved touch one frame later gives delta (3,4), length
        // 5.
        Input.SetTouches(new Touch { position = new Vector2(10, 10), phase = TouchPhase.Began });
        Engine.RunFrame(0.1f);
        Input.SetTouches(new Touch { position = new Vector2(13, 14), phase = TouchPhase.Moved });
        Engine.RunFrame(0.1f);
        Assert.Equal(new Vector2(x, y), pad.CurrentAxisValues);
        // The event carries the same axis widened to a Vector3 with z 0.
        Assert.Equal(new Vector3(x, y, 0), moved);
    }

    [Fact]
    public void Screenshot()
    {
        // Deleting first means the existence checks prove this run wrote the files.
        File.Delete("Image5.png");
        File.Delete("Image6.png");
        PlayerPrefs.SetInt("ImageName", 4);
        Make("Screenshot").AddComponent<ScreenShotScript>();
        Engine.RunFrame(0.1f);
        // A frame without the F key writes nothing.
        Assert.False(File.Exists("Image5.png"));
        Input.PressKey(KeyCode.F);
        Engine.RunFrame(0.1f);
        Input.PressKey(KeyCode.F);
        Engine.RunFrame(0.1f);
        // Starting from a stored counter of 4, each F press increments it and writes
        // Image{counter}.png, giving Image5 then Image6 and leaving 6 stored.
        Assert.True(File.Exists("Image5.png"));
        Assert.True(File.Exists("Image6.png"));
        Assert.Equal(6, PlayerPrefs.GetInt("ImageName"));
    }
}
