using UnityEngine;
using HarmonyLib;
using beldaria;
using UnityEngine.UI;
using static AssetBundleExtension;

[HarmonyPatch(typeof(MenuManager), "Awake")]

public static class MenuPatch
{
    /// <summary>
    /// Runs after MenuManager.Awake and builds a hidden image under the root "/Canvas", cut from a
    /// 960x540 rect of Overlay.
    /// </summary>
    public static void Postfix(MenuManager __instance)
    {
        Sprite overlayImage = Sprite.Create(beldariabase.Overlay, new Rect(0.0f, 0.0f, 960f, 540f), new Vector2(0, 0));
        overlayImage.name = "WalterImageOverlay";
        GameObject object1 = __instance.transform.parent.gameObject;
        // A path starting with "/" is searched from the scene root, so this finds a top-level
        // Canvas wherever __instance sits.
        Transform child1 = object1.transform.Find("/Canvas");
        GameObject canvas1 = child1.gameObject;
        GameObject test1 = new GameObject();
        // Made inactive before parenting so the overlay never shows until something turns it on.
        test1.SetActive(false);
        test1.transform.parent = canvas1.transform;
        test1.name = "GameObjectTest";
        Image testimage1 = test1.AddComponent<Image>();
        testimage1.sprite = overlayImage;
        test1.GetComponent<RectTransform>().localPosition = new Vector2(0, 0);
    }

}
