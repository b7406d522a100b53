/*
 * Entry point the BepInEx loader runs: on Awake it records the instance, locates an asset bundle
 * beside the plugin file, loads the overlay texture and sound, then applies the Harmony patches
 * for the menu, round start and dog AI. The patches read the static texture and clip, so they rely
 * on Awake having loaded them first; if the bundle fails to load, Awake returns before any
 * patching.
 */
using BepInEx;
using beldaria.Patches;
using UnityEngine;
using HarmonyLib;
using UnityEngine.UI;
using GameNetcodeStuff;
using BepInEx.Logging;

namespace beldaria;

[BepInPlugin(modGUID, modName, modVersion)]
public class beldariabase : BaseUnityPlugin
{
    private const string modGUID = "garnoro.beldaria";
    private const string modName = "beldaria";
    private const string modVersion = "1.0.0";

    private readonly Harmony harmony = new Harmony(modGUID);
    public static beldariabase Instance;

    //Assets
    public static AudioClip SoundFX;
    public static Texture2D Overlay;


    /// <summary>
    /// Reuses an AudioSource on the object if one exists, otherwise adds one, then plays the clip
    /// at full volume.
    /// </summary>
    public static void PlayAudioClip(GameObject gameObject, AudioClip audioClip)
    {
        AudioSource source = gameObject.GetComponent<AudioSource>();
        if (source == null)
            source = gameObject.AddComponent<AudioSource>();
        source.volume = 1f;
        source.clip = audioClip;
        source.Play();
    }


    public void NullCheck(object asset)
    {
        if (asset == null)
            logger.LogError("asset is null!");
        else
            logger.Log("asset is " + asset);
    }




    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        logger.Initialize("beldaria " + modVersion);
        logger.Log("trans rights are human rights!!!");
        //loading assets
        string ModLocation = Instance.Info.Location;
        string TrimToRemove = "beldaria.dll";
        string TrimModLocation = ModLocation.TrimEnd(TrimToRemove.ToCharArray());
        // The bundle file is expected in the same folder as the plugin DLL.
        string AssetBundleLocation = TrimModLocation + "beldariaobj";
        var gameAssetBundle = AssetBundle.LoadFromFile(AssetBundleLocation);

        if (gameAssetBundle == null)
        {
            logger.LogError("Failed to load 'beldariaobj' AssetBundle!! :(");
            return;
        }

        // The texture is kept against unused-asset unloading; the sound is loaded plainly.
        Overlay = gameAssetBundle.LoadPersistentAsset<Texture2D>("assets/walter.png");
        SoundFX = gameAssetBundle.LoadAsset("assets/vine_boom.wav") as AudioClip;
        NullCheck(Overlay);
        NullCheck(SoundFX);

        harmony.PatchAll(typeof(MouthDogPatch));

        harmony.PatchAll(typeof(StartOfRoundPatch));

        harmony.PatchAll(typeof(MenuPatch));
    }


}
