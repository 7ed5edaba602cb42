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

    /// <summary>
    /// The last progress given to the smoothing, so it is only retargeted on a change.
    /// </summary>
    float progressValue = -1.0f;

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
                loadingProgress.SetTargetValue(progress);
            }
        }

        if (loadingProgress.MoveNext())
        {
            _progressSlider.value = loadingProgress.Current;
        }
    }

    void OnDestroy()
    {
        BundleUpdater.Instance().RemoveCompletedListener(OnUpdaterCompleted);
        _progressSlider = null;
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

    public bool ProgressReached()
    {
        return loadingProgress.IsComplete();
    }

    internal void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }
}
