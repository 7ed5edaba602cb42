/*
 * Shows pooled floating text, such as damage numbers, above a target. The first child is a
 * template label; each Add clones it or reuses a hidden copy and sets the text. Update animates
 * every live label by its age, using the Y-offset, alpha and scale curves, and returns a label to
 * the pool once its age passes the longest curve. Each Add or OnEnable pushes an end time showTime
 * seconds ahead. When that time passes the object deactivates itself, and OnDisable hides and
 * pools every live label. It also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent(typeof(UGUIFollowTarget))]
[ExecuteInEditMode]
public class UGUIHUDFloat : MonoBehaviour
{
    /// <summary>
    /// One pooled label; LifeTime is set only when the entry is first created, so reused entries
    /// keep the value from that moment.
    /// </summary>
    protected class FloatEntry
    {
        public float StartTime;
        public float LifeTime;
        public float OffsetX;
        public float OffsetY;
        public Text Label;
        public RectTransform RectTrans;
    }

    /// <summary>
    /// Seconds the whole object stays active after the latest Add or OnEnable.
    /// </summary>
    [SerializeField]
    private float showTime;

    /// <summary> 偏移曲线 (Y轴上浮动) </summary>
    public Keyframe[] offsetYs;

    /// <summary> 透明度曲线 </summary>
    public Keyframe[] alphas;

    /// <summary> 缩放曲线 </summary>
    public Keyframe[] scales;

    /// <summary>
    /// By default the label rises 30 units in the first 0.15 s, holds until 0.65 s, then reaches 60
    /// at 1 s.
    /// </summary>
    public AnimationCurve offsetCurveY = new AnimationCurve(new Keyframe[]{
            new Keyframe(0f,0f),
            new Keyframe(0.15f,30f),
            new Keyframe(0.65f,30f),
            new Keyframe(1f,60f)});

    /// <summary>
    /// Evaluating before the first key returns that key's value, so labels stay opaque for 0.5 s,
    /// then fade out by 1 s.
    /// </summary>
    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe[]{
            new Keyframe(0.5f, 1f),
            new Keyframe(1f, 0f)});

    /// <summary>
    /// Labels grow from zero to full size over the first 0.25 s.
    /// </summary>
    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe[]{
            new Keyframe(0f,0f),
            new Keyframe(0.25f,1f)});

    private Transform tr;
    List<FloatEntry> mList = new List<FloatEntry>();
    List<FloatEntry> mUnused = new List<FloatEntry>();

    private GameObject hitText;
    private float _showEndTime;
    private float textStay;
    int counter = 0;

    void Awake()
    {
        tr = transform;
        // The template must be the first child; the reuse pool and all clones come from it.
        hitText = tr.GetChild(0).gameObject;

        offsetYs = offsetCurveY.keys;
        alphas = alphaCurve.keys;
        scales = scaleCurve.keys;

        // Every curve needs at least one key, otherwise indexing Length - 1 throws.
        float ytime = offsetYs[offsetYs.Length - 1].time;
        float atime = alphas[alphas.Length - 1].time;
        float stime = scales[scales.Length - 1].time;
        // Lifetime is the latest last-key time; the defaults give max(0.25, 1, 1) = 1 second.
        textStay = Mathf.Max(stime, Mathf.Max(atime, ytime));
    }

    FloatEntry Create()
    {
        if (mUnused.Count > 0)
        {
            FloatEntry item1 = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);
            item1.StartTime = Time.time;
            // The int overload of Random.Range excludes its max, so reused entries get X in
            // -25..24 and Y in 1..29, while new ones get -15..14 and -20..29.
            item1.OffsetX = UnityEngine.Random.Range(-25, 25);
            item1.OffsetY = UnityEngine.Random.Range(1, 30);
            item1.Label.gameObject.SetActive(true);
            mList.Add(item1);
            return item1;
        }

        // Clones are parented under this object at unit scale and named by a running counter.
        GameObject go = GameObject.Instantiate(hitText);
        go.transform.SetParent(tr);
        go.transform.localScale = Vector3.one;
        go.name = counter.ToString();
        go.SetActive(true);
        FloatEntry ent = new FloatEntry();
        ent.StartTime = Time.time;
        ent.LifeTime = textStay;
        ent.OffsetX = UnityEngine.Random.Range(-15, 15);
        ent.OffsetY = UnityEngine.Random.Range(-20, 30);
        ent.Label = go.GetComponent<Text>();
        ent.RectTrans = go.GetComponent<RectTransform>();
        mList.Add(ent);
        counter++;
        return ent;
    }

    /// <summary>
    /// Hides the label and moves the entry to the pool for Create to pop again.
    /// </summary>
    void Delete(FloatEntry ent)
    {
        mList.Remove(ent);
        mUnused.Add(ent);
        ent.Label.gameObject.SetActive(false);
    }

    /// <summary>
    /// 添加/显示新文本。
    /// </summary>
    public void Add(object obj)
    {
        if (!enabled) 
        {
            return;
        }

        // Set before the number check so any Add, numeric or not, keeps the object alive.
        _showEndTime = Time.time + showTime;

        bool isNumber = false;
        float value = 0;

        // Only boxed float or int count as numbers; a double or any other object goes through
        // ToString.
        if (obj is float)
        {
            isNumber = true;
            value = (float)obj;
        }
        else if (obj is int)
        {
            isNumber = true;
            value = (int)obj;
        }

        FloatEntry ent = Create();
        Color fc = ent.Label.color;
        // Starts transparent; the alpha curve sets the real alpha on the next Update.
        fc.a = 0;
        ent.Label.color = fc;

        if (isNumber)
        {
            // Numbers are rounded to whole values: 12.6f shows 13, -3.4f shows -3.
            ent.Label.text = value < 0 ? Mathf.RoundToInt(value).ToString() : string.Empty + Mathf.RoundToInt(value);
        }
        else
        {
            ent.Label.text = obj.ToString();
        }
    }

    void OnEnable()
    {
        _showEndTime = Time.time + showTime;
    }

    void OnDisable()
    {
        // Walks backwards so RemoveAt does not shift entries not yet visited.
        int i = mList.Count - 1;

        while (i >= 0)
        {
            FloatEntry ent = mList[i];

            if (ent.Label != null)
            {
                ent.Label.gameObject.SetActive(false);
            }

            mList.RemoveAt(i);
            mUnused.Add(ent);

            i--;
        }

    }

    /// <summary>
    /// Update all labels. Delete expired entries.
    /// </summary>
    void Update()
    {
        // SetActive(false) runs OnDisable right away, which pools every entry, so the loop below
        // then has nothing to animate.
        if (_showEndTime <= Time.time)
        {
            this.gameObject.SetActive(false);
        }

        float time = Time.time;

        // Stops the update with an error log when the Y-offset curve has no keys.
        if (offsetYs.Length <= 0)
        {
            Debug.LogError(Localization.StringTable.GetString948());
            return;
        }

        // Iterates from the end because Delete removes the current entry from mList.
        for (int i = mList.Count; i > 0; )
        {
            FloatEntry ent = mList[--i];

            float normalTime = time - ent.StartTime;

            float offset = offsetCurveY.Evaluate(normalTime);

            Color fc = ent.Label.color;
            fc.a = alphaCurve.Evaluate(normalTime);
            ent.Label.color = fc;

            float s = scaleCurve.Evaluate(time - ent.StartTime);
            // Keeps the scale at 0.001 or more, so it never reaches zero or goes negative.
            if (s < 0.001f)
            {
                s = 0.001f;
            }
            ent.Label.transform.localScale = new Vector3(s, s, s);

            // With the default 1 s lifetime, an entry 1.2 s old is pooled this frame and its
            // position is no longer updated.
            if (normalTime > ent.LifeTime)
            {
                Delete(ent);
            }
            else
            {
                ent.RectTrans.anchoredPosition3D = new Vector3(ent.OffsetX, ent.OffsetY + offset, 0);
            }
        }
    }
}
