// Plays the engine's host for the hub. It builds what the hub's scene would hold, walks
// the player to a door, opens the major menu with W and enters the major's game.
// Usage: dotnet run --project example -- [CS|Chem|Bio|Engineering]
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        const int groundLayer = 8;
        Host.NewScene("Hub");

        GameObject floor = new GameObject("Floor") { tag = "Floor", layer = groundLayer };
        floor.transform.position = new Vector3(0f, -1000f, 0f);
        floor.AddComponent<CircleCollider2D>().radius = 1000f;

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0f, 0.5f, 0f);
        GameObject groundPoint = new GameObject("GroundPoint");
        groundPoint.transform.parent = player.transform;
        groundPoint.transform.localPosition = new Vector3(0f, -0.5f, 0f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        PlayerController controller = player.AddComponent<PlayerController>();
        Host.Set(controller, "groundPoints", new[] { groundPoint.transform });
        Host.Set(controller, "groundRadius", 0.2f);
        Host.Set(controller, "ground", (LayerMask)(1 << groundLayer));
        Host.Set(controller, "jumpForce", 400f);

        GameObject menu = new GameObject("SelectMenu");
        menu.SetActive(false);
        SelectGame selectGame = player.AddComponent<SelectGame>();
        selectGame.selectMenu = menu;
        selectGame.GameBox = new GameObject("GameBox").AddComponent<Text>();
        selectGame.Description = new GameObject("Description").AddComponent<Text>();
        selectGame.openSound = new GameObject("OpenSound").AddComponent<AudioSource>();

        GameObject door = new GameObject("Door") { tag = "Door" };
        door.transform.position = new Vector3(5f, 0.5f, 0f);
        door.AddComponent<Door>().Game = args.Length > 0 ? args[0] : "CS";
        door.AddComponent<CircleCollider2D>().isTrigger = true;

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        CameraFollow follow = camera.AddComponent<CameraFollow>();
        follow.player = player;
        Host.Set(follow, "xMin", -20f);
        Host.Set(follow, "xMax", 20f);
        Host.Set(follow, "yMin", -20f);
        Host.Set(follow, "yMax", 20f);

        Host.Axis("Horizontal", 1f);
        Host.Run(1f);
        Host.Axis("Horizontal", 0f);
        Host.Press(KeyCode.Space);
        Host.Run(0.1f);
        player.SendMessage("OnTriggerEnter2D", door.GetComponent<Collider2D>());
        Host.Press(KeyCode.W);
        Host.Run(0.1f);

        Console.WriteLine("Player at " + player.transform.position + ", camera at " + camera.transform.position);
        Console.WriteLine(selectGame.GameBox.text);
        Console.WriteLine(selectGame.Description.text);
        Console.WriteLine("Time.timeScale = " + Time.timeScale);
        selectGame.EnterGame();
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
    }
}
