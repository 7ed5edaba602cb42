/*
 * Progress panel for resource updates, reached through a static Instance that is set in Awake and
 * cleared in OnDestroy. SetProgress either moves the slider at once or, in smooth mode, sets a
 * target that Update eases the slider toward each frame. The panel also shows a tip text and a
 * line formatted from two version objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Util;
using Game.Core;

/// <summary>
/// 更新资源的时候
/// </summary>
sealed class ResourceExtractPanel : MonoBehaviour
{
    [SerializeField]
    private Slider _progressSlider;
    [SerializeField]
    private Text _progressText;
    [SerializeField]
    private Text _versionText;

    [System.NonSerialized]
    public bool smoothMode = true;
    SmoothProgress loadingProgress = new SmoothProgress();

    internal static ResourceExtractPanel Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        Instance = this;

        // These easing options match LoadingScene's; ResourceLoadPanel passes 45 instead of 30 as
        // the second value.
        SmoothProgress.SmoothOptions floatWrapper = new SmoothProgress.SmoothOptions(1.0f, 30.0f);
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
        _versionText = null;
        loadingProgress = null;
        // Clearing Instance stops callers from reaching a destroyed panel through the static
        // property.
        Instance = null;
    }

    internal void SetProgress(float progress)
    {
        // After OnDestroy the slider is null, so late progress reports are dropped.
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
            // This is the displayed value, which in smooth mode can lag behind the last target
            // passed to SetProgress.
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

    /// <summary>
    /// 显示APP跟资源版本信息
    /// </summary>
    public void SetVersionInfo(Version cAppVersion, Version cResVersion)
    {
        SharedStringBuilder.GetSharedBuilder().Length = 0;
        // Eight values go into the format: the major, minor, patch and build metadata of the app
        // version, then the same four of the resource version. The shared builder is zeroed first
        // so that no earlier text is kept.
        SharedStringBuilder.GetSharedBuilder().AppendFormat(Localization.StringTable.GetString964(), cAppVersion.Major(), cAppVersion.Minor(),
            cAppVersion.Patch(), cAppVersion.BuildMetadata(), cResVersion.Major(),
        cResVersion.Minor(), cResVersion.Patch(), cResVersion.BuildMetadata());
        if (null != _versionText)
        {
            _versionText.text = SharedStringBuilder.GetSharedBuilder().ToString();
        }
    }
}
