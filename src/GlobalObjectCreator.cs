/*
 * Keeps only the first GlobalObjectCreator alive across scene loads, using a static counter of
 * Awake calls. Later instances destroy their own GameObject, and only the first becomes Instance.
 * When CreateObject is called, it instantiates each assigned prefab, keeps the prefab's name and
 * marks it DontDestroyOnLoad, skipping null entries. Each call creates new copies.
 */
using UnityEngine;

/// <summary>
///     全局资源加载器
///     载入永远常驻内存的资源
/// </summary>
[AddComponentMenu("Game/Utility/GlobalObjectCreator")]
internal sealed class GlobalObjectCreator : MonoBehaviour
{
    private static int _id;
    private int _thisId;

    private bool _isValid;

    /// <summary>
    ///     常驻游戏对象
    /// </summary>
    [SerializeField] private GameObject[] _globalPrefab = new GameObject[0];

    //管理器唯一性

    /// <summary>
    ///     静态全局实例引用
    /// </summary>
    internal static GlobalObjectCreator Instance { get; private set; }

    private void Awake()
    {
        // The counter never goes back down, so even after the first instance is gone, any new one
        // gets an id above 1 and destroys itself.
        _thisId = ++_id;
        if (_thisId == 1)
        {
            _isValid = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        if (_isValid)
        {
            Instance = this;
        }
    }

    private void OnDestroy()
    {
        // Only the kept instance clears Instance, so destroyed duplicates never null the
        // reference.
        if (_isValid)
        {
            Instance = null;
        }
    }

    /// <summary>
    ///     加载全局资源
    /// </summary>
    internal void CreateObject()
    {
        foreach (var obj in _globalPrefab)
        {
            if (obj == null)
            {
                continue;
            }

            var go = Instantiate(obj);
            if (go == null)
            {
                continue;
            }

            // Instantiate adds a clone suffix to the name, and this restores the prefab's name.
            go.name = obj.name;
            DontDestroyOnLoad(go);
        }
    }
}
