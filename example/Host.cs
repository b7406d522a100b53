// Plays the host's part: starts the plugin as the loader does, builds what its patches look up and calls the
// game's methods as the engine would. Arguments: seconds per frame, number of frames, kill frames ("2,9").
using System;
using System.Globalization;
using System.Linq;
using beldaria;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start must run once before anything reads MenuCanvas, RoundCanvas or Dog: Main calls it first,
/// and PluginTests calls it from its static constructor.
/// </summary>
public static class Host
{
    public static Transform MenuCanvas;
    public static Transform RoundCanvas;
    public static MouthDogAI Dog;

    public static void Start()
    {
        // The stub's AddComponent runs an Awake at once, so the plugin starts here, before
        // MenuManager's Awake and StartOfRound's Start run on the next lines.
        new GameObject("BepInEx_Manager").AddComponent<beldariabase>();
        MenuCanvas = new GameObject("Canvas").transform;
        Under(new GameObject("MenuContainer"), "MenuManager").AddComponent<MenuManager>();
        // Nested as Systems/UI/Canvas; RoundCanvas holds the innermost Canvas, not Systems.
        RoundCanvas = Under(Under(new GameObject("Systems"), "UI"), "Canvas").transform;
        // Start is called by hand because the stub engine never calls it on its own.
        Under(new GameObject("Environment"), "StartOfRound").AddComponent<StartOfRound>().Start();
        Dog = new GameObject("MouthDog").AddComponent<MouthDogAI>();
    }

    public static void Main(string[] args)
    {
        // With no arguments this gives 0.25 seconds a frame, 12 frames and a kill at frame 2;
        // InvariantCulture makes "0.5" parse the same in any locale.
        float secondsPerFrame = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 0.25f;
        int frames = args.Length > 1 ? int.Parse(args[1]) : 12;
        // "2,9" gives { 2, 9 }; an empty item, as in "2,,9", makes int.Parse throw.
        int[] killFrames = args.Length > 2 ? args[2].Split(',').Select(int.Parse).ToArray() : new[] { 2 };
        Start();
        Describe("menu overlay", MenuCanvas);
        Describe("round overlay", RoundCanvas);
        // Looked up once, before the loop; null when nothing added the overlay, and each frame
        // then prints "absent".
        Transform round = RoundCanvas.Find("GameObjectTest");
        for (int frame = 1; frame <= frames; frame++)
        {
            // Time is set before KillPlayer and Update so both see this frame's values.
            Time.deltaTime = secondsPerFrame;
            Time.frameCount = frame;
            if (killFrames.Contains(frame))
                Dog.KillPlayer();
            Dog.Update();
            Console.WriteLine(round == null
                ? $"frame {frame}: round overlay absent"
                : $"frame {frame}: round overlay active={round.gameObject.activeSelf} alpha={round.gameObject.GetComponent<Image>().color.a}"
                  + $" playing={round.gameObject.GetComponents<AudioSource>().Count(s => s.isPlaying)}");
        }
    }

    private static GameObject Under(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The recursion ends at a null parent with "", so a chain Systems, UI, Canvas, GameObjectTest
    /// prints "/Systems/UI/Canvas/GameObjectTest".
    /// </summary>
    private static string PathOf(Transform t) => t == null ? "" : PathOf(t.parent) + "/" + t.gameObject.name;

    private static void Describe(string label, Transform canvas)
    {
        Transform overlay = canvas.Find("GameObjectTest");
        if (overlay == null)
        {
            Console.WriteLine(label + ": absent");
            return;
        }
        // Once the overlay is found, an Image with a sprite is assumed on it.
        Sprite sprite = overlay.gameObject.GetComponent<Image>().sprite;
        Console.WriteLine($"{label}: {PathOf(overlay)} active={overlay.gameObject.activeSelf} sprite={sprite.name}"
            + $" {sprite.rect.width}x{sprite.rect.height} position={overlay.localPosition} scale={overlay.localScale}");
    }
}
