/*
 * Builds a heat distortion object next to a main camera and plays ripples on it, checking the
 * local camera, grid mesh and material it sets up, how a ripple captures the main camera into a
 * texture and fills a slot, how slots end and are reused, and that without a main camera nothing
 * is set up.
 */
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class HeatDistortionTests
{
    /// <summary>The main camera and the distortion object as the world-map loader makes it.</summary>
    internal static YwHeatDistortionCheap Setup(out Camera main)
    {
        World.Fresh();
        main = new GameObject("Main").AddComponent<Camera>();
        main.tag = "MainCamera";
        // The local camera is expected one depth above this, at 3.
        main.depth = 2;
        GameObject heat = new GameObject(YwHeatDistortionCheap.USED_NAME);
        heat.transform.position = new Vector3(-2500.0f, 0.0f, 0.0f);
        heat.tag = GameTags.TagName15;
        heat.layer = LayerMask.NameToLayer(YwHeatDistortionCheap.LAYER_NAME);
        YwHeatDistortionCheap effect = heat.AddComponent<YwHeatDistortionCheap>();
        // 31 by 21 vertices give 30 by 20 cells, two triangles of three indices each: 3600
        // indices.
        effect.m_meshVertexPerWidth = 31;
        effect.m_meshVertexPerHeight = 21;
        effect.m_useAspectRatioCorrect = true;
        effect.Initialize();
        return effect;
    }

    static PlayHeatDistortionCheap Ripple(Vector3 at, float life, float amplitude = 0.2f)
    {
        GameObject go = new GameObject("Blast");
        // Inactive while the life and amplitude are set, so the ripple starts with them when
        // activated.
        go.SetActive(false);
        go.transform.position = at;
        PlayHeatDistortionCheap play = go.AddComponent<PlayHeatDistortionCheap>();
        play.m_lifeTime = life;
        play.m_amplitude = amplitude;
        go.SetActive(true);
        return play;
    }

    [Fact]
    public void DistortionSetsUpAndRipplesRunTheirCourse()
    {
        Camera main;
        YwHeatDistortionCheap effect = Setup(out main);
        Camera local = effect.GetComponent<Camera>();
        Mesh mesh = effect.GetComponent<MeshFilter>().mesh;
        Material material = effect.GetComponent<MeshRenderer>().material;
        Assert.True(local.orthographic && !local.enabled);
        Assert.Equal(3f, local.depth);
        // Half the screen height as orthographic size maps one world unit to one pixel.
        Assert.Equal(Screen.height / 2f, local.orthographicSize);
        Assert.Equal(31 * 21, mesh.vertices.Length);
        Assert.Equal(30 * 20 * 6, mesh.triangles.Length);
        Assert.Equal(new Vector2(1, 1), mesh.uv[31 * 21 - 1]);
        Assert.Equal(YwHeatDistortionCheap.USED_NAME, material.name);
        Assert.True(material.IsKeywordEnabled(S.GetText147()));

        // A ripple captures the screen into a texture that the local camera draws warped.
        Vector3 at = new Vector3(3, 0, 10);
        Ripple(at, 1f);
        RenderTexture capture = main.targetTexture;
        Assert.True(capture.IsCreated());
        Assert.Same(capture, material.GetTexture(S.GetText133()));
        Assert.True(local.enabled);
        // The slot holds the blast's screen position with 1 in w.
        Assert.Equal((Vector4)main.WorldToScreenPoint(at) + new Vector4(0, 0, 0, 1), material.GetVector("Position0"));
        Assert.Equal(0.2f, material.GetFloat("Amplitude0"));

        // A second ripple takes the next free slot; each slot ends on its own, the effect with
        // the longest.
        PlayerLoop.Run(6);
        Ripple(at, 0.5f);
        // Slot 0 is still busy, so the second ripple takes slot 1 and stamps it with its start
        // time.
        Assert.Equal(Time.timeSinceLevelLoad, material.GetFloat("Time1"));
        PlayerLoop.Run(33);
        // 33 frames (0.55 s) end the 0.5 s ripple and clear Time1, while the 1 s ripple, 39 frames
        // old, keeps the camera on.
        Assert.Equal(0f, material.GetFloat("Time1"));
        Assert.True(local.enabled);
        PlayerLoop.Run(25);
        // 64 frames in, past 1 s, the last ripple ends: camera off, capture let go, time cleared.
        Assert.False(local.enabled);
        Assert.Null(main.targetTexture);
        Assert.Null(material.GetTexture(S.GetText133()));
        Assert.Equal(0f, material.GetFloat("Time0"));
    }

    [Fact]
    public void SixthRippleTakesTheSlotEndingSoonestAndNoCameraMeansNoEffect()
    {
        Camera main;
        YwHeatDistortionCheap effect = Setup(out main);
        Material material = effect.GetComponent<MeshRenderer>().material;
        float[] lives = { 2f, 3f, 1f, 4f, 5f };
        for (int i = 0; i < lives.Length; i++)
        {
            Ripple(Vector3.zero, lives[i], i);
        }
        // Lives 2, 3, 1, 4 and 5 fill slots 0 to 4 with amplitudes 0 to 4; the sixth takes slot 2,
        // whose 1 s life ends soonest, and the rest keep theirs.
        Ripple(Vector3.zero, 6f, 9f);
        Assert.Equal(9f, material.GetFloat("Amplitude2"));
        Assert.Equal(new[] { 0f, 1f, 3f, 4f }, new[] { material.GetFloat("Amplitude0"), material.GetFloat("Amplitude1"), material.GetFloat("Amplitude3"), material.GetFloat("Amplitude4") });

        // Without a main camera the effect never sets up, and a ripple changes nothing.
        World.Fresh();
        YwHeatDistortionCheap lone = new GameObject("Heat").AddComponent<YwHeatDistortionCheap>();
        lone.tag = GameTags.TagName15;
        lone.Initialize();
        // With no camera tagged as main, Initialize leaves the effect unset, so
        // StartHeatDistortion refuses and no camera is added.
        Assert.False(lone.IsInitialized());
        Assert.False(lone.StartHeatDistortion(Vector3.zero, 1, 1, 1, 1, 1, Color.red, 1, 1));
        Assert.Null(lone.GetComponent<Camera>());
    }
}
