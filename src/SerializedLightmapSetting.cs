/*
 * Stores lightmap and fog settings as serialized fields. In play mode, Start applies them to
 * LightmapSettings and RenderSettings, logs the results and removes the component. The far and
 * near lightmap arrays are paired by index into LightmapData entries.
 */
using UnityEngine;

/// <summary>
/// 光照贴图设置.
/// </summary>
[ExecuteInEditMode]
public class SerializedLightmapSetting : MonoBehaviour
{
    /// <summary>
    /// 远光照贴图.
    /// </summary>
    [SerializeField, HideInInspector] public Texture2D[] lightmapFar;

    /// <summary>
    /// 近光照贴图.
    /// </summary>
    [SerializeField, HideInInspector] public Texture2D[] lightmapNear;

    /// <summary>
    /// 光照贴图的模式.
    /// </summary>
    [HideInInspector, SerializeField] public LightmapsMode mode;

    #region FOG

    /// <summary>
    /// 是否启用迷雾.
    /// </summary>
    [HideInInspector, SerializeField] public bool isFog;

    /// <summary>
    /// 迷雾的颜色.
    /// </summary>
    [SerializeField, HideInInspector] public Color fogColor;

    /// <summary>
    /// 迷雾的密度.
    /// </summary>
    [SerializeField, HideInInspector] public float fogDensity;

    /// <summary>
    /// 迷雾的结束距离.
    /// </summary>
    [SerializeField, HideInInspector] public float fogEndDistance;

    /// <summary>
    /// 迷雾的模式.
    /// </summary>
    [HideInInspector, SerializeField] public FogMode fogMode;

    /// <summary>
    /// 迷雾的开始距离.
    /// </summary>
    [HideInInspector, SerializeField] public float fogStartDistance;

    #endregion

    /// <summary>
    /// MonoBehaviour function. 初始化设置
    /// </summary>
    public void Start()
    {
        // ExecuteInEditMode also runs Start in the editor. This check keeps edit-mode loads from
        // changing scene settings or destroying the component.
        if (Application.isPlaying)
        {
            var lenFar = lightmapFar == null ? 0 : lightmapFar.Length;
            var lenNear = lightmapNear == null ? 0 : lightmapNear.Length;
            // Uses the longer array's length. With 3 far maps and 1 near map, there are 3 entries,
            // and entries 1 and 2 get only a far map.
            var max = lenFar < lenNear ? lenNear : lenFar;
            LightmapData[] lm = null;
            if (max > 0)
            {
                lm = new LightmapData[max];
                for (var i = 0; i < max; ++i)
                {
                    lm[i] = new LightmapData();
                    if (i < lenFar)
                    {
                        lm[i].lightmapFar = lightmapFar[i];
                    }

                    if (i < lenNear)
                    {
                        lm[i].lightmapNear = lightmapNear[i];
                    }
                }
            }

            // When both arrays are null or empty, lm stays null and is assigned as null.
            LightmapSettings.lightmaps = lm;
            Debug.Log(Localization.StringTable.GetString1067() + (lm == null));
            Debug.Log(Localization.StringTable.GetString1068() + (LightmapSettings.lightmaps == null));
            RenderSettings.fog = isFog;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = fogDensity;
            RenderSettings.fogEndDistance = fogEndDistance;
            RenderSettings.fogMode = fogMode;
            RenderSettings.fogStartDistance = fogStartDistance;
            Debug.Log(Localization.StringTable.GetString1069() + RenderSettings.fog);
            Debug.Log(Localization.StringTable.GetString1070() + RenderSettings.fogColor);
            // Removes only this component, not its GameObject, once the settings have been
            // applied.
            Destroy(this);
        }
    }
}
