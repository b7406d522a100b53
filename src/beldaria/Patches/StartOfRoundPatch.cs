/*
 * When a round starts, creates the hidden overlay image under Systems/UI/Canvas that the dog patch
 * later finds by the name GameObjectTest, shows and fades.
 */
using HarmonyLib;
using GameNetcodeStuff;
using beldaria;
using UnityEngine;
using UnityEngine.UI;
using ManualLogSource = BepInEx.Logging.ManualLogSource;
using static AssetBundleExtension;

namespace beldaria.Patches;
internal class StartOfRoundPatch
{


    [HarmonyPatch(typeof(StartOfRound), "Start")]
    [HarmonyPostfix]
    public static void GOLoader(StartOfRound __instance)
    {


        // Takes the 1024 by 1024 region starting at the texture's bottom-left corner, pivoted
        // there.
        Sprite overlayImage = Sprite.Create(beldariabase.Overlay, new Rect(0.0f, 0.0f, 1024f, 1024f), new Vector2(0, 0));
        overlayImage.name = "WalterImageOverlay";

        // A leading slash makes Find search from the scene root rather than under the parent.
        Transform systems = __instance.transform.parent.Find("/Systems");
        Transform ui = systems.Find("UI");
        Transform canvas = ui.Find("Canvas");
        GameObject overlay = new GameObject();
        overlay.SetActive(false);
        overlay.transform.parent = canvas;
        overlay.name = "GameObjectTest";
        Image image = overlay.AddComponent<Image>();
        image.sprite = overlayImage;
        overlay.transform.localPosition = new Vector2(0, 0);
        // Scales the image 9 times wide and 5.1 times tall relative to its default rect size.
        overlay.transform.localScale = new Vector3(9f, 5.1f, 1f);
        overlay.transform.Rotate(0, 0, 0);
        overlay.GetComponent<Image>().color = new Color(255f, 255f, 255f, 1f);

    }
}
