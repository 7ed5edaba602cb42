/*
 * Component that plays one DOTween tween built by TweenBase.GetTween from its serialized
 * UITweenClass. Playback starts on enable when enablePlay is set, or through Begin. The setters
 * only change the description, so they take effect at the next Begin. Disabling or destroying the
 * object pauses and kills the current tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


[SLua.CustomLuaClass]
public class UITween : TweenBase
{
    /// <summary>
    /// 是否启动obj就开始activeFalse
    /// </summary>
    public bool enablePlay;
    public bool disablePause = true;

    public UITweenClass uiTweenClass;

    public override void OnEnable()
    {
        base.OnEnable();

        if (!enablePlay)
            return;

        Begin();
    }

    private void OnDisable()
    {
        ReleaseTween();
    }

    void OnDestroy()
    {
        ReleaseTween();
    }

    void ReleaseTween()
    {
        if (tween != null)
        {
            tween.Pause();
            // Kill with complete set to false leaves the target at its current value instead of
            // jumping to the end value.
            DOTween.Kill(tween, false);
        }
    }


    public void Begin()
    {
        // Init is run first when the object is inactive and tr is still null.
        if (!this.gameObject.activeInHierarchy && this.tr == null)
            Init();

        // The previous tween is killed before a new one is built, so repeated Begin calls leave
        // only one tween from this component driving the target.
        ReleaseTween();


        tween = GetTween(uiTweenClass);

        if (tween != null)
            tween.Play();
    }

    public bool IsPlaying()
    {
        if (tween == null)
            return false;

        return tween.IsPlaying();
    }

    public void SetDuration(float value)
    {
        if (uiTweenClass != null)
            uiTweenClass.duration = value;
    }

    public void SetDelay(float value)
    {
        if (uiTweenClass != null)
            uiTweenClass.delay = value;
    }

    public void SetFloatFromTo(float from, float to)
    {
        if (uiTweenClass != null)
        {
            uiTweenClass.fromFloat = from;
            uiTweenClass.toFloat = to;
        }
    }

    public void SetStringFromTo(string from, string to)
    {
        if (uiTweenClass != null)
        {
            uiTweenClass.fromString = from;
            uiTweenClass.toString = to;
        }
    }

    public void SetVectorFromTo(Vector3 from, Vector3 to)
    {
        if (uiTweenClass != null)
        {
            uiTweenClass.fromVector3 = from;
            uiTweenClass.toVector3 = to;
        }
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="from">起始文本</param>
    /// <param name="to">结束文本</param>
    public void SetText(string from, string to)
    {
        // Unlike SetStringFromTo there is no null check here, so uiTweenClass must be assigned.
        uiTweenClass.fromString = from;
        uiTweenClass.toString = to;
    }


    /// <summary>
    /// 颠倒动画
    /// </summary>
    public void ReverseBegin()
    {
        // Only float and vector endpoints are swapped; strings and other value types replay
        // unchanged. The swap is stored in uiTweenClass, so a second ReverseBegin plays forward
        // again.
        if (TweenBase.GetValueType(uiTweenClass.uiTweenType) == TweenBase.ValueType.Float)
        {
            float tempFloat = uiTweenClass.fromFloat;
            uiTweenClass.fromFloat = uiTweenClass.toFloat;
            uiTweenClass.toFloat = tempFloat;
        }
        else if (TweenBase.GetValueType(uiTweenClass.uiTweenType) == TweenBase.ValueType.Vector)
        {
            Vector3 tempVector3 = uiTweenClass.fromVector3;
            uiTweenClass.fromVector3 = uiTweenClass.toVector3;
            uiTweenClass.toVector3 = tempVector3;
        }

        Begin();
    }

}
