/*
 * Moves, rotates, scales or fades an object by sampling AnimationCurves by hand each physics step,
 * without a tween library. Begin saves the starting position, fires the start callbacks and sets
 * isStart. FixedUpdate then calls Controller, which adds time, waits out delayTime and dispatches
 * on uiTweenType to the curve handlers. Once totalTime has passed after the delay, the object is
 * optionally destroyed or hidden, the finish callbacks run and the run stops. Whether a
 * RectTransform, Image or Text is found in Awake decides how positions and fades are applied.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game.Core;
using Game.Util;


[SLua.CustomLuaClass]
public class UITweenCurve : MonoBehaviour
{
    private RectTransform rectTransform;
    private Image image;
    private Text text;

    public int FlagID
    {
        get
        {
            return flagID;
        }
    }
    private bool is2D;


    public int flagID;
    /// <summary>
    /// 是否启动obj就开始activeFalse
    /// </summary>
    public bool enableStart;
    /// <summary>
    /// X曲线
    /// </summary>
    public AnimationCurve curveX;
    /// <summary>
    /// Y曲线
    /// </summary>
    public AnimationCurve curveY;
    /// <summary>
    /// Z曲线
    /// </summary>
    public AnimationCurve curveZ;

    /// <summary>
    /// 曲线偏移
    /// </summary>
    private Keyframe[] offsetX;
    private Keyframe[] offsetY;
    private Keyframe[] offsetZ;

    /// <summary>
    /// 延迟时间
    /// </summary>
    public float delayTime;
    /// <summary>
    /// 总共动画时间
    /// </summary>
    public float totalTime;
    private bool isStart;

    //移动类型
    [InspectorVisible]
    public UITweenType uiTweenType = UITweenType.Default;

    private Vector3 position = Vector3.zero;
    private Vector3 scale = Vector3.one;

    /// <summary>
    /// 曲线移动动画会获取该物体原本位置
    /// </summary>
    private Vector3 originPosition = Vector3.zero;

    /// <summary>
    /// 动画开始回调
    /// </summary>
    public List<EventCallBackClass> eventOnStartCallBackClassList = new List<EventCallBackClass>();
    /// <summary>
    /// 动画完毕回调
    /// </summary>
    public List<EventCallBackClass> eventOnFinishCallBackClassList = new List<EventCallBackClass>();

    /// <summary>
    /// 使用CanvasGroup
    /// </summary>
    public bool isUseCanvasGroup;
    private CanvasGroup canvasGroup;

    private Color color = Color.white;

    /// <summary>
    /// 是否相对移动（此选项取消即为绝对移动，反之相反）
    /// </summary>
    public bool isRelativelyMove;

    private Vector3 rotationValue = Vector3.zero;

    float currentTime;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        // is2D means a RectTransform is present; positions then go through anchoredPosition, and
        // only then can fading run.
        is2D = rectTransform != null ? true : false;
        image = GetComponent<Image>();
        text = GetComponent<Text>();
    }

    void OnEnable()
    {
        if (enableStart)
        {
            Begin();
        }
    }


    void OnDisable()
    {

        // Disabling resets progress, so re-enabling never resumes a half-played run; with
        // enableStart it starts again from zero.
        currentTime = 0;
        isStart = false;
    }


    void FixedUpdate()
    {
        if (!enabled || !isStart)
            return;
        Controller();
    }



    /// <summary>
    /// 开始动画
    /// </summary>
    public void Begin()
    {
        // Calls made while the object is inactive or the component disabled are dropped, not
        // queued.
        if (!this.gameObject.activeInHierarchy || !enabled)
            return;

        isStart = true;
        currentTime = 0f;

        if (is2D)
        {
            // This saved start point is what relative moves add their curve offsets to.
            originPosition = rectTransform.anchoredPosition3D;
        }
        else
        {
            originPosition = transform.localPosition;
        }

        OnStartCall();

        // An immediate first step is taken, so the first sample lands at one Time.deltaTime rather
        // than at zero.
        Controller();
    }


    public void StopTween()
    {
        isStart = false;
    }


    void Controller()
    {
        if (!isStart)
            return;

        // Inside FixedUpdate, Time.deltaTime is the fixed step and is scaled by timeScale, so a
        // timeScale of 0 freezes the curve.
        currentTime += Time.deltaTime;

        if (delayTime > 0 && currentTime < delayTime)
            return;


        // A totalTime of -1 means no end. Otherwise the end is counted after the delay: with delay
        // 0.5 and total 2, curves are sampled from 0 to just under 2 and the run ends when
        // currentTime reaches 2.5.
        if (totalTime != -1 && currentTime >= totalTime + delayTime)
        {
            // With Hide, SetActive(false) runs OnDisable at once, resetting time and isStart
            // before the finish callbacks. With Destroy the object survives until the frame ends,
            // so callbacks still see it.
            if (uiTweenType == UITweenType.Destroy)
                UnityEngine.Object.Destroy(gameObject);
            else if (uiTweenType == UITweenType.Hide)
                gameObject.SetActive(false);

            OnFinishCall();

            isStart = false;
            return;
        }

        // A negative delay is clamped here so the sample time below is never later than
        // currentTime.
        if (delayTime < 0)
            delayTime = 0;

        // Curves are sampled at the time since the delay ended; types with no case here, such as
        // Destroy or Hide, only wait for the end.
        switch (uiTweenType)
        {
            case UITweenType.DOFade:
                DOFade(currentTime - delayTime);
                break;
            case UITweenType.DOMove:
                MovePosition(currentTime - delayTime);
                break;
            case UITweenType.DOMoveX:
                MoveX(currentTime - delayTime);
                break;
            case UITweenType.DOMoveY:
                MoveY(currentTime - delayTime);
                break;
            case UITweenType.DORotate:
                Rotation(currentTime - delayTime);
                break;
            case UITweenType.DOScale:
                Scale(currentTime - delayTime);
                break;
            default:
                break;
        }
    }

    /// <summary>
    ///  移动位置
    /// </summary>
    /// <param name="_currentTime"></param>
    void MovePosition(float _currentTime)
    {
        // Relative mode treats curve values as offsets from the position saved by Begin; absolute
        // mode uses them as coordinates. All three curves must be assigned.
        if (isRelativelyMove)
        {
            position.x = curveX.Evaluate(_currentTime) + originPosition.x;
            position.y = curveY.Evaluate(_currentTime) + originPosition.y;
            position.z = curveZ.Evaluate(_currentTime) + originPosition.z;
        }
        else
        {
            position.x = curveX.Evaluate(_currentTime);
            position.y = curveY.Evaluate(_currentTime);
            position.z = curveZ.Evaluate(_currentTime);
        }

        SetPosition(position);
    }

    void DOFade(float _currentTime)
    {
        if (!is2D)
            return;
        if (isUseCanvasGroup)
        {
            // The CanvasGroup is looked up once and then cached.
            if (canvasGroup == null)
                canvasGroup = GetComponent<CanvasGroup>();

            canvasGroup.alpha = curveX.Evaluate(_currentTime);

        }
        else if (image != null)
        {
            // Without a CanvasGroup the alpha goes to the Image, otherwise to the Text; the Image
            // wins when both exist, and only alpha changes.
            color = image.color;
            color.a = curveX.Evaluate(_currentTime);
            image.color = color;
        }
        else if (text != null)
        {
            color = text.color;
            color.a = curveX.Evaluate(_currentTime);
            text.color = color;
        }

    }

    /// <summary>
    /// X轴移动
    /// </summary>
    /// <param name="_currentTime"></param>
    void MoveX(float _currentTime)
    {
        // Starting from the current position keeps the other axis where it is; for UI,
        // anchoredPosition has no z, so z becomes 0.
        if (is2D)
            position = rectTransform.anchoredPosition;
        else
            position = transform.localPosition;

        if (isRelativelyMove)
        {
            position.x = curveX.Evaluate(_currentTime) + originPosition.x;
        }
        else
        {
            position.x = curveX.Evaluate(_currentTime);
        }

        SetPosition(position);
    }

    /// <summary>
    /// Y轴移动
    /// </summary>
    /// <param name="_currentTime"></param>
    void MoveY(float _currentTime)
    {
        if (is2D)
            position = rectTransform.anchoredPosition;
        else
            position = transform.localPosition;

        if (isRelativelyMove)
        {
            position.y = curveY.Evaluate(_currentTime) + originPosition.y;
        }
        else
        {
            position.y = curveY.Evaluate(_currentTime);
        }

        SetPosition(position);
    }


    void SetPosition(Vector3 pos)
    {
        // anchoredPosition is a Vector2, so a UI element drops the z value coming from curveZ.
        if (is2D)
            rectTransform.anchoredPosition = pos;
        else
            transform.localPosition = pos;
    }


    /// <summary>
    /// 旋转
    /// </summary>
    /// <param name="_currentTime"></param>
    void Rotation(float _currentTime)
    {
        // Curve values are absolute Euler angles in degrees; isRelativelyMove does not apply.
        rotationValue = new Vector3(curveX.Evaluate(_currentTime), curveY.Evaluate(_currentTime), curveZ.Evaluate(_currentTime));

        transform.localRotation = Quaternion.Euler(rotationValue);
    }

    /// <summary>
    /// 缩放
    /// </summary>
    /// <param name="_currentTime"></param>
    void Scale(float _currentTime)
    {
        // Curve values are the absolute local scale, so a curve evaluating to 0 collapses that
        // axis.
        scale = new Vector3(curveX.Evaluate(_currentTime), curveY.Evaluate(_currentTime), curveZ.Evaluate(_currentTime));
        transform.localScale = scale;
    }


    void OnStartCall()
    {
        TweenBase.CallBack(eventOnStartCallBackClassList);
    }

    void OnFinishCall()
    {
        TweenBase.CallBack(eventOnFinishCallBackClassList);
    }

}
