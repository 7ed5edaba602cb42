using System.Reflection;
using Game.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using S = Localization.StringTable;

public class SceneComponentTests
{
    /// <summary>
    /// The creator's counter is process-wide and only the first creator is valid, so the tests put
    /// it back before and after.
    /// </summary>
    internal static void ResetCreatorCount()
    {
        typeof(GlobalObjectCreator).GetField("_id", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
    }

    internal static GlobalObjectCreator Creator(params GameObject[] prefabs)
    {
        ResetCreatorCount();
        GlobalObjectCreator creator = new GameObject("Globals").AddComponent<GlobalObjectCreator>();
        typeof(GlobalObjectCreator).GetField("_globalPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(creator, prefabs);
        return creator;
    }

    internal static AgentTintColorInScene Tint(params string[] pairs)
    {
        GameObject go = new GameObject("Tint");
        go.SetActive(false);
        AgentTintColorInScene tint = go.AddComponent<AgentTintColorInScene>();
        tint.m_agentNameList = new AgentTintColorInScene.AgentInfoNode[pairs.Length / 2];
        for (int i = 0; i < pairs.Length; i += 2)
        {
            tint.m_agentNameList[i / 2] = new AgentTintColorInScene.AgentInfoNode { m_agentName = pairs[i], m_textureName = pairs[i + 1] };
        }
        go.SetActive(true);
        return tint;
    }

    [Fact]
    public void SceneComponentsApplyPickMapReactAndCreate()
    {
        World.Fresh();
        SideEvents.OnLeftSide = null;

        // Lightmaps and fog are applied once, then the component removes itself.
        Texture2D far0 = new Texture2D(1, 1), far1 = new Texture2D(1, 1), near0 = new Texture2D(1, 1);
        GameObject terrain = new GameObject("Terrain");
        SerializedLightmapSetting lightmaps = terrain.AddComponent<SerializedLightmapSetting>();
        lightmaps.lightmapFar = new[] { far0, far1 };
        lightmaps.lightmapNear = new[] { near0 };
        lightmaps.isFog = true;
        lightmaps.fogMode = FogMode.Linear;
        lightmaps.fogStartDistance = 10;
        lightmaps.fogEndDistance = 90;
        PlayerLoop.RunFrame();
        Assert.Equal(2, LightmapSettings.lightmaps.Length);
        Assert.Same(near0, LightmapSettings.lightmaps[0].lightmapNear);
        Assert.Same(far1, LightmapSettings.lightmaps[1].lightmapFar);
        Assert.Null(LightmapSettings.lightmaps[1].lightmapNear);
        Assert.True(RenderSettings.fog);
        Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
        Assert.Equal(90f, RenderSettings.fogEndDistance);
        Assert.Null(terrain.GetComponent<SerializedLightmapSetting>());
        Assert.True(terrain != null);

        // The override material is the one named after the material (less its instance affix),
        // the logic type's name and the id; any other name gets the template.
        Material template = new Material((Shader)null), red = new Material((Shader)null);
        red.name = "Rock" + CParamNode.BRACKET_LEFT + CParamNode.m_aLogicTypeNameCache[(int)CParamNode.LogicType.Second] + CParamNode.UNDERLINE + 7 + CParamNode.BRACKET_RIGHT;
        CParamNode node = new CParamNode { m_id = 7, m_logicType = CParamNode.LogicType.Second, m_templateMaterial = template };
        node.m_overrideMaterials.Add(null);
        node.m_overrideMaterials.Add(red);
        MaterialModifier modifier = new GameObject("Materials").AddComponent<MaterialModifier>();
        modifier.m_parameters.Add(node);
        Assert.Same(red, MaterialModifier.Instance.m_parameters[0].GetProperMaterial("Rock" + CParamNode.MATERIAL_INSTANCE_AFFIX + "1"));
        Assert.Same(red, node.GetProperMaterial("Rock"));
        Assert.Same(template, node.GetProperMaterial("Sand"));

        // Agent names map to texture affixes, keyed with the clone affix (a marker here).
        Tint("Tank", "_red", "", "_none", "Tank", "_blue");
        Assert.Equal("_red", AgentTintColorInScene.Instance.GetAgentTextureAffixByName("Tank" + S.GetText131()));
        Assert.Equal(string.Empty, AgentTintColorInScene.Instance.GetAgentTextureAffixByName("Tank"));

        // The left-side event destroys the scene objects on the right (z <= 0); the mesh shower
        // stays subscribed and changes nothing.
        GameObject right = new GameObject("Right"), left = new GameObject("Left");
        right.AddComponent<DestroySceneObject>();
        left.transform.position = new Vector3(0, 0, 5);
        left.AddComponent<DestroySceneObject>();
        GameObject meshRoot = new GameObject("Mesh");
        new GameObject("Part").transform.SetParent(meshRoot.transform);
        meshRoot.AddComponent<ShowSceneMesh>();
        SideEvents.RaiseLeftSide(0, Vector3.zero);
        PlayerLoop.RunFrame();
        Assert.True(right == null);
        Assert.True(left != null);
        Assert.Equal(1, meshRoot.transform.childCount);
        Object.Destroy(left);
        Object.Destroy(meshRoot);
        PlayerLoop.RunFrame();
        Assert.Null(SideEvents.OnLeftSide);

        // The persistent prefabs are instantiated under their own names and outlive scene loads.
        GameObject prefab = new GameObject("Hud");
        Creator(prefab);
        GlobalObjectCreator.Instance.CreateObject();
        SceneManager.LoadScene("Battle");
        PlayerLoop.RunFrame();
        Assert.True(GlobalObjectCreator.Instance != null);
        Assert.True(prefab == null);
        Assert.NotNull(GameObject.Find("Hud"));
        ResetCreatorCount();
    }
}
