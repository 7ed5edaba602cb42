using UnityEngine;
using SLua;

/// <summary>
/// Attaching this script to an object will make it move towards the specified target position over time.
/// </summary>

[CustomLuaClass]
[ExecuteInEditMode]
public class SpringPosition : MonoBehaviour
{
    /// <summary>
    /// Never assigned in the code shown.
    /// </summary>
    public static SpringPosition current;

    /// <summary>
    /// Target position towards which the object will move.
    /// </summary>

    public Vector3 target = Vector3.zero;


    /// <summary>
    /// Strength of the spring.
    /// </summary>

    public float strength = 0.001f;


    /// <summary>
    /// Delegate to notifying when the spring reaches the target.
    /// </summary>
    public delegate void FinishedCallback();

    /// <summary>
    /// During the spring's motion, will ignore Xoffset, please ignore at First
    /// During the spring's motion, will ignore Xoffset
    /// </summary>
    public bool ignoreXoffset;

    /// <summary>
    /// During the spring's motion, will ignore Yoffset, please ignore at First
    /// </summary>
    public bool ignoreYoffset;

    /// <summary>
    /// During the spring's motion, will ignore TimeScale
    /// </summary>
    public bool ignoreTimeScale;


    private RectTransform rectTransform;

    private Vector3 distance = Vector3.zero;

    /// <summary>
    /// Units moved per frame. Vector3.MoveTowards is given this value without deltaTime, so speed
    /// depends on frame rate and ignoreTimeScale has no effect.
    /// </summary>
    private float moveSpeed = 20;
    /// <summary>
    /// Notify all finished listeners that the spring has reached the targeted position.
    /// </summary>
    public FinishedCallback onFinished;

    private Vector3 tempPos = Vector3.zero;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    protected void Update()
    {
        Controller();
    }

    void Controller()
    {
        // distance is measured before this frame's move, so the snap checks below use last frame's
        // gap.
        distance = target - rectTransform.anchoredPosition3D;
        if (ignoreXoffset)
            rectTransform.anchoredPosition3D = Vector3.MoveTowards(rectTransform.anchoredPosition3D, new Vector3(rectTransform.anchoredPosition3D.x, target.y, target.z), moveSpeed);
        else if (ignoreYoffset)
            rectTransform.anchoredPosition3D = Vector3.MoveTowards(rectTransform.anchoredPosition3D, new Vector3(target.x, rectTransform.anchoredPosition3D.y, target.z), moveSpeed);
        else rectTransform.anchoredPosition3D = Vector3.MoveTowards(rectTransform.anchoredPosition3D, target, moveSpeed);

        // ignoreXoffset is checked before ignoreYoffset, so when both are set only the X branch
        // runs. Each branch checks and snaps the axis that moves toward the target.
        if (ignoreXoffset && Mathf.Abs(distance.y) <= 5)
        {
            tempPos = rectTransform.anchoredPosition3D;
            tempPos.y = target.y;
            rectTransform.anchoredPosition3D = tempPos;
            enabled = false;
            NotifyListeners();
        }
        else if (ignoreYoffset && Mathf.Abs(distance.x) <= 5)
        {
            tempPos = rectTransform.anchoredPosition3D;
            tempPos.x = target.x;
            rectTransform.anchoredPosition3D = tempPos;
            enabled = false;
            NotifyListeners();
        }
        else if ((Mathf.Abs(distance.x) + Mathf.Abs(distance.y)) <= 5)
        {
            rectTransform.anchoredPosition3D = target;
            // Disabling the component stops Update, which ends the motion until Begin turns it on
            // again, also from the listener.
            enabled = false;
            NotifyListeners();
        }
    }

    /// <summary>
    /// Notify all of the listeners that the spring's destination has been reached.
    /// </summary>

    void NotifyListeners()
    {
        if (onFinished != null) onFinished();
    }

    /// <summary>
    /// Start the tweening process.
    /// </summary>

    static public SpringPosition Begin(GameObject go, Vector3 pos, float strength, float speed = 20)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();

        if (sp == null)
        {
            sp = go.AddComponent<SpringPosition>();
        }

        sp.target = pos;
        sp.strength = strength;
        sp.moveSpeed = speed;
        if (!sp.enabled)
        {
            sp.distance = Vector3.zero;
            sp.enabled = true;
        }
        return sp;
    }

    static public SpringPosition BeginFrom(GameObject go, Vector3 fromPos, Vector3 ToPos, float strength, float speed = 20)
    {
        // Vector3 fromPos becomes a Vector2 here, so its z is dropped and anchoredPosition3D.z is
        // set to 0.
        SetAnchoredPosition(go, fromPos);
        SpringPosition sp = Begin(go, ToPos, strength, speed);
        return sp;
    }
    static public void SetAnchoredPosition(GameObject go, Vector2 targetPos, float width = 0, float height = 0)
    {
        RectTransform rect = go.GetComponent<RectTransform>();
        if (rect == null) return;

        // The size changes only when both width and height are nonzero.
        if (width != 0 && height != 0)
        {
            rect.sizeDelta = new Vector2(width, height);
        }
        rect.anchoredPosition3D = targetPos;
    }
}
