/*
 * Entry component that routes Unity's lifecycle callbacks into GameLifecycle. The first instance
 * ever awakened becomes the persistent Instance. Every later one logs an error and destroys
 * itself, and its callbacks do nothing because its valid flag stays false.
 */
using UnityEngine;
using App;

//游戏主入口
[AddComponentMenu("Game/Main/Game")]
public sealed class GameMain : MonoBehaviour
{
    /// <summary>
    /// Counts every instance awakened and is never decremented, so once the first is destroyed no
    /// new instance can become valid.
    /// </summary>
    private static int _id = 0;
    private int _thisId;
    private bool _isValid;

    internal static GameMain Instance { get; private set; }
    public bool IsValid { get { return _isValid; } }

    void Awake()
    {
        _thisId = ++_id;
        if (_thisId == 1)
        {
            _isValid = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debug.LogError(string.Format(Localization.StringTable.hyc(), _thisId));
            Destroy(gameObject);
        }

        if (_isValid)
        {
            Instance = this;
        }
    }

    void Start()
    {
        if (_isValid)
        {
            GameLifecycle.StartupBase();
        }
    }

    /// <summary>
    /// Only the valid instance tears down, so a destroyed duplicate cannot shut the game down.
    /// </summary>
    void OnDestroy()
    {
        if (_isValid)
        {
            GameLifecycle.Shutdown();
            StopAllCoroutines();
            Instance = null;
        }
    }

    void Update()
    {
        if (_isValid)
        {
            GameLifecycle.UpdateFrame();
        }
    }

    void LateUpdate()
    {
        if (_isValid)
        {
            GameLifecycle.LateUpdateFrame();
        }
    }

    void FixedUpdate()
    {
        if (_isValid)
        {
            GameLifecycle.FixedUpdateFrame();
        }
    }

    void OnApplicationPause()
    {
        NetworkMonitor.ToggleThrottle();
    }
    void OnApplicationFocus()
    {
        NetworkMonitor.OnFocusChanged();
    }
}
