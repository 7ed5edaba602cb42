/*
 * Gives a UI element a press-and-release bounce by driving its local scale along an
 * AnimationCurve. A press shows the optional down object and plays the curve from zero to
 * downTime. A release hides that object and plays on from downTime to the curve's last key. Timing
 * advances in FixedUpdate and stops at whichever end comes first. When no usable curve is
 * assigned, one is picked by RectTransform width from a static list shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Game.Core;

public class ButtonScale : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    private RectTransform rectTransform;
    private Transform tr;

    [HideInInspector]
    public AnimationCurve curve;
    [SerializeField]
    private GameObject down;

    [SerializeField]
    private float downTime = 0.08f;
    private Vector3 scale = Vector3.zero;

    private float currentTime = 0f;
    private float totalTime = 0f;
    private float endTime = 0f;

    private bool isStart = false;

    private static List<AnimationCurve> curveList = null;
    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        tr = transform;
        SetCurve();
        // A curve with zero or one key cannot animate, so it is replaced as well. For example, a
        // width of 150 yields ButtonSize.Medium.
        if (this.curve == null || (this.curve != null && curve.keys.Length <= 1))
        {
            curve = GetCurve(ButtonType(rectTransform));
        }

        if (curve.length > 0)
        {
            // The last key's time is the upper bound of playback, which is 0.26 seconds for the
            // built-in curves.
            totalTime = curve[curve.length - 1].time;
        }
    }

    void OnDisable()
    {
        // Scale goes back to 1 so that a button hidden mid-bounce does not reappear shrunk.
        Init();
        isStart = false;
    }

    void Init()
    {
        tr.localScale = Vector3.one;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        ShowDown(true);
        // A press plays only the first segment, 0 to 0.08 by default, where the built-in curves
        // dip below 1.
        endTime = downTime;

        Begin(0f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ShowDown(false);
        // A release resumes at downTime and runs to the end, through the overshoot above 1 and
        // back to 1.
        endTime = totalTime;

        Begin(downTime);
    }

    void ShowDown(bool value)
    {
        if (down != null)
        {
            down.SetActive(value);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    	
    }

    void Begin(float startTime)
    {
        currentTime = startTime;

        isStart = true;
    }

    void FixedUpdate()
    {
        Controller();
    }

    private void Controller()
    {
        if (!isStart)
            return;

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so playback speed follows the
        // physics rate.
        currentTime += Time.deltaTime;
        // The step that reaches the end returns before Scale, so the object keeps the previously
        // evaluated sample.
        if (currentTime >= totalTime || currentTime >= endTime)
        {
            isStart = false;
            return;
        }

        Scale(currentTime);
    }

    private void Scale(float _currentTime)
    {
        scale.Set(curve.Evaluate(_currentTime), curve.Evaluate(_currentTime), curve.Evaluate(_currentTime));
        tr.localScale = scale;
    }

    public ButtonSize ButtonType(RectTransform _rectTransform)
    {
        if (_rectTransform == null)
            return ButtonSize.Medium;
        // Widths up to 100 are Small, up to 200 Medium, and anything wider Big. A missing
        // RectTransform counts as Medium.
        if (_rectTransform.rect.width <= 100f)
            return ButtonSize.Small;
        if (_rectTransform.rect.width <= 200f)
            return ButtonSize.Medium;

        return ButtonSize.Big;
    }

    public AnimationCurve GetCurve(ButtonSize type)
    {
        if (curveList == null || curveList.Count <= 0)
            SetCurve();

        if (curveList == null || curveList.Count <= 0)
            return null;

        // The enum's integer value indexes the three-entry list, so it has to be 0, 1 or 2.
        return curveList[(int)type];
    }

    private static void SetCurve()
    {
        if (curveList != null && curveList.Count > 0)
            return;

        // All three curves start and end at 1 and last 0.26 seconds. They differ only in how deep
        // they dip and how far they overshoot, from 0.92/1.05 to 0.96/1.02.
        AnimationCurve curve0 = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.08f, 0.92f), new Keyframe(0.14f, 1.05f), new Keyframe(0.20f, 0.98f), new Keyframe(0.26f, 1f));
        AnimationCurve curve1 = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.08f, 0.94f), new Keyframe(0.14f, 1.04f), new Keyframe(0.20f, 0.98f), new Keyframe(0.26f, 1f));
        AnimationCurve curve2 = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.08f, 0.96f), new Keyframe(0.14f, 1.02f), new Keyframe(0.20f, 0.99f), new Keyframe(0.26f, 1f));
        List<AnimationCurve> tempCurveList = new List<AnimationCurve>();
        tempCurveList.Add(curve0);
        tempCurveList.Add(curve1);
        tempCurveList.Add(curve2);
        // The list is assigned only once it is complete, so the early-return check never sees a
        // partly filled list.
        curveList = tempCurveList;
    }
}
