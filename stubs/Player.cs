// Stand-in for the Unity player: builds the scene, runs a frame per input line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class Player
{
    // A plane at y = 0, 50 from the origin each way.
    public static Collider ground = new GameObject { tag = "ground" }.AddComponent<Collider>();

    public static PlayerMovement Spawn(bool isLocalPlayer)
    {
        var car = new GameObject();
        car.AddComponent<CameraDisabler>();
        var movement = car.AddComponent<PlayerMovement>();
        movement.Body = car.AddComponent<Rigidbody>();
        movement.PlayerCamera = new GameObject().AddComponent<Camera>();
        movement.PlayerCamera.transform.SetParent(car.transform);
        movement.speedmeter = new Text();
        movement.isLocalPlayer = isLocalPlayer;
        car.SendMessage("Awake");
        car.SendMessage("Start");
        return movement;
    }

    public static void Main(string[] args)
    {
        var menu = new GameObject().AddComponent<start>();
        menu.iptxt = new Text { text = args.FirstOrDefault() };
        if (args.Length > 0)
        {
            menu.OnJoin();
        }
        else
        {
            menu.OnHOST();
        }
        Console.WriteLine($"{NetworkManager.singleton.started} started at {NetworkManager.singleton.networkAddress}");

        var car = Spawn(true);
        var quitter = new GameObject().AddComponent<QuitOnEscape>();
        var quit = false;
        Application.quitting += () => quit = true;
        var hit = new Collision { collider = ground };
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToHashSet();
            Input.down = keys.Except(Input.held).ToHashSet();
            Input.held = keys;

            // Physics: land on the plane; leave it when lifted or off the edge.
            var position = car.transform.position;
            var overPlane = Math.Abs(position.x) <= 50f && Math.Abs(position.z) <= 50f;
            // Unity's physics engine raises OnCollisionEnter and OnCollisionExit by itself; here
            // they are sent by hand when the car rises above y = 0 or leaves the plane's edge, and
            // when it falls through y = 0 over the plane.
            if (car.isOnGround && (position.y > 0f || !overPlane))
            {
                car.gameObject.SendMessage("OnCollisionExit", hit);
            }
            if (!car.isOnGround)
            {
                car.Body.velocity += Physics.gravity * Time.deltaTime;
                car.transform.position += car.Body.velocity * Time.deltaTime;
                if (overPlane && position.y >= 0f && car.transform.position.y <= 0f)
                {
                    car.transform.position.y = 0f;
                    car.gameObject.SendMessage("OnCollisionEnter", hit);
                }
            }

            car.gameObject.SendMessage("Update");
            quitter.gameObject.SendMessage("Update");
            Console.WriteLine($"speed {car.speedmeter.text} at {car.transform.position}");
        }
    }
}
