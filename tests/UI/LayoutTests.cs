using Game.Core;
using SLua;
using UnityEngine;
using Xunit;

public class LayoutTests
{
    /// <summary>A 800 x 600 parent and a child with the given anchors and layout, laid out on its first frame.</summary>
    internal static RectTransform Laid(AnchorsPreset preset, Vector2 anchorMin, Vector2 anchorMax, System.Action<RectTransformExtend> setup)
    {
        RectTransform parent = new GameObject("Parent", typeof(RectTransform)).GetComponent<RectTransform>();
        parent.sizeDelta = new Vector2(800f, 600f);
        GameObject go = new GameObject(preset.ToString(), typeof(RectTransform));
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.SetParent(parent, false);
        rect.anchorMin = anchorMin;
        rect.anchorMax = anchorMax;
        RectTransformExtend layout = go.AddComponent<RectTransformExtend>();
        layout.anchorsType = preset;
        setup(layout);
        PlayerLoop.RunFrame();
        return rect;
    }

    [Fact]
    public void EachPresetLaysOutItsRectOnStart()
    {
        World.Fresh();
        Vector2 middle = new Vector2(0.5f, 0.5f);

        // Anchored: position and whole-number size.
        RectTransform anchored = Laid(AnchorsPreset.锚点位置leftTop, new Vector2(0f, 1f), new Vector2(0f, 1f), l => { l.posX = 60f; l.posY = -40f; l.width = 100.7f; l.hight = 50.2f; });
        Assert.Equal(new Vector2(60f, -40f), anchored.anchoredPosition);
        Assert.Equal(new Vector2(100f, 50f), anchored.rect.size);

        // Stretched left to right: x position and width from the fields, insets top and bottom.
        RectTransform wide = Laid(AnchorsPreset.靠左右拉伸, Vector2.zero, Vector2.one, l => { l.posX = 10f; l.width = 300f; l.stretchTop = 20f; l.stretchBottom = 30f; });
        Assert.Equal(300f, wide.rect.width);
        Assert.Equal(10f, wide.anchoredPosition.x);
        Assert.Equal(30f, wide.offsetMin.y);
        Assert.Equal(-20f, wide.offsetMax.y);

        // Stretched bottom to top: insets left and right, y position and height from the fields.
        RectTransform tall = Laid(AnchorsPreset.靠上下拉伸, Vector2.zero, Vector2.one, l => { l.stretchLeft = 10f; l.stretchRight = 30f; l.posY = 5f; l.hight = 200f; });
        Assert.Equal(760f, tall.rect.width);
        Assert.Equal(200f, tall.rect.height);
        Assert.Equal(5f, tall.anchoredPosition.y);

        // Stretched both ways: four insets.
        RectTransform full = Laid(AnchorsPreset.锚点位置拉伸, Vector2.zero, Vector2.one, l => { l.stretchLeft = 10f; l.stretchBottom = 20f; l.stretchRight = 30f; l.stretchTop = 40f; });
        Assert.Equal(new Vector2(10f, 20f), full.offsetMin);
        Assert.Equal(new Vector2(-30f, -40f), full.offsetMax);

        // None, or switched off: the rect stays as it was.
        RectTransform none = Laid(AnchorsPreset.None, middle, middle, l => { l.posX = 60f; l.width = 100f; });
        RectTransform off = Laid(AnchorsPreset.锚点位置middle, middle, middle, l => { l.posX = 60f; l.width = 100f; l.enableSet = false; });
        Assert.Equal(new Rect(-50f, -50f, 100f, 100f), none.rect);
        Assert.Equal(none.rect, off.rect);
        Assert.Equal(Vector2.zero, off.anchoredPosition);
    }

    [Fact]
    public void ScriptsStretchByInsetsAndSizeInWholeUnits()
    {
        World.Fresh();
        LuaState lua = UiKit.StartLua();
        Vector2 middle = new Vector2(0.5f, 0.5f);
        RectTransform full = Laid(AnchorsPreset.None, Vector2.zero, Vector2.one, l => { });
        RectTransform box = Laid(AnchorsPreset.None, middle, middle, l => { });
        UiKit.Global(lua, "full", full.GetComponent<RectTransformExtend>());
        UiKit.Global(lua, "box", box);
        Assert.Null(UiKit.Lua(lua,
            "full:SetStretchStretch(10, 20, 30, 40)\n" +
            "RectTransformSetRect.ApplyPositionAndSize(box, 5.5, 6.5, 120.9, 80.2)"));
        // The same insets as the preset's fields give.
        Assert.Equal(new Vector2(10f, 20f), full.offsetMin);
        Assert.Equal(new Vector2(-30f, -40f), full.offsetMax);
        Assert.Equal(new Vector2(5.5f, 6.5f), box.anchoredPosition);
        Assert.Equal(new Vector2(120f, 80f), box.rect.size);
    }
}
