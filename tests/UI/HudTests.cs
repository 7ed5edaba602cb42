/*
 * Checks UIHUD's pooled widgets: a unit's hp bar and floating-number widget are instantiated under
 * the single RootUGUIHUD from inactive prefabs, and released widgets are handed to later units.
 * Floating numbers appear only while the HUD switch is on; here it is forced from Lua and reset in
 * finally. Unit sets the private HUDProperty fields while the unit is inactive, so they are in
 * place before it wakes and before CreateUIObject runs.
 */
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    /// <summary>A HUD prefab: the widget with a child (its slider, or the label it clones).</summary>
    internal static GameObject Prefab<T>(string name, System.Type child) where T : Component
    {
        GameObject prefab = new GameObject(name, typeof(RectTransform));
        // Deactivating before AddComponent keeps the template's widget from getting Awake, since
        // Unity does not wake components on inactive objects.
        prefab.SetActive(false);
        // The child type gives the widget its part: Slider for bars, Text for the label that
        // numbers clone, Image for state rows.
        new GameObject("Child", typeof(RectTransform), child).transform.SetParent(prefab.transform);
        prefab.AddComponent<T>();
        return prefab;
    }

    internal static UIHUD Unit(GameObject bar, GameObject hit)
    {
        GameObject unit = new GameObject("Unit");
        unit.SetActive(false);
        UIHUD hud = unit.AddComponent<UIHUD>();
        UiKit.Set(hud, "PropertyUGUIFix", new UIHUD.HUDProperty { Prefab = bar });
        UiKit.Set(hud, "PropertyFloatUGUIBeHit", new UIHUD.HUDProperty { Prefab = hit });
        unit.SetActive(true);
        hud.CreateUIObject();
        return hud;
    }

    [Fact]
    public void UnitsShowTheirHpBarAndPooledNumbersWhileTheHudIsOn()
    {
        World.Fresh();
        GameObject root = new GameObject("HUD", typeof(RectTransform));
        root.AddComponent<RootUGUIHUD>();
        GameObject bar = Prefab<UGUIHUDFix>("HpBar", typeof(Slider));
        GameObject hit = Prefab<UGUIHUDFloat>("Hit", typeof(Text));
        UiKit.Set(hit.GetComponent<UGUIHUDFloat>(), "showTime", 2f);
        UIHUD hud = Unit(bar, hit);
        SLua.LuaState lua = UiKit.StartLua();
        try
        {
            hud.SetHp(0.3f);
            Slider hp = root.GetComponentInChildren<Slider>();
            // The bar counts down: it shows the share already lost.
            Assert.Equal(0.7f, hp.value, 3);
            // The slider sits on the widget's child and the widget sits directly under the root,
            // hence parent.parent.
            Assert.Same(root.transform, hp.transform.parent.parent);

            // Hidden HUD: numbers are dropped until the switch forces it on.
            hud.AddFloatText(Quality.UGUIBeHit, 12.4f);
            // With the HUD hidden, AddFloatText(12.4) creates no widget at all.
            Assert.Null(root.GetComponentInChildren<UGUIHUDFloat>());
            UiKit.Lua(lua, "IsUseHud.SetHudOverride(true)");
            hud.AddFloatText(Quality.UGUIBeHit, -12.6f);
            UGUIHUDFloat numbers = root.GetComponentInChildren<UGUIHUDFloat>();
            // Child 0 is the prefab's template label, so index 1 is the first cloned label.
            Text label = numbers.transform.GetChild(1).GetComponent<Text>();
            // -12.6 is shown as "-13", rounded to the nearest whole number.
            Assert.Equal("-13", label.text);
            PlayerLoop.Run(30);
            // After 30 frames the label has risen into 9.9..60 in y while still almost fully
            // opaque.
            Assert.InRange(label.rectTransform.anchoredPosition.y, 9.9f, 60f);
            Assert.True(label.color.a > 0.9f);
            // Labels last a second; the widget turns itself off showTime after the last number.
            PlayerLoop.Run(120);
            Assert.False(label.gameObject.activeSelf);
            Assert.False(numbers.gameObject.activeSelf);

            // Released widgets go back to the pool and the next unit gets the same ones.
            hud.DestroyUIObject();
            // DestroyUIObject deactivates the bar's widget instead of destroying it.
            Assert.False(hp.transform.parent.gameObject.activeSelf);
            UIHUD next = Unit(bar, hit);
            next.SetHp(1f);
            // The second unit reactivates the very same slider; SetHp(1) gives 0, and only one
            // UGUIHUDFix exists, counting inactive ones.
            Assert.True(hp.transform.parent.gameObject.activeSelf);
            Assert.Equal(0f, hp.value);
            Assert.Single(root.GetComponentsInChildren<UGUIHUDFix>(true));
        }
        finally
        {
            HudSwitch.SetHudOverride(false);
        }
    }

    [Fact]
    public void ThePoolKeepsThreeIdleBarsAndBadOrUnknownEntriesSpawnNothing()
    {
        World.Fresh();
        GameObject root = new GameObject("HUD", typeof(RectTransform));
        root.AddComponent<RootUGUIHUD>();
        GameObject bar = Prefab<UGUIHUDFix>("HpBar", typeof(Slider));
        GameObject hit = Prefab<UGUIHUDFloat>("Hit", typeof(Text));
        GameObject states = Prefab<UGUIHUDStateEffect>("States", typeof(Image));
        UIHUD[] units = new UIHUD[5];
        for (int i = 0; i < units.Length; i++)
        {
            units[i] = Unit(bar, hit);
            units[i].IsShowHud = true;
            units[i].SetHp(0.5f);
        }
        UiKit.Set(units[0], "PropertyUGUIStateEffect", new UIHUD.HUDProperty { Prefab = states });
        units[0].AddFloatText((Quality)(-1), 5);
        units[0].AddFloatText(Quality.Max, 5);
        // No buff row carries this id, so no state row is made.
        units[0].SetStateEffect(-12345, true);
        // Quality -1 and Quality.Max both produce no number widget, and the unknown buff id
        // produces no state row.
        Assert.Null(root.GetComponentInChildren<UGUIHUDFloat>(true));
        Assert.Null(root.GetComponentInChildren<UGUIHUDStateEffect>(true));

        foreach (UIHUD unit in units)
        {
            Object.Destroy(unit.gameObject);
        }
        // Object.Destroy takes effect at the end of a frame, so frames run before counting. Of the
        // five bars released, three are kept, all inactive.
        PlayerLoop.Run(2);
        UGUIHUDFix[] kept = root.GetComponentsInChildren<UGUIHUDFix>(true);
        Assert.Equal(3, kept.Length);
        Assert.All(kept, k => Assert.False(k.gameObject.activeSelf));
    }
}
