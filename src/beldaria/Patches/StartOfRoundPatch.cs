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


        // Sprite uses a 1024x1024 rect from Overlay, so the texture must be at least that large.
        Sprite overlayImage = Sprite.Create(beldariabase.Overlay, new Rect(0.0f, 0.0f, 1024f, 1024f), new Vector2(0, 0));
        overlayImage.name = "WalterImageOverlay";

        GameObject object1 = __instance.transform.parent.gameObject;
        // Root lookup "/Systems/UI/Canvas"; MouthDogPatch searches this same path and name, so
        // both must match.
        Transform child1 = object1.transform.Find("/Systems");
        Transform child2 = child1.Find("UI");
        Transform child3 = child2.Find("Canvas");
        GameObject canvas1 = child3.gameObject;
        GameObject test1 = new GameObject();
        test1.SetActive(false);
        test1.transform.parent = canvas1.transform;
        test1.name = "GameObjectTest";
        Image testimage1 = test1.AddComponent<Image>();
        testimage1.sprite = overlayImage;
        test1.transform.localPosition = new Vector2(0, 0);
        // Scales the default 100x100 Image to roughly 900x510 canvas units.
        test1.transform.localScale = new Vector3(9f, 5.1f, 1f);
        test1.transform.Rotate(0, 0, 0);
        // Colour components are clamped to 0..1, so 255 means white; alpha 1 is overwritten by the
        // fade.
        test1.GetComponent<Image>().color = new Color(255f, 255f, 255f, 1f);

    }
}
