using UnityEngine;

/// <summary>
///     UIPanel的挂载节点. 方便在Unity-Editor 使用UIAnchor, UIStretch等功能
/// </summary>
[AddComponentMenu("")]
public class RootUIPanel : MonoBehaviour
{
    /// <summary>
    /// Last Awake wins; the static reference is not cleared on destroy.
    /// </summary>
    public static GameObject GameObject;

    private void Awake()
    {
        GameObject = gameObject;
    }
}
