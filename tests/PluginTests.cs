/*
 * xUnit tests that start the host once through the static constructor, then check what the plugin
 * loads and patches, two of its helpers, the overlay it puts on each canvas, and what happens when
 * the dog kills the player: the overlay is shown with its sound, held, faded and hidden. Every
 * test reads the same objects, so a test that changes the round overlay leaves it changed for the
 * tests that follow.
 */
using System;
using System.IO;
using System.Linq;
using beldaria;
using beldaria.Patches;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Patches and the plugin's statics live for the whole process: all is started once, as the example does it, and
// the tests of this one class run one at a time.
public class PluginTests
{
    static PluginTests() => Host.Start();

    /// <summary>
    /// Console output is redirected and never restored, and the stub log source writes to the
    /// console, so the plugin's later log lines land in this writer.
    /// </summary>
    private static StringWriter CaptureLog()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    /// <summary>
    /// Returns the overlay after checking that it is hidden, cut from the plugin's own texture at
    /// the given size, and placed at the canvas origin.
    /// </summary>
    private static GameObject AssertOverlay(Transform canvas, float width, float height)
    {
        GameObject overlay = canvas.Find("GameObjectTest").gameObject;
        Sprite sprite = overlay.GetComponent<Image>().sprite;
        Assert.False(overlay.activeSelf);
        Assert.Equal("WalterImageOverlay", sprite.name);
        Assert.Same(beldariabase.Overlay, sprite.texture);
        Assert.Equal((width, height), (sprite.rect.width, sprite.rect.height));
        Assert.Equal(new Vector3(0f, 0f, 0f), overlay.transform.localPosition);
        return overlay;
    }

    [Fact]
    public void LoadingThePluginTakesBothAssetsFromTheBundleAndPatchesTheGame()
    {
        Assert.Equal("walter", beldariabase.Overlay.name);
        Assert.Equal(HideFlags.DontUnloadUnusedAsset, beldariabase.Overlay.hideFlags);
        Assert.Equal("vine_boom", beldariabase.SoundFX.name);
        // Each of the four game methods must carry exactly one postfix, so patching twice would
        // also fail here.
        foreach ((Type type, string method) in new[] { (typeof(MenuManager), "Awake"), (typeof(StartOfRound), "Start"), (typeof(MouthDogAI), "Update"), (typeof(MouthDogAI), "KillPlayer") })
            Assert.Single(Harmony.GetPatchInfo(AccessTools.Method(type, method)).Postfixes);
    }

    [Fact]
    public void AnAssetThatTheBundleLacksIsNullAndReportedSo()
    {
        // The bundle sits beside the test binaries, and the stub reads it as a zip archive.
        AssetBundle bundle = AssetBundle.LoadFromFile(Path.Combine(AppContext.BaseDirectory, "beldariaobj"));
        Texture2D missing = bundle.LoadPersistentAsset<Texture2D>("assets/missing.png");
        Assert.Null(missing);
        // Output is captured only after loading, so the text checked is what NullCheck wrote.
        StringWriter log = CaptureLog();
        beldariabase.Instance.NullCheck(missing);
        Assert.Contains("asset is null!", log.ToString());
    }

    [Fact]
    public void GetPrivateFieldReadsANonPublicInstanceField()
    {
        Assert.Equal("garnoro.beldaria", beldariabase.Instance.GetPrivateField<Harmony>("harmony").Id);
    }

    [Fact]
    public void TheMenuGetsAHiddenOverlayCutFromTheTexture()
    {
        AssertOverlay(Host.MenuCanvas, 960f, 540f);
    }

    [Fact]
    public void TheRoundGetsAHiddenScaledOverlayCutFromTheTexture()
    {
        GameObject overlay = AssertOverlay(Host.RoundCanvas, 1024f, 1024f);
        Assert.Equal(new Vector3(9f, 5.1f, 1f), overlay.transform.localScale);
    }

    [Fact]
    public void ADeathByTheDogShowsTheOverlayWithItsSoundThenFadesAndHidesIt()
    {
        GameObject overlay = Host.RoundCanvas.Find("GameObjectTest").gameObject;
        StringWriter log = CaptureLog();
        Time.deltaTime = 0.5f;
        // One frame as Host plays it: frameCount goes up by one before Update runs.
        void Frame() { Time.frameCount++; Host.Dog.Update(); }

        Host.Dog.KillPlayer();
        Assert.Contains("Player is dead!", log.ToString());
        Frame();
        Assert.Contains("Displaying Walter", log.ToString());
        Assert.True(overlay.activeSelf);
        Assert.Equal(1f, MouthDogPatch.alpha);
        // GetComponents keeps the order components were added, so Last is the most recently added
        // source.
        AudioSource source = overlay.GetComponents<AudioSource>().Last();
        Assert.Same(beldariabase.SoundFX, source.clip);
        Assert.Equal(1f, source.volume);
        Assert.True(source.isPlaying);

        Frame();
        Frame();
        Assert.Equal(1f, overlay.GetComponent<Image>().color.a);
        // The expected 0.7 is 1 minus 0.6 × 0.5, one 0.5-second step at 0.6 a second, while the
        // Image's own color alpha is still 1.
        Assert.Equal(1f - 0.6f * 0.5f, MouthDogPatch.alpha, 0.0001f);

        // From 0.7, steps of 0.3 would give 0.4, 0.1 and then a negative value; the test expects
        // exactly 0 and a hidden overlay.
        for (int frame = 0; frame < 10; frame++)
            Frame();
        Assert.Equal(0f, MouthDogPatch.alpha);
        Assert.False(overlay.activeSelf);
    }
}
