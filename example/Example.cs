// The start: plays the engine's part and reads typed lines.
using System;
using System.Linq;
using Configs;
using UnityEngine;
using UnityEngine.InputSystem;

public static class Example
{
    public static PlayerController Controller;
    public static PlayerInputHandler Handler;
    public static GameObject Menu;
    /// <summary>
    /// Stands for the floor in collision callbacks; it is on layer 10, so SetGrounded counts it
    /// only if bit 1 &lt;&lt; 10 (1024) is set in the config's EnvironmentLayer mask.
    /// </summary>
    static readonly Collision2D Ground = new() { gameObject = new GameObject("Ground") { layer = 10 } };
    /// <summary>
    /// Ground contact from the previous frame, so Step raises enter and exit only when contact
    /// changes.
    /// </summary>
    static bool _contact;

    public static void Main()
    {
        Build();
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>
    /// Reflection lets properties with private setters be filled; a wrong name makes GetProperty
    /// give null, and the call then throws.
    /// </summary>
    static void Set(object target, string property, object value) => target.GetType().GetProperty(property).SetValue(target, value);

    /// <summary>
    /// The stub's AddComponent runs no lifecycle methods, so they are called here by hand.
    /// PlayerConfig and the clips come first, since Awake hands PlayerConfig to the state machine.
    /// The input handler is set up before Start enters the idle state, whose handlers attach to its
    /// actions. Every call makes new objects, and tag lookups take the newest, so a rebuilt world
    /// replaces the old one.
    /// </summary>
    public static void Build()
    {
        Transform start = new GameObject("Start").transform;
        start.position = new Vector2(-3, 0);
        Set(new GameObject("LevelManager") { tag = "LevelManager" }.AddComponent<LevelManager>(), "LastCheckpoint", start);
        Menu = new GameObject("MenuManager") { tag = "MenuManager" };
        Menu.AddComponent<UIManager>();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject player = new("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpringJoint2D>().connectedBody = new GameObject("Root").AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerInput>();
        Handler = player.AddComponent<PlayerInputHandler>();
        Controller = player.AddComponent<PlayerController>();
        Set(Controller, "PlayerConfig", ScriptableObject.CreateInstance<PlayerConfig>());
        Set(Controller.PlayerSEData, "HoldingClip", new AudioClip { name = "Holding" });
        Set(Controller.PlayerSEData, "FlyingClip", new AudioClip { name = "Flying" });
        _contact = false;
        Handler.Awake();
        Handler.OnEnable();
        Controller.Awake();
        Controller.Start();
    }

    /// <summary>
    /// Each loop is a frame of 0.02 seconds, with gravity and a floor at y = 0 applied by hand.
    /// Resting at y 0 with gravityScale 1, velocity becomes -0.196 and y about -0.004, so the body
    /// is clamped back to 0 with zero velocity and stays in contact.
    /// </summary>
    public static void Step(int frames)
    {
        Rigidbody2D body = Controller.Rigidbody;
        for (int i = 0; i < frames; i++)
        {
            Time.time += Time.deltaTime;
            Controller.Update();
            MonoBehaviour.StepCoroutines();
            Controller.FixedUpdate();
            body.velocity += Vector2.down * 9.81f * body.gravityScale * Time.fixedDeltaTime;
            body.position += body.velocity * Time.fixedDeltaTime;
            bool contact = body.position.y <= 0;
            if (contact) { body.position = new Vector2(body.position.x, 0); body.velocity = Vector2.zero; }
            if (contact && !_contact) Controller.OnCollisionEnter2D(Ground);
            if (!contact && _contact) Controller.OnCollisionExit2D(Ground);
            _contact = contact;
        }
    }

    public static void Run(string line)
    {
        // The second word is the action name, the frame count or the tag, by command; an unknown
        // action leaves action null, so its press or release falls to the usage line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string word = words.ElementAtOrDefault(1);
        InputAction action = Handler.InputActionAsset.FindAction(word);
        switch (words.FirstOrDefault())
        {
            case "press" when action != null: action.Press(words.Length > 3 ? new Vector2(float.Parse(words[2]), float.Parse(words[3])) : null); break;
            case "release" when action != null: action.Release(); break;
            case "step" when int.TryParse(word, out int frames): Step(frames); break;
            case "touch": Controller.OnTriggerEnter2D(new GameObject(word) { tag = word }.AddComponent<Collider2D>()); break;
            case "animation-event": Controller.OnAnimationTransitionEvent(); break;
            default: Console.WriteLine("press ACTION [x y] | release ACTION | step N | touch TAG | animation-event"); return;
        }
        AudioSource sound = Controller.SEAudioSource;
        Rigidbody2D body = Controller.Rigidbody;
        Console.WriteLine($"position {body.position} velocity {body.velocity} root {(Vector2)Controller.TargetTransform.position} sound {(sound.isPlaying ? sound.clip.name : "none")} camera {Camera.main.orthographicSize:F2}");
    }
}
