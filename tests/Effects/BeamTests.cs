/*
 * Drives beam components frame by frame to check texture frame animation, UV scrolling,
 * oscillation without a hit, the reset a list gives when it turns a beam back on, and how a
 * non-looping beam ends. The Beam helper builds its beam on an inactive object so every field is
 * set before the component first runs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class BeamTests
{
    internal static F3DBeamEx Beam(Texture[] frames, bool loop)
    {
        GameObject go = new GameObject("Beam");
        go.SetActive(false);
        F3DBeamEx beam = go.AddComponent<F3DBeamEx>();
        beam.BeamFrames = frames;
        beam.FrameStep = 0.1f;
        beam.FrameLoop = loop;
        beam.Oscillate = true;
        beam.OscillatePoints = 4;
        // The frames and UV offset are read back from this material; no shader is needed for that.
        go.GetComponent<LineRenderer>().material = new Material((Shader)null);
        return beam;
    }

    [Fact]
    public void BeamAnimatesItsLineAndTheListSwitchesBeams()
    {
        World.Fresh();
        Texture[] frames = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        F3DBeamEx beam = Beam(frames, true);
        LineRenderer line = beam.GetComponent<LineRenderer>();
        line.SetPosition(1, new Vector3(0, 0, 9));
        beam.gameObject.SetActive(true);
        PlayerLoop.RunFrame();

        // The first frame shows at once, then one frame per FrameStep, wrapping round.
        Assert.Same(frames[0], line.material.mainTexture);
        // Six frames make 0.1 s, as the UV check below relies on, so seven frames pass one
        // FrameStep and show the second texture; 21 frames in all (0.35 s) reach index 3, which
        // wraps to 0.
        PlayerLoop.Run(7);
        Assert.Same(frames[1], line.material.mainTexture);
        PlayerLoop.Run(14);
        Assert.Same(frames[0], line.material.mainTexture);

        // The texture scrolls by UVTime per second.
        float before = line.material.GetTextureOffset(S.GetText133()).x;
        PlayerLoop.Run(6);
        Assert.Equal(beam.UVTime * 0.1f, line.material.GetTextureOffset(S.GetText133()).x - before, 3);

        // Oscillation redraws the line at the beam's length: no hit was ever cast, so two points
        // at the source.
        Assert.Equal(2, line.positionCount);
        Assert.Equal(Vector3.zero, line.GetPosition(1));

        // The list turns its beams off and on; a beam turned on starts from its first frame.
        F3DBeamExList list = new GameObject("Beams").AddComponent<F3DBeamExList>();
        typeof(F3DBeamExList).GetField("m_beamList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(list, new[] { beam });
        // After 27 frames (0.45 s) the beam shows frames[1], so the reset to the first frame on
        // enabling can be seen.
        Assert.NotSame(frames[0], line.material.mainTexture);
        list.Enable(false);
        Assert.False(beam.gameObject.activeSelf);
        list.Enable(true);
        Assert.True(beam.gameObject.activeSelf);
        Assert.Same(frames[0], line.material.mainTexture);
    }

    [Fact]
    public void NonLoopingFramesEndOnTheDefaultTextureOrKeepTheLast()
    {
        World.Fresh();
        Texture[] frames = { new Texture2D(1, 1), new Texture2D(1, 1) };
        Texture plain = new Texture2D(1, 1);
        F3DBeamEx restoring = Beam(frames, false), keeping = Beam(frames, false);
        keeping.KeepLastFrameIfNotLoop = true;
        foreach (F3DBeamEx beam in new[] { restoring, keeping })
        {
            // Set before the beams start, as the texture a non-looping beam can fall back to.
            beam.GetComponent<LineRenderer>().material.mainTexture = plain;
            beam.gameObject.SetActive(true);
        }
        PlayerLoop.Run(7);
        Assert.Same(frames[1], restoring.GetComponent<LineRenderer>().material.mainTexture);
        PlayerLoop.Run(30);
        // 37 frames (about 0.62 s) run past both 0.1 s frames: one beam goes back to the plain
        // texture, the one with KeepLastFrameIfNotLoop stays on the last.
        Assert.Same(plain, restoring.GetComponent<LineRenderer>().material.mainTexture);
        Assert.Same(frames[1], keeping.GetComponent<LineRenderer>().material.mainTexture);
    }
}
