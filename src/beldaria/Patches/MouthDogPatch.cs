using HarmonyLib;
using GameNetcodeStuff;
using beldaria;
using UnityEngine;
using static MouthDogAI;
using ManualLogSource = BepInEx.Logging.ManualLogSource;
using UnityEngine.UI;

namespace beldaria.Patches;
internal class MouthDogPatch
{
    //vars
    public static bool running = false;
    public static float alpha = 1f;
    public static float changePerSecond = 0.6f; // how much the value changes in 1 second.
    public static bool PlayerDead = false;
    public static ulong PlayerID = 0;
    public static int fadeFrame = -1;
    [HarmonyPatch(typeof(MouthDogAI), "Update")]
    [HarmonyPostfix]

    static void MouthDogMain(ref MouthDogAI __instance)
    {
        Transform systems = __instance.transform.Find("/Systems");
        Transform ui = systems.Find("UI");
        Transform canvas = ui.Find("Canvas");
        GameObject overlay = canvas.Find("GameObjectTest").gameObject;
        // Built from alpha before this frame's fade step, so the applied colour lags one frame
        // behind.
        Color transcolor = new Color(255,255,255, alpha);
        logger.Log(PlayerID);
        // Hides the image once the fade has reached exactly zero, which the clamp below
        // guarantees.
        if (alpha == 0)
        {
            overlay.SetActive(false);
        }
        // One step a frame, however many dogs are alive.
        if (fadeFrame == Time.frameCount) return;
        fadeFrame = Time.frameCount;
        // Set by the KillPlayer hook; the first Update of a frame after it shows the image at full opacity
        // and plays the sound once.
        if (PlayerDead == true)
        {
            logger.Log("Displaying Walter");
            overlay.SetActive(true);
            alpha = 1f;
            running = true;
            PlayerDead = false;
            beldariabase.PlayAudioClip(overlay, beldariabase.SoundFX);

        }
        else
        {
            if (!running)
            {
                // Fades at 0.6 per second, so full to clear takes about 1.7 s, then clamps to 0.
                if (alpha > 0)
                {
                    alpha = alpha - (changePerSecond * Time.deltaTime );
                }
                else
                {
                    alpha = 0;
                }
            }
            // Clearing running here lets only one frame skip the fade after a kill.
            running = false;
            overlay.GetComponent<Image>().color = transcolor;
        }
    }

    [HarmonyPatch(typeof(MouthDogAI), "KillPlayer")] 


    [HarmonyPostfix]

    public static void OnPlayerDeathEvent(MouthDogAI __instance)
    {
        PlayerDead = true;
       
        logger.Log("Player is dead!");
    }
}
