/*
 * After the menu manager wakes, builds an inactive image object showing the loaded overlay texture
 * and parents it under the scene's root Canvas.
 */
using UnityEngine;
using HarmonyLib;
using beldaria;
using UnityEngine.UI;
using static AssetBundleExtension;

[HarmonyPatch(typeof(MenuManager), "Awake")]

public static class MenuPatch
{
    public static void Postfix(MenuManager __instance)
    {
        // The sprite takes the 960 by 540 region from the texture's bottom-left corner, with its
        // pivot there too.
        Sprite overlayImage = Sprite.Create(beldariabase.Overlay, new Rect(0.0f, 0.0f, 960f, 540f), new Vector2(0, 0));
        overlayImage.name = "WalterImageOverlay";
        Transform canvas = __instance.transform.parent.Find("/Canvas");
        GameObject overlay = new GameObject();
        overlay.SetActive(false);
        overlay.transform.parent = canvas;
        overlay.name = "GameObjectTest";
        Image image = overlay.AddComponent<Image>();
        image.sprite = overlayImage;
        overlay.GetComponent<RectTransform>().localPosition = new Vector2(0, 0);
    }

}
