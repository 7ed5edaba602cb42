/*
 * Drives UI tween components through simulated frames and checks their values part way through and
 * at the end. Each test builds inactive RectTransform objects, sets the tween settings, then
 * activates them so that playback on enable starts together. It then advances time with
 * PlayerLoop.Run. UiProbe counts the start and finish callbacks, and the third test also starts a
 * Lua state and drives two tweens from script. The expected values treat 16 frames as about a
 * quarter of a second.
 */
using System.Collections.Generic;
using Game.Core;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests
{
    /// <summary>
    /// Builds one tween step. When a probe is given, it also wires start and finish callbacks whose
    /// names the assertions expect to reach the probe's Started and Done counters.
    /// </summary>
    private static UITweenClass Step(UITweenType type, float duration, UiProbe probe)
    {
        UITweenClass c = new UITweenClass();
        c.uiTweenType = type;
        c.duration = duration;
        if (probe != null)
        {
            c.eventOnStartCallBackClassList.Add(new EventCallBackClass { monoBehaviour = probe, eventName = "Panel/Started" });
            c.eventFinishCallBackClassList.Add(new EventCallBackClass { monoBehaviour = probe, eventName = "Panel/Done" });
        }
        return c;
    }

    private static GameObject Widget(string name)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        // The object starts inactive so the tween settings are in place before activation runs the
        // components' enable logic, which is where enablePlay starts playback.
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void TweensFadeOnEnableSequencesPlayInOrderAndCurvesDriveTheObject()
    {
        World.Fresh();
        World.CoroutineHost();

        // UITween: plays on enable, fades the image over 0.5 s and calls its finish callback once.
        GameObject fade = Widget("Fade");
        Image image = fade.AddComponent<Image>();
        UiProbe probe = fade.AddComponent<UiProbe>();
        UITween tween = fade.AddComponent<UITween>();
        tween.enablePlay = true;
        tween.uiTweenClass = Step(UITweenType.SetAlpha, 0.5f, probe);
        tween.uiTweenClass.fromFloat = 1f;
        // Alpha goes from 1 to 0 over 0.5 s, so after a quarter of a second it should read about
        // 0.5.
        tween.uiTweenClass.toFloat = 0f;

        // UITweenQuence: moves x to 100, then scales to 2.
        GameObject seq = Widget("Sequence");
        UITweenQuence quence = seq.AddComponent<UITweenQuence>();
        UITweenClass move = Step(UITweenType.SetMoveX, 0.5f, null);
        move.toFloat = 100f;
        UITweenClass scale = Step(UITweenType.SetScale, 0.5f, null);
        scale.fromVector3 = Vector3.one;
        scale.toVector3 = new Vector3(2f, 2f, 2f);
        // The steps run back to back: x moves from 0 to 100 in the first 0.5 s, then the scale
        // goes from 1 to 2 in the next 0.5 s.
        quence.uiTweenClassList = new List<UITweenClass> { move, scale };

        // UITweenCurve: x follows its curve, 0 to 100 over one second.
        GameObject curved = Widget("Curve");
        UITweenCurve curve = curved.AddComponent<UITweenCurve>();
        curve.enableStart = true;
        curve.uiTweenType = UITweenType.DOMoveX;
        // Both keys have tangent 100, which matches the slope between (0,0) and (1,100), so the
        // curve is a straight line and x is about 100 times the elapsed seconds.
        curve.curveX = new AnimationCurve(new Keyframe(0f, 0f, 100f, 100f), new Keyframe(1f, 100f, 100f, 100f));
        curve.totalTime = 1f;

        // Activating all three here makes them start on the same frame.
        fade.SetActive(true);
        seq.SetActive(true);
        curved.SetActive(true);
        RectTransform seqRect = seq.GetComponent<RectTransform>();
        RectTransform curveRect = curved.GetComponent<RectTransform>();

        // After about a quarter of a second, the fade is half done and the sequence is halfway
        // through its move with the scale untouched. The curve is near 25, and the start callback
        // has fired but the finish callback has not.
        PlayerLoop.Run(16);
        UiKit.AssertNear(0.5f, image.color.a);
        Assert.Equal(1, probe.started);
        Assert.Equal(0, probe.done);
        UiKit.AssertNear(50f, seqRect.anchoredPosition.x, 5f);
        UiKit.AssertNear(1f, seqRect.localScale.x);
        UiKit.AssertNear(25f, curveRect.anchoredPosition.x, 5f);

        // At 46 frames, roughly three quarters of a second, the fade and the move have ended. The
        // scale step is about halfway at 1.5, and the curve is near 75.
        PlayerLoop.Run(30);
        Assert.Equal(0f, image.color.a);
        Assert.Equal(1, probe.done);
        Assert.False(tween.IsPlaying());
        Assert.Equal(100f, seqRect.anchoredPosition.x);
        UiKit.AssertNear(1.5f, seqRect.localScale.x, 0.1f);
        UiKit.AssertNear(75f, curveRect.anchoredPosition.x, 5f);

        // The scale step reaches 2, and the fade's finish count staying at 1 shows that the
        // callback fires only once.
        PlayerLoop.Run(30);
        Assert.Equal(2f, seqRect.localScale.x);
        Assert.Equal(1, probe.done);
    }

    /// <summary>
    /// Combines the work of Widget and Step. It also adds the given components before UITween and
    /// turns on playback on enable, and its callback names carry no prefix.
    /// </summary>
    private static UITween Tween(string name, UITweenType type, float duration, UiProbe probe, params System.Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        foreach (System.Type t in components)
        {
            go.AddComponent(t);
        }
        UITween tween = go.AddComponent<UITween>();
        tween.enablePlay = true;
        tween.uiTweenClass = new UITweenClass { uiTweenType = type, duration = duration };
        if (probe != null)
        {
            tween.uiTweenClass.eventOnStartCallBackClassList.Add(new EventCallBackClass { monoBehaviour = probe, eventName = "Started" });
            tween.uiTweenClass.eventFinishCallBackClassList.Add(new EventCallBackClass { monoBehaviour = probe, eventName = "Done" });
        }
        return tween;
    }

    [Fact]
    public void LoopModesHideAndDestroyEndingsAndStepPausesFollowTheSettings()
    {
        World.Fresh();
        World.CoroutineHost();
        UiProbe probe = new GameObject("Probe").AddComponent<UiProbe>();

        // Yoyo (the game's loop type mapped onto the tween library's): out and back, the finish
        // callback after each cycle.
        UITween yoyo = Tween("Yoyo", UITweenType.SetMoveX, 0.5f, probe);
        yoyo.uiTweenClass.toFloat = 100f;
        // Two loops of 0.5 s each: the first goes from 0 to 100 and the second, yoyoing, comes
        // back to 0. Each loop end fires the finish callback.
        yoyo.uiTweenClass.loopType = Game.Core.LoopType.Yoyo;
        yoyo.uiTweenClass.loopTimes = 2;
        UITween hide = Tween("Hide", UITweenType.SetActive, 0.25f, null);
        UITween destroy = Tween("Destroy", UITweenType.SetDestroy, 0.25f, null);
        // A step interval pauses the tween after each run and plays it again after the gap.
        UiProbe stepped = new GameObject("Stepped").AddComponent<UiProbe>();
        UITween step = Tween("Step", UITweenType.SetScale, 0.25f, stepped);
        step.uiTweenClass.fromVector3 = Vector3.one;
        step.uiTweenClass.toVector3 = new Vector3(2f, 2f, 2f);
        // With 0.25 s runs and a 1 s gap, the second start falls at about 1.25 s, inside the
        // second Run below.
        step.uiTweenClass.stepInterval = 1f;
        foreach (UITween t in new[] { yoyo, hide, destroy, step })
        {
            t.gameObject.SetActive(true);
        }
        RectTransform moving = yoyo.GetComponent<RectTransform>();

        // At about three quarters of a second, the yoyo has finished its first loop and is on its
        // way back near 50. The 0.25 s hide and destroy tweens have ended, and the stepped scale
        // has run once and holds at 2 during its pause.
        PlayerLoop.Run(46);
        UiKit.AssertNear(50f, moving.anchoredPosition.x, 5f);
        Assert.Equal(1, probe.done);
        Assert.False(hide.gameObject.activeSelf);
        // Unity's overloaded equality makes a destroyed component compare equal to null.
        Assert.True(destroy == null);
        Assert.Equal(1, stepped.done);
        Assert.Equal(1, stepped.started);
        Assert.Equal(2f, step.transform.localScale.x);

        // At 86 frames, the yoyo's second loop ends at 0 with its second finish callback. The
        // stepped tween has started again, so its scale is back below 2.
        PlayerLoop.Run(40);
        Assert.Equal(0f, moving.anchoredPosition.x);
        Assert.Equal(2, probe.done);
        Assert.Equal(2, stepped.started);
        Assert.True(step.transform.localScale.x < 2f);
    }

    [Fact]
    public void ScriptsTypeTextPunchReverseAndStopTweens()
    {
        World.Fresh();
        World.CoroutineHost();
        LuaState lua = UiKit.StartLua();

        // Text typed at ten characters a second.
        UITween typing = Tween("Typing", UITweenType.SetText, 0f, null, typeof(Text));
        typing.uiTweenClass.useSpeed = true;
        typing.uiTweenClass.speed = 10f;
        // Turned off so the tween waits for the script's Begin instead of starting on enable.
        typing.enablePlay = false;
        typing.gameObject.SetActive(true);
        // A punch ends where it started.
        UITween punch = Tween("Punch", UITweenType.SetPunchScale, 0.5f, null);
        // A 0.5 punch on x and y shakes the scale around 1 before it settles back at Vector3.one.
        punch.uiTweenClass.toVector3 = new Vector3(0.5f, 0.5f, 0f);
        punch.gameObject.SetActive(true);
        // A move that a script turns round, and one that stops when its object is switched off.
        UiProbe probe = new GameObject("Probe").AddComponent<UiProbe>();
        UITween move = Tween("Move", UITweenType.SetMoveY, 0.5f, probe);
        // Waits for the script, which sets the range from 0 to 100 and then plays it reversed.
        move.enablePlay = false;
        move.gameObject.SetActive(true);
        UITween stopped = Tween("Stopped", UITweenType.SetMoveY, 0.5f, probe);
        stopped.uiTweenClass.toFloat = 100f;
        stopped.gameObject.SetActive(true);
        UiKit.Global(lua, "typing", typing);
        UiKit.Global(lua, "move", move);
        // Neither chunk returns a value, so a null result is expected. Played reversed, the move
        // starts at 100 and heads to 0, and the exact check a few lines down confirms this before
        // any frame runs.
        Assert.Null(UiKit.Lua(lua,
            "typing:SetText('', '0123456789') typing:Begin()\n" +
            "move:SetFloatFromTo(0, 100) move:ReverseBegin()"));
        Text text = typing.GetComponent<Text>();
        RectTransform moving = move.GetComponent<RectTransform>();
        UiKit.AssertNear(100f, moving.anchoredPosition.y, 0f);

        PlayerLoop.Run(16);
        // After about a quarter of a second, roughly 2 to 4 of the 10 characters are showing.
        Assert.InRange(text.text.Length, 2, 4);
        Assert.True(punch.transform.localScale.x > 1.01f || punch.transform.localScale.x < 0.99f);
        UiKit.AssertNear(50f, moving.anchoredPosition.y, 5f);
        // Switched off mid-run; its y is recorded here so the later check can show that it did not
        // move any further.
        stopped.gameObject.SetActive(false);
        float left = stopped.GetComponent<RectTransform>().anchoredPosition.y;
        Assert.Equal(true, UiKit.Lua(lua, "return move:IsPlaying()"));

        // At 76 frames, the text is complete, the punch has settled, the reversed move sits at 0
        // and the stopped tween has not moved. The shared probe's finish count of 1 comes from
        // move alone, since stopped never finishes.
        PlayerLoop.Run(60);
        Assert.Equal("0123456789", text.text);
        Assert.Equal(Vector3.one, punch.transform.localScale);
        Assert.Equal(0f, moving.anchoredPosition.y);
        Assert.Equal(left, stopped.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(1, probe.done);
    }
}
