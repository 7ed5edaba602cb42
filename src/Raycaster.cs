using UnityEngine;

/// <summary>
/// 射线碰撞器, 按照指定的时间间隔向指定相机发射射线，把碰撞到的坐标放置到本身节点上.
/// 常用于录制、回放关卡拖动时, 计算出场景上的 3D 点.
/// </summary>

public class Raycaster : MonoBehaviour
{
     /// <summary>
    /// 射线碰撞的图层, 这个选项决定了那些场景对象可以被碰撞.
    /// </summary>
    public string LayerName = Localization.StringTable.GetString1052();
     /// <summary>
    /// 射线碰撞检测的距离.
    /// </summary>
    public float Distance = 200;
    /// <summary>
    /// 射线碰撞检测的辐射密度
    /// </summary>
    /// <value>射线的密度.</value>
    public int Frequency = 1;

    private float _castTime;
    private float _castInterval;
    private GameObject _sphere;

    /// <summary>
    /// 覆盖组件的开始函数.
    /// </summary>
    private void Start()
    {
        // Frequency is casts per second; zero or negative falls back to one per second, e.g. 4
        // gives 0.25s.
        _castInterval = Frequency > 0 ? 1f / Frequency : 1f;
        _sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        // The marker sphere keeps its collider; its layer is set by name from a string table
        // entry.
        _sphere.layer = LayerMask.NameToLayer(Localization.StringTable.GetString1066());
    }

    /// <summary>
    /// 覆盖组件的更新函数
    /// </summary>
    private void Update()
    {
        // Unscaled real time, so casting continues while the game is paused via timeScale.
        var t = Time.realtimeSinceStartup;
        if (t - _castTime < _castInterval) return;
        
        _castTime = t;
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Only objects on the LayerName layer are hit.
        if (Physics.Raycast(ray, out hit, Distance, LayerMask.GetMask(LayerName)))
        {
            _sphere.transform.position = hit.point;
        }
    }
}
