using System.Collections.Generic;
using Exploder.Demo;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class SceneBehaviourTests
{
    class Lever : UseObject
    {
    }

    [Fact]
    public void DemoObjectsAndBoxOverlapRunOnFrames()
    {
        World.Fresh();
        var logs = new List<string>();
        Application.LogCallback onLog = (text, trace, type) => logs.Add(text);
        Application.logMessageReceived += onLog;
        try
        {
            // A robot walking a 4 m circle at 1 rad/s around where it starts.
            var robot = new GameObject("Robot");
            robot.transform.position = new Vector3(10, 1, 10);
            robot.AddComponent<Animation>().clip = new AnimationClip();
            robot.AddComponent<RobotScript>();
            var thrown = new GameObject("Rock").AddComponent<ThrowObject>().gameObject;
            var lever = new GameObject("Lever");
            var source = lever.AddComponent<AudioSource>();
            var use = lever.AddComponent<Lever>();
            use.UseClip = AudioClip.Create("click", 44100, 1, 44100, false);

            // A 1 x 4 box (long along z) at the origin and a unit box 1.5 m along x: apart.
            var a = new GameObject("A").transform;
            a.localScale = new Vector3(1, 1, 4);
            var b = new GameObject("B").transform;
            b.position = new Vector3(1.5f, 0, 0);
            var calc = new GameObject("Calc").AddComponent<CalculateController>();
            calc.objATr = a;
            calc.objBTr = b;

            PlayerLoop.RunFrame();
            Assert.Equal(new[] { S.ibe() + S.ibd() }, logs);
            // Turned a quarter about y, A reaches along x into B; seen at the next check, 2 s on.
            a.rotation = Quaternion.Euler(0, 90, 0);
            PlayerLoop.Run(60);
            Assert.Single(logs);
            PlayerLoop.Run(61);
            Assert.Equal(new[] { S.ibe() + S.ibd(), S.ibe() + S.ibc() }, logs);

            PlayerLoop.Run(60 * 9 - 122);
            Assert.True(thrown != null);
            Vector3 p = robot.transform.position;
            Assert.Equal(4f, new Vector2(p.x - 10, p.z - 10).magnitude, 3);
            Assert.Equal(1f, p.y);
            // 9 s at 1 rad/s, less the one fixed step not yet added when the position was set.
            float angle = Mathf.Atan2(p.x - 10, p.z - 10);
            Assert.Equal(Mathf.Repeat(9f - Time.fixedDeltaTime, 2 * Mathf.PI), Mathf.Repeat(angle, 2 * Mathf.PI), 2);
            // It faces along the circle, the way it is going.
            Assert.True(Vector3.Dot(robot.transform.forward, new Vector3(Mathf.Cos(angle), 0, -Mathf.Sin(angle))) > 0.99f);
            Assert.True(robot.GetComponent<Animation>().isPlaying);

            PlayerLoop.Run(60 * 2);
            Assert.True(thrown == null);

            Assert.False(source.isPlaying);
            use.Use();
            Assert.True(source.isPlaying);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
    }

    [Fact]
    public void TouchingBoxesAreApartAndMissingBoxesFail()
    {
        World.Fresh();
        var logs = new List<string>();
        Application.LogCallback onLog = (text, trace, type) => logs.Add(type == LogType.Exception ? type.ToString() : text);
        Application.logMessageReceived += onLog;
        try
        {
            // Two unit boxes 1 m apart touch, which does not count; 0.99 m apart they overlap.
            var a = new GameObject("A").transform;
            var b = new GameObject("B").transform;
            b.position = new Vector3(1, 0, 0);
            var calc = new GameObject("Calc").AddComponent<CalculateController>();
            calc.objATr = a;
            calc.objBTr = b;
            PlayerLoop.RunFrame();
            b.position = new Vector3(0.99f, 0, 0);
            PlayerLoop.Run(122);
            Assert.Equal(new[] { S.ibe() + S.ibd(), S.ibe() + S.ibc() }, logs);

            // Without its boxes it reports the missing transform, then its check fails.
            logs.Clear();
            new GameObject("Lonely").AddComponent<CalculateController>();
            calc.enabled = false;
            PlayerLoop.RunFrame();
            Assert.Equal(new[] { S.ibb(), S.ibb(), "Exception" }, logs);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
    }
}
