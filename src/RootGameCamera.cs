/*
 * Stores this object in a static field during Awake, and each later Awake overwrites it.
 */
using UnityEngine;

/// <summary>
///     3d场景相机根
/// </summary>
[AddComponentMenu("")]
public class RootGameCamera : MonoBehaviour
{
    public static GameObject GameObject;

    private void Awake()
    {
        GameObject = gameObject;
    }
}
