/*
 * Covers what a tutorial step uses: gliding and locking the camera from Lua through GameGuideData,
 * the two full-screen masks that dim everything except a hole over a target, and step data built
 * in Lua and read in C#. Mask builds a canvas with a raycaster and an event system, an 80 x 40
 * target centred at (100, 50), and a stretched mask added after it, so the mask draws and raycasts
 * on top. TopHit returns the frontmost object a raycast meets at a screen point, and Covers tests
 * a renderer's triangles in local space.
 */
using System.Collections.Generic;
using App.Clicks;
using Game.Core;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>A screen canvas with a target button and, drawn over it, a full-screen mask.</summary>
    internal static GuideHighlightMask Mask(out RectTransform target, out EventSystem events)
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        canvas.AddComponent<GraphicRaycaster>();
        events = new GameObject("EventSystem").AddComponent<EventSystem>();
        target = new GameObject("Target", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
        target.SetParent(canvas.transform, false);
        target.anchoredPosition = new Vector2(100f, 50f);
        target.sizeDelta = new Vector2(80f, 40f);
        GameObject dim = new GameObject("Mask", typeof(RectTransform));
        RectTransform rect = dim.GetComponent<RectTransform>();
        rect.SetParent(canvas.transform, false);
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        // Anchors at 0 and 1 with zero sizeDelta make the mask fill the whole canvas.
        rect.sizeDelta = Vector2.zero;
        return dim.AddComponent<GuideHighlightMask>();
    }

    internal static GameObject TopHit(EventSystem events, Vector2 screen)
    {
        PointerEventData pointer = new PointerEventData(events);
        pointer.position = screen;
        List<RaycastResult> hits = new List<RaycastResult>();
        events.RaycastAll(pointer, hits);
        // RaycastAll sorts its results, so element 0 is the frontmost hit, or null when nothing is
        // hit.
        return hits.Count > 0 ? hits[0].gameObject : null;
    }

    [Fact]
    public void GuideScriptsMoveAndLockTheCameraMaskAllButTheTargetAndShareStepData()
    {
        World.Fresh();
        ZoomCam zoom = UiKit.CameraRig();
        LuaState lua = UiKit.StartLua();
        RectTransform target;
        EventSystem events;
        GuideHighlightMask mask = Mask(out target, out events);
        UiKit.Global(lua, "mask", mask);
        UiKit.Global(lua, "target", target);
        try
        {
            // A tutorial step as its script runs it: glide the camera, wait for the hook, lock it,
            // and point the mask at the button.
            Assert.Null(UiKit.Lua(lua,
                "local guide = GameGuideData.Instance\n" +
                "guide.moveCameraCallBack = function() moved = true end\n" +
                "guide:MoveCamera({x = 10, y = 0, z = -4}, 0.5)\n" +
                "guide:LockCamera(true)\n" +
                "mask:SetArrow(target)"));
            PlayerLoop.Run(40);
            // After 40 frames the move callback has fired, the rig is within 1 unit of (10, 0,
            // -4), and the lock both disables dragging and reads back as on.
            Assert.Equal(true, UiKit.Lua(lua, "return moved"));
            Assert.True(Vector3.Distance(new Vector3(10f, 0f, -4f), zoom.transform.position) <= 1f);
            Assert.False(zoom.CanDrag);
            Assert.True(GuideManager.Instance.GetGuideLockCamera());

            // The dimmer is four quads around a hole of 90% of the target.
            Assert.Equal(24, mask.canvasRenderer.vertexCount);
            // 90% of the 80 x 40 target is 72 x 36.
            Assert.Equal(new Vector2(72f, 36f), mask.size);
            Vector2 middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
            // With default centre anchors, the screen middle plus (100, 50) is the target's
            // centre, which the hole lets raycasts reach. The mirrored point at (-100, 50) hits
            // the mask.
            Assert.Same(target.gameObject, TopHit(events, middle + new Vector2(100f, 50f)));
            Assert.Same(mask.gameObject, TopHit(events, middle + new Vector2(-100f, 50f)));

            // Step data built in Lua reaches C# with the base class's fields, and back.
            ClickData step = (ClickData)UiKit.Lua(lua,
                "local c = ClickData()\n" +
                "c.target = 'Panel/Ok' c.guidePos = {x = 1, y = 2, z = 3}\n" +
                "c.Category = " + (int)GuideType.GUIDE_RECTMASK + " c.Distance = 4\n" +
                "return c");
            // Category was set from the enum's integer value and comes back as the enum.
            Assert.Equal("Panel/Ok", step.target);
            Assert.Equal(new Vector3(1f, 2f, 3f), step.guidePos);
            Assert.Equal(GuideType.GUIDE_RECTMASK, step.Category);
            Assert.Equal(4f, step.Distance);
            CameraMoveData move = new CameraMoveData();
            move.Anchor = new Vector3(5f, 0f, 0f);
            move.Elapsed = 1.5f;
            UiKit.Global(lua, "move", move);
            // Lua's %g prints 5 and 1.5 without trailing zeros, giving "5 1.5".
            Assert.Equal("5 1.5", UiKit.Lua(lua, "return string.format('%g %g', move.Anchor.x, move.Elapsed)"));
        }
        finally
        {
            GuideManager.Instance.moveCameraCallBack = null;
            GuideManager.Instance.LockCamera(false);
            UiKit.Remove(zoom);
        }
    }

    /// <summary>Whether a triangle of the drawn stream covers the point (local space).</summary>
    private static bool Covers(CanvasRenderer renderer, Vector2 p)
    {
        List<UIVertex> stream = new List<UIVertex>();
        renderer.GetVertices(stream);
        // Walks the stream three vertices at a time; i + 2 < Count skips any incomplete trailing
        // triangle.
        for (int i = 0; i + 2 < stream.Count; i += 3)
        {
            Vector2 a = stream[i].position, b = stream[i + 1].position, c = stream[i + 2].position;
            float d1 = (p.x - b.x) * (a.y - b.y) - (a.x - b.x) * (p.y - b.y);
            float d2 = (p.x - c.x) * (b.y - c.y) - (b.x - c.x) * (p.y - c.y);
            float d3 = (p.x - a.x) * (c.y - a.y) - (c.x - a.x) * (p.y - a.y);
            // The three edge cross products have mixed signs only when p is outside the triangle;
            // a point on an edge gives a zero and counts as covered.
            if (!((d1 < 0 || d2 < 0 || d3 < 0) && (d1 > 0 || d2 > 0 || d3 > 0)))
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void BothMasksDimAllButAHoleOverTheTarget()
    {
        World.Fresh();
        RectTransform target;
        EventSystem events;
        GuideHighlightMask highlight = Mask(out target, out events);
        GameObject plain = new GameObject("PlainMask", typeof(RectTransform));
        RectTransform rect = plain.GetComponent<RectTransform>();
        rect.SetParent(highlight.transform.parent, false);
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.sizeDelta = Vector2.zero;
        GuideMask mask = plain.AddComponent<GuideMask>();
        highlight.SetArrow(target);
        mask.SetArrow(target);
        PlayerLoop.RunFrame();
        foreach (Graphic g in new Graphic[] { highlight, mask })
        {
            // The target spans x 60..140 and y 30..70. A far corner and (100, 80), just above the
            // target, are dimmed by both masks, while the centre (100, 50) lies in the hole.
            Assert.True(Covers(g.canvasRenderer, new Vector2(-300f, -200f)), g.name);
            Assert.True(Covers(g.canvasRenderer, new Vector2(100f, 80f)), g.name);
            Assert.False(Covers(g.canvasRenderer, new Vector2(100f, 50f)), g.name);
        }
        Vector2 middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // Both holes let the target take the hit at its centre. At (100, 80) the plain mask, added
        // last and so on top, is the frontmost hit.
        Assert.Same(target.gameObject, TopHit(events, middle + new Vector2(100f, 50f)));
        Assert.Same(plain, TopHit(events, middle + new Vector2(100f, 80f)));
    }
}
