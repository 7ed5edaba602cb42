using UnityEngine;
using UnityEngine.UI;
using Game.Core;
/// <summary>
/// 更新资源的时候作loading层
/// Listens for BundleUpdater's completed notice and answers it by marking the updater as
/// updating, which lets the startup go on to the update; from then on the bar follows the
/// updater's progress, and reaches the end once the update has succeeded.
/// </summary>
sealed class ResourceUpdatePanel : MonoBehaviour
{
    [SerializeField]
    private Slider _progressSlider;
    [SerializeField]
    private Text _progressText;

    /// <summary>
    /// The last value handed to SetProgress, so the smoothing is only retargeted on a change.
    /// </summary>
    float progressValue = -1.0f;

    [System.NonSerialized]
    public bool smoothMode = true;
    SmoothProgress loadingProgress = new SmoothProgress();

    internal static ResourceUpdatePanel Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        Instance = this;

        SmoothProgress.SmoothOptions floatWrapper = new SmoothProgress.SmoothOptions(1.0f, 30.0f);
        loadingProgress.SetWrapper(floatWrapper);
        _progressSlider.value = 0.0f;

        BundleUpdater.Instance().AddCompletedListener(OnUpdaterCompleted);
    }

    void Update()
    {
        if (BundleUpdater.Instance().IsUpdating)
        {
            float progress = BundleUpdater.Instance().IsUpToDate ? 1.0f : BundleUpdater.Instance().Progress;
            if (progress != progressValue)
            {
                progressValue = progress;
                SetProgress(progress);
            }
        }

        if (smoothMode && loadingProgress.MoveNext())
        {
            _progressSlider.value = loadingProgress.Current;
        }
    }

    void OnDestroy()
    {
        BundleUpdater.Instance().RemoveCompletedListener(OnUpdaterCompleted);
        _progressSlider = null;
        _progressText = null;
        loadingProgress = null;
        // Clears Instance even if another panel has since replaced it.
        Instance = null;
    }

    /// <summary>
    /// 校验完毕通知: the panel is up, so the update may start.
    /// </summary>
    private void OnUpdaterCompleted()
    {
        BundleUpdater.Instance().IsUpdating = true;
    }

    internal void SetProgress(float progress)
    {
        if (_progressSlider != null)
        {
            if (smoothMode)
            {
                loadingProgress.SetTargetValue(progress);
            }
            else
            {
                _progressSlider.value = progress;
            }
        }
    }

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
        // Without smoothing the bar is set directly, so it always counts as reached.
        return smoothMode ? loadingProgress.IsComplete() : true;
    }

    internal void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }
}
