/*
 * Checks the car, menu and quit components through the stubbed engine one frame at a time. Each
 * test builds objects with Player.Spawn or AddComponent, sets that frame's keys, sends Update by
 * name, and then reads fields such as speed, model, isOnGround and the transform. Input,
 * Time.deltaTime, NetworkManager.singleton and Application.quitting are statics, so whatever one
 * test leaves in them carries into later tests.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

// One class: the stand-ins' statics are shared.
public class CarDecTests
{
    /// <summary>
    /// Both sets get the same keys, so each key counts as held and newly pressed; a key sent in
    /// consecutive calls is pressed anew each time, which the E toggle test relies on.
    /// </summary>
    static void Update(Component component, params KeyCode[] keys)
    {
        Input.held = Input.down = [.. keys];
        component.gameObject.SendMessage("Update");
    }

    [Fact]
    public void MenuHostsOrJoinsTheTypedAddress()
    {
        var menu = new GameObject().AddComponent<start>();
        menu.OnHOST();
        Assert.Equal("host", NetworkManager.singleton.started);
        // OnJoin reads the address from iptxt, so iptxt is set first; the address then stays in
        // the shared singleton.
        menu.iptxt = new Text { text = "127.0.0.1" };
        menu.OnJoin();
        Assert.Equal("client", NetworkManager.singleton.started);
        Assert.Equal("127.0.0.1", NetworkManager.singleton.networkAddress);
    }

    [Fact]
    public void CarSpawnsAboveTheGroundAndOnlyTheLocalCarTakesCameraAndKeys()
    {
        var local = Player.Spawn(true);
        var remote = Player.Spawn(false);
        Assert.Equal(30f, local.transform.position.y);
        // On a local car R lifts it to 50 and E sets model to 1, so unchanged values show that the
        // remote car ignored both keys.
        Update(remote, KeyCode.R, KeyCode.E);
        Assert.True(local.PlayerCamera.enabled);
        Assert.False(remote.PlayerCamera.enabled);
        Assert.Equal(30f, remote.transform.position.y);
        Assert.Equal(0, remote.model);
    }

    [Fact]
    public void LocalCarDrivesTurnsAndBrakesOnTheGround()
    {
        var car = Player.Spawn(true);
        car.isOnGround = true;
        var z = car.transform.position.z;
        for (var frame = 0; frame < 100; frame++)
        {
            Update(car, KeyCode.W);
        }
        Assert.Equal("10", car.speedmeter.text);
        Assert.True(car.transform.position.z > z + 4f);
        Update(car, KeyCode.W, KeyCode.D);
        Assert.Equal(0.51, car.transform.rotation.eulerAngles.y, 3);
        Update(car, KeyCode.LeftShift);
        Assert.Equal(4.87, car.speed, 3);
        Time.deltaTime = 0.04f;
        Update(car, KeyCode.W, KeyCode.D);
        Update(car, KeyCode.LeftShift);
        // It is restored before the asserts so that a failure cannot leave the shared 0.04 step
        // for other tests.
        Time.deltaTime = 0.02f;
        // The 0.04 frame added 1.504 - 0.51 = 0.994 degrees of yaw, against 0.51 for the 0.02
        // frame.
        Assert.Equal(1.504, car.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(4.51, car.speed, 3);
    }

    [Fact]
    public void ResetLiftsTheCarAndAFallRespawnsIt()
    {
        var car = Player.Spawn(true);
        car.Body.velocity = new Vector3(0f, -5f, 0f);
        Update(car, KeyCode.R);
        Assert.Equal(0f, car.Body.velocity.y);
        Assert.Equal(50f, car.transform.position.y);
        // At y = -41 a single Update is enough to respawn the car at y = 40.
        car.transform.position.y = -41f;
        Update(car);
        Assert.Equal(40f, car.transform.position.y);
    }

    [Fact]
    public void OnlyTheGroundPutsTheCarOnIt()
    {
        var car = Player.Spawn(true);
        var carObject = car.gameObject;
        var other = new GameObject().AddComponent<Collider>();
        carObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
        carObject.SendMessage("OnTriggerStay", other);
        Assert.False(car.isOnGround);
        carObject.SendMessage("OnCollisionEnter", new Collision { collider = Player.ground });
        Assert.True(car.isOnGround);
        // This Collision has no collider, so clearing isOnGround on exit does not depend on the
        // ground tag.
        carObject.SendMessage("OnCollisionExit", new Collision());
        Assert.False(car.isOnGround);
        carObject.SendMessage("OnTriggerStay", Player.ground);
        Assert.True(car.isOnGround);
        carObject.SendMessage("OnTriggerExit", Player.ground);
        Assert.False(car.isOnGround);
    }

    [Fact]
    public void ETogglesTheModelAndEscapeQuits()
    {
        var car = Player.Spawn(true);
        Update(car, KeyCode.E);
        Assert.Equal(1, car.model);
        Update(car, KeyCode.E);
        Assert.Equal(0, car.model);
        var quit = false;
        Application.quitting += () => quit = true;
        Update(new GameObject().AddComponent<QuitOnEscape>(), KeyCode.Escape);
        Assert.True(quit);
    }
}
