using UnityEngine;

/// <summary>
///     UICamera 根
/// </summary>
[AddComponentMenu("")]
public class RootUICamera : MonoBehaviour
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
