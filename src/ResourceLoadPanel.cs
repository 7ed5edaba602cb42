/*
 * Progress panel used while resources load, built like ResourceExtractPanel: a static Instance, a
 * slider that is set directly or eased in Update, and a tip text, but no version line.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Core;
/// <summary>
/// 加载资源的时候作loading层
/// </summary>
sealed class ResourceLoadPanel : MonoBehaviour
{
    [SerializeField]
    private Slider _progressSlider;
    [SerializeField]
    private Text _progressText;

    float progressValue;
    float currentProgressValue;

    [System.NonSerialized]
    public bool smoothMode = true;
    SmoothProgress loadingProgress = new SmoothProgress();

    internal static ResourceLoadPanel Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        Instance = this;

        // The second easing value is 45 here and 30 in the other loading panels.
        SmoothProgress.SmoothOptions floatWrapper = new SmoothProgress.SmoothOptions(1.0f, 45.0f);
        loadingProgress.SetWrapper(floatWrapper);
        _progressSlider.value = 0.0f;
    }

    void Update()
    {
        if (smoothMode && loadingProgress.MoveNext())
        {
            _progressSlider.value = loadingProgress.Current;
        }
    }

    void OnDestroy()
    {
        _progressSlider = null;
        _progressText = null;
        loadingProgress = null;
        Instance = null;
    }

    internal void SetProgress(float progress)
    {
        if (_progressSlider != null)
        {
            if (smoothMode)
            {
                // Only the target moves now; Update eases the slider toward it, and
                // ProgressReached stays false until it arrives.
                loadingProgress.SetTargetValue(progress);
            }
            else
            {
                _progressSlider.value = progress;
            }
        }
    }

    /// <summary>
    /// Returns what the slider shows, not the last target, and 0 once the panel is destroyed.
    /// </summary>
    internal float GetProgress()
    {
        if (_progressSlider != null)
        {
            return _progressSlider.value;
        }
        return 0.0f;
    }

    internal void SetProgressTip(string tip)
    {
        if (_progressText != null)
        {
            _progressText.text = tip;
        }
    }

    public bool ProgressReached()
    {
        return smoothMode ? loadingProgress.IsComplete() : true;
    }

    internal void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }
}
