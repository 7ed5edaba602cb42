using System.Collections.Generic;
using DG.Tweening;
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests
{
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
        tween.uiTweenClass.toFloat = 0f;

        // UITweenQuence: moves x to 100, then scales to 2.
        GameObject seq = Widget("Sequence");
        UITweenQuence quence = seq.AddComponent<UITweenQuence>();
        UITweenClass move = Step(UITweenType.SetMoveX, 0.5f, null);
        move.toFloat = 100f;
        UITweenClass scale = Step(UITweenType.SetScale, 0.5f, null);
        scale.fromVector3 = Vector3.one;
        scale.toVector3 = new Vector3(2f, 2f, 2f);
        quence.uiTweenClassList = new List<UITweenClass> { move, scale };

        // UITweenCurve: x follows its curve, 0 to 100 over one second.
        GameObject curved = Widget("Curve");
        UITweenCurve curve = curved.AddComponent<UITweenCurve>();
        curve.enableStart = true;
        curve.uiTweenType = UITweenType.DOMoveX;
        curve.curveX = new AnimationCurve(new Keyframe(0f, 0f, 100f, 100f), new Keyframe(1f, 100f, 100f, 100f));
        curve.totalTime = 1f;

        fade.SetActive(true);
        seq.SetActive(true);
        curved.SetActive(true);
        RectTransform seqRect = seq.GetComponent<RectTransform>();
        RectTransform curveRect = curved.GetComponent<RectTransform>();

        PlayerLoop.Run(16);
        UiKit.AssertNear(0.5f, image.color.a);
        Assert.Equal(1, probe.started);
        Assert.Equal(0, probe.done);
        UiKit.AssertNear(50f, seqRect.anchoredPosition.x, 5f);
        UiKit.AssertNear(1f, seqRect.localScale.x);
        UiKit.AssertNear(25f, curveRect.anchoredPosition.x, 5f);

        PlayerLoop.Run(30);
        Assert.Equal(0f, image.color.a);
        Assert.Equal(1, probe.done);
        Assert.False(tween.IsPlaying());
        Assert.Equal(100f, seqRect.anchoredPosition.x);
        UiKit.AssertNear(1.5f, seqRect.localScale.x, 0.1f);
        UiKit.AssertNear(75f, curveRect.anchoredPosition.x, 5f);

        PlayerLoop.Run(30);
        Assert.Equal(2f, seqRect.localScale.x);
        Assert.Equal(1, probe.done);
    }
}
