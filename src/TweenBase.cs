/*
 * Builds paused DOTween tweens for a UI or scene object from a UITweenClass description and fires
 * configured callbacks around them. GetTween dispatches on uiTweenType to one builder per kind.
 * Each builder may apply the from value at once, then returns a paused tween, or null when the
 * needed component is absent. SetTween then adds delay, ease, loops, update mode and start and
 * complete hooks. Init must run first, because every builder branches on is2D. On completion the
 * object may be hidden or destroyed, or the tween field paused and restarted after stepInterval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Game.Core;
using Callbacks;

[SLua.CustomLuaClass]
public class TweenBase : MonoBehaviour
{
    /// <summary>
    /// True when the object has a RectTransform. Init sets it, and the builders read it to choose
    /// anchored-position APIs or plain Transform APIs.
    /// </summary>
    private bool is2D;
    protected RectTransform rectTransform;
    /// <summary>
    /// tr is assigned only in the non-UI branch of Init, so it stays null on UI objects. The 2D
    /// paths use rectTransform instead.
    /// </summary>
    protected Transform tr;

    /// <summary>
    /// These components are looked up on first use by the alpha, fill, slider and text builders,
    /// then cached.
    /// </summary>
    private Image image;	    //UI image
    private Text text;			//UI text
    private Slider slider;		//Slider
    private CanvasGroup canvasGroup;

    /// <summary>
    /// OnComplete pauses this field and DelayReStart restarts it. Nothing in this class assigns it;
    /// the builders' parameter of the same name shadows it.
    /// </summary>
    protected Tween tween;
    public virtual void OnEnable()
    {
        // Init re-runs on every enable, so is2D follows the components present at that moment.
        Init();
    }

    protected void Init()
    {
        rectTransform = GetComponent<RectTransform>();

        if (rectTransform != null)
        {
            is2D = true;
        }
        else
        {
            tr = transform;
            is2D = false;
        }
    }

    /// <summary>
    /// 获取动画
    /// </summary>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    protected Tween GetTween(UITweenClass uiTweenClass)
    {
        // Each builder receives this null and returns either a new paused tween or null.
        Tween tempTween = null;
        switch (uiTweenClass.uiTweenType)
        {
            case UITweenType.SetActive:
                tempTween = SetActive(tempTween, uiTweenClass);
                break;
            case UITweenType.SetAlpha:
                tempTween = SetAlpha(tempTween, uiTweenClass);
                break;
            case UITweenType.SetDestroy:
                tempTween = SetDestroy(tempTween, uiTweenClass);
                break;
            case UITweenType.SetFillAmount:
                tempTween = SetFillAmount(tempTween, uiTweenClass);
                break;
            case UITweenType.SetMovePosition:
                tempTween = SetMovePosition(tempTween, uiTweenClass);
                break;
            case UITweenType.SetMoveX:
                tempTween = SetMoveX(tempTween, uiTweenClass);
                break;
            case UITweenType.SetMoveY:
                tempTween = SetMoveY(tempTween, uiTweenClass);
                break;
            case UITweenType.SetPunchPosition:
                tempTween = SetPunchPosition(tempTween, uiTweenClass);
                break;
            case UITweenType.SetPunchRotation:
                tempTween = SetPunchRotation(tempTween, uiTweenClass);
                break;
            case UITweenType.SetPunchScale:
                tempTween = SetPunchScale(tempTween, uiTweenClass);
                break;
            case UITweenType.SetRotation:
                tempTween = SetRotation(tempTween, uiTweenClass);
                break;
            case UITweenType.SetScale:
                tempTween = SetScale(tempTween, uiTweenClass);
                break;
            case UITweenType.SetSizeDelta:
                tempTween = SetSizeDelta(tempTween, uiTweenClass);
                break;
            case UITweenType.SetSlider:
                tempTween = SetSlider(tempTween, uiTweenClass);
                break;
            case UITweenType.SetText:
                tempTween = SetText(tempTween, uiTweenClass);
                break;
        }
        
        //添加动画的效果
        if (uiTweenClass.uiTweenType != UITweenType.None)
        {
            // Any type other than None reaches SetTween, which passes null straight through. So a
            // type with no case, or a missing component, yields null.
            tempTween = SetTween(tempTween, uiTweenClass);
        }

        return tempTween;
    }

    /// <summary>
    /// 添加激活事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetActive(Tween tween, UITweenClass uiTweenClass)
    {
        int tempInt = 5;
        // A throwaway int tweened from 5 to 100 serves only as a timer of length duration. When it
        // ends, OnComplete hides the object. Unlike the other builders, this one leaves autokill
        // at DOTween's setting.
        tween = DOTween.To(delegate () { return tempInt; }, delegate (int x) { tempInt = x; }, 100, uiTweenClass.duration).Pause();
        return tween;
    }

    /// <summary>
    /// 添加透明度事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetAlpha(Tween tween, UITweenClass uiTweenClass)
    {
        // Alpha needs a UI component, so a non-UI object gets no tween.
        if (!is2D)
            return null;

        // With isUseCanvasGroup, the CanvasGroup fades the whole subtree. If no CanvasGroup
        // exists, the null passed in is returned, with no fallback to Image or Text.
        if (uiTweenClass.isUseCanvasGroup)
        {
            if (canvasGroup == null)
                canvasGroup = GetComponent<CanvasGroup>();

            if (canvasGroup != null)
            {
                if (uiTweenClass.isUseFrom)
                {
                    // The from value is written when the tween is built, not when it plays, so the
                    // object shows it immediately.
                    canvasGroup.alpha = uiTweenClass.fromFloat;
                }

                // SetAutoKill(false) keeps the tween alive after it completes, so it can be
                // restarted later.
                tween = canvasGroup.DOFade(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
            }
            return tween;
        }
        else
        {
            // Image takes precedence, and Text is tried only when there is no Image.
            if (image == null)
                image = GetComponent<Image>();

            if (image != null)
            {
                if (uiTweenClass.isUseFrom)
                {
                    Color color = image.color;
                    color.a = uiTweenClass.fromFloat;
                    image.color = color;
                }

                tween = image.DOFade(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
                return tween;
            }

            if (text == null)
                text = GetComponent<Text>();

            if (text != null)
            {
                if (uiTweenClass.isUseFrom)
                {
                    Color color = text.color;
                    color.a = uiTweenClass.fromFloat;
                    text.color = color;
                }

                tween = text.DOFade(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
                return tween;
            }
        }

        // If neither an Image nor a Text is present, no tween is made.
        return null;
    }

    /// <summary>
    /// 添加销毁事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetDestroy(Tween tween, UITweenClass uiTweenClass)
    {
        // This is the same timer as SetActive, but on completion OnComplete destroys the object
        // instead of hiding it.
        int tempInt = 5;
        tween = DOTween.To(delegate () { return tempInt; }, delegate (int x) { tempInt = x; }, 100, uiTweenClass.duration).Pause();
        return tween;
    }

    /// <summary>
    /// 添加Fill动画
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetFillAmount(Tween tween, UITweenClass uiTweenClass)
    {
        if (!is2D)
            return null;

        if (image == null)
            image = GetComponent<Image>();

        if (image != null)
        {
            // fillAmount only shows on Filled images, so the image type is switched here. This is
            // a lasting change to the component.
            if (image.type != Image.Type.Filled)
            {
                image.type = Image.Type.Filled;
            }

            if (uiTweenClass.isUseFrom)
            {
                image.fillAmount = uiTweenClass.fromFloat;
            }
            tween = image.DOFillAmount(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        return tween;
    }

    /// <summary>
    /// 添加移动事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetMovePosition(Tween tween, UITweenClass uiTweenClass)
    {
        // UI objects move their anchored position and others their local position. DOAnchorPos
        // takes a Vector2, so the z of toVector3 has no effect on UI objects.
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                rectTransform.anchoredPosition3D = uiTweenClass.fromVector3;
            }

            tween = rectTransform.DOAnchorPos(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        else
        {
            if (uiTweenClass.isUseFrom)
            {
                transform.localPosition = uiTweenClass.fromVector3;
            }

            tween = transform.DOLocalMove(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        return tween;
    }

    private Tween SetMoveX(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                // Only x is replaced; y and z keep their current anchored values.
                Vector3 temp = rectTransform.anchoredPosition3D;
                temp.x = uiTweenClass.fromFloat;
                rectTransform.anchoredPosition3D = temp;
            }

            tween = rectTransform.DOAnchorPosX(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        else
        {
            if (uiTweenClass.isUseFrom)
            {
                Vector3 pos = tr.localPosition;
                pos.x = uiTweenClass.fromFloat;
                tr.localPosition = pos;
            }

            tween = tr.DOLocalMoveX(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        return tween;
    }

    private Tween SetMoveY(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                Vector3 temp = rectTransform.anchoredPosition3D;
                temp.y = uiTweenClass.fromFloat;
                rectTransform.anchoredPosition3D = temp;
            }

            tween = rectTransform.DOAnchorPosY(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        else
        {
            if (uiTweenClass.isUseFrom)
            {
                Vector3 pos = tr.localPosition;
                pos.y = uiTweenClass.fromFloat;
                tr.localPosition = pos;
            }

            tween = tr.DOLocalMoveY(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        return tween;
    }

    /// <summary>
    /// 添加位置晃动
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetPunchPosition(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            // Punch tweens take no from value. They shake around the current value by up to
            // toVector3, with vibrato and elasticity shaping the shake.
            tween = rectTransform.DOPunchAnchorPos(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }
        else
        {
            tween = tr.DOPunchPosition(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }

        return tween;
    }

    /// <summary>
    /// 添加旋转晃动
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetPunchRotation(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            tween = rectTransform.DOPunchRotation(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }
        else
        {
            tween = tr.DOPunchRotation(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }

        return tween;
    }

    /// <summary>
    /// 添加缩放晃动
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetPunchScale(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            tween = rectTransform.DOPunchScale(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }
        else
        {
            tween = tr.DOPunchScale(uiTweenClass.toVector3, uiTweenClass.duration, uiTweenClass.vibrato, uiTweenClass.elasticity).SetAutoKill(false).Pause();
        }

        return tween;
    }

    /// <summary>
    /// 添加旋转事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetRotation(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                // fromVector3 is read as Euler angles in degrees.
                rectTransform.localRotation = Quaternion.Euler(uiTweenClass.fromVector3);
            }

            tween = rectTransform.DOLocalRotate(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        else
        {
            if (uiTweenClass.isUseFrom)
            {
                tr.localRotation = Quaternion.Euler(uiTweenClass.fromVector3);
            }

            tween = tr.DOLocalRotate(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }

        return tween;
    }

    /// <summary>
    /// 添加缩放事件
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetScale(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                rectTransform.localScale = uiTweenClass.fromVector3;
            }

            tween = rectTransform.DOScale(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        else
        {
            if (uiTweenClass.isUseFrom)
            {
                tr.localScale = uiTweenClass.fromVector3;
            }

            tween = tr.DOScale(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }

        return tween;
    }

    /// <summary>
    /// 添加RectTransformSizeDelta动画
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetSizeDelta(Tween tween, UITweenClass uiTweenClass)
    {
        if (is2D)
        {
            if (uiTweenClass.isUseFrom)
            {
                // sizeDelta is two-dimensional, so the z of fromVector3 is ignored.
                rectTransform.sizeDelta = new Vector2(uiTweenClass.fromVector3.x, uiTweenClass.fromVector3.y);
            }
            
            tween = rectTransform.DOSizeDelta(uiTweenClass.toVector3, uiTweenClass.duration).SetAutoKill(false).Pause();
        }
        // A non-UI object returns the null that was passed in.
        return tween;
    }

    /// <summary>
    /// 添加滑动条动画
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetSlider(Tween tween, UITweenClass uiTweenClass)
    {
        if (!is2D)
            return null;

        if (slider == null)
            slider = GetComponent<Slider>();

        if (slider != null)
        {
            if (uiTweenClass.isUseFrom)
            {
                slider.value = uiTweenClass.fromFloat;
            }

            tween = slider.DOValue(uiTweenClass.toFloat, uiTweenClass.duration).SetAutoKill(false).SetDelay(uiTweenClass.delay).Pause();
        }
        return tween;
    }

    /// <summary>
    /// 添加文本动画
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private Tween SetText(Tween tween, UITweenClass uiTweenClass)
    {
        if (!is2D)
            return null;

        if (text == null)
            text = GetComponent<Text>();

        // With useSpeed, duration becomes character count divided by speed. For example, a
        // 30-character toString at speed 15 runs for 2 seconds. A speed of 0 keeps the stored
        // duration.
        if (uiTweenClass.useSpeed && uiTweenClass.speed != 0)
        {
            uiTweenClass.duration = uiTweenClass.toString.Length * 1.0f / uiTweenClass.speed;
        }

        // Passing true to DOText enables rich-text handling, so markup tags in toString are not
        // typed out character by character.
        if (text != null)
        {
            if (uiTweenClass.isUseFrom)
            {
                text.text = uiTweenClass.fromString;
            }

            // Like the other builders this tween is paused until it is played.
            tween = text.DOText(uiTweenClass.toString, uiTweenClass.duration, true).SetAutoKill(false).Pause();
        }
        return tween;
    }

    public void SetText(string text)
    {

    }

    public Tween SetTween(Tween tween, UITweenClass uiTweenClass)
    {
        // A builder returns null when its target component is missing, and that null is returned
        // untouched.
        if (tween == null)
            return null;

        tween.SetDelay(uiTweenClass.delay);
        tween.SetEase(uiTweenClass.ease);
        // loopType values below Once count as looping and are cast straight to
        // DG.Tweening.LoopType. Those Game.Core values therefore have to line up with DOTween's.
        if (uiTweenClass.loopType < Game.Core.LoopType.Once)
        {
            tween.SetLoops(uiTweenClass.loopTimes, (DG.Tweening.LoopType)uiTweenClass.loopType);
        }
        if (uiTweenClass.ignoreTimeScale)
        {
            // SetUpdate(true) runs the tween on unscaled time, so it keeps playing while timeScale
            // is 0.
            tween.SetUpdate(true);
        }
        tween.OnStart(delegate () { TweenStart(uiTweenClass); });
        // Looping tweens report every finished cycle through OnStepComplete, and single-shot
        // tweens report once through OnComplete. The finish callbacks follow the same pattern.
        if (uiTweenClass.loopType < Game.Core.LoopType.Once)
        {
            tween.OnStepComplete(delegate () { OnComplete(uiTweenClass); });
        }
        else
        {
            tween.OnComplete(delegate () { OnComplete(uiTweenClass); });
        }

        return tween;
    }

    /// <summary>
    /// 开始动画事件
    /// </summary>
    /// <param name="uiTweenClass"></param>
    private void TweenStart(UITweenClass uiTweenClass)
    {
        CallBack(uiTweenClass.eventOnStartCallBackClassList);
    }

    /// <summary>
    /// 动画结束事件
    /// </summary>
    /// <param name="uiTweenClass"></param>
    private void OnComplete(UITweenClass uiTweenClass)
    {
        // Finish callbacks run before the object is hidden or destroyed.
        CallBack(uiTweenClass.eventFinishCallBackClassList);

        /*
         *  当UI动画结束时，若完成动画为激活状态，则隐藏
         *  当UI动画结束时，若完成销毁为销毁状态，则销毁
         * 
         * */
        if (uiTweenClass.uiTweenType == UITweenType.SetActive)
        {
            gameObject.SetActive(false);
        }
        else if (uiTweenClass.uiTweenType == UITweenType.SetDestroy)
        {
            Destroy(gameObject);
        }

        //步长间隔时间大于0，并且不是Flash循环则进行动画步长间隔
        if (uiTweenClass.stepInterval > 0)
        {
            if (uiTweenClass.loopType != Game.Core.LoopType.Flash)
            {
                // This pauses the tween field, not necessarily the tween whose callback fired.
                // DelayReStart later restarts that same field, giving a cycle of play, wait, play.
                tween.Pause();
                StartCoroutine(DelayReStart(uiTweenClass.stepInterval, uiTweenClass));
            }
        }
    }

    /// <summary>
    /// 动画暂停后，间隔多少时间，重新播放
    /// </summary>
    /// <param name="delayTime"></param>
    /// <param name="uiTweenClass"></param>
    /// <returns></returns>
    private IEnumerator DelayReStart(float delayTime, UITweenClass uiTweenClass)
    {
        // Tweens that ignore the time scale wait in real time, so the gap also passes while
        // timeScale is 0.
        if (uiTweenClass.ignoreTimeScale)
            yield return new WaitForSecondsRealtime(delayTime);
        else
            yield return new WaitForSeconds(delayTime);
        // If the field was never set, the wait ends without a restart.
        if (tween != null)
        {
            tween.Restart();

            // TweenStart is called directly, so the start callbacks run for each restarted cycle.
            TweenStart(uiTweenClass);
        }
    }

    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="eventCallBackList"></param>
    public static void CallBack(List<EventCallBackClass> eventCallBackList)
    {
        // The list must not be null. Entries with no target component are skipped.
        for (int i = 0; i < eventCallBackList.Count; ++i)
        {
            if (eventCallBackList[i].monoBehaviour == null)
                continue;

            // Only the text after the last '/' names the method, so 'Panel/OnOpen' calls OnOpen on
            // the target.
            string[] temp = eventCallBackList[i].eventName.Split('/');
            // This overload of CreateDelegate binds the named instance method and throws if the
            // target has no method matching CallBackHandler's signature.
            CallBackHandler tempAction = (CallBackHandler)System.Delegate.CreateDelegate(typeof(CallBackHandler), eventCallBackList[i].monoBehaviour, temp[temp.Length - 1]);
            if (tempAction != null)
            {
                tempAction();
            }
        }
    }

    /// <summary>
    /// The values GetValueType returns.
    /// </summary>
    public static class ValueType
    {
        public const int Float = 0;
        public const int String = 1;
        public const int Vector = 2;
    }

    /// <summary>
    /// Reports which from and to fields a tween type reads, using the ValueType constants. Move,
    /// punch, rotation, scale and size types give Vector (2), SetText gives String (1), and every
    /// other type falls to Float (0).
    /// </summary>
    public static int GetValueType(UITweenType uiTweenType)
    {
        int type = 0;
        switch (uiTweenType)
        {
            case UITweenType.SetMovePosition:
            case UITweenType.SetPunchPosition:
            case UITweenType.SetPunchRotation:
            case UITweenType.SetPunchScale:
            case UITweenType.SetRotation:
            case UITweenType.SetScale:
            case UITweenType.SetSizeDelta:
                type = 2;
                break;
            case UITweenType.SetText:
                type = 1;
                break;
        }
        return type;
    }
}

/// <summary>
/// CallBack pairs a target component with a method path. Only the last '/'-separated segment of
/// eventName is used as the method name.
/// </summary>
[System.Serializable]
public class EventCallBackClass
{
    public MonoBehaviour monoBehaviour;
    public string eventName = string.Empty;
}
