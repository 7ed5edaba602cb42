/*
 * Steps a crowd simulation of agents, wall segments and polygon outlines through the game's own
 * frame loop and checks what the agents do. Each test starts from a fresh world and a reset game
 * clock. It adds agents and obstacles, then drives frames: every frame each agent is given a
 * preferred velocity toward its goal before the system steps. A per-frame callback tracks closest
 * approaches, peak speed or wall crossings, and asserts run once the loop ends. The file also
 * checks the neighbour lists against a brute-force search and checks that an agent can belong to
 * only one system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crowd.Steering;
using Game.Core;
using Game.Util;
using UnityEngine;
using Xunit;

public class CrowdTests
{
    // Frames as the game runs them (engine frame, game clock, simulation step), each agent asking
    // for its goal at its max speed; onFrame sees every frame after the step.
    static void Drive(RopeSystem sim, CrowdAgent[] agents, Vector3[] goals, int frames, Action onFrame)
    {
        for (int f = 0; f < frames; f++)
        {
            PlayerLoop.RunFrame();
            GameTimer.Tick();
            for (int i = 0; i < agents.Length; i++)
            {
                // The goal offset is flattened to the ground plane, so a goal above or below an
                // agent never adds vertical speed.
                Vector3 d = goals[i] - agents[i].DisplayPosition;
                d.y = 0;
                // A goal 5 m away gives the normalized direction times 2, which is the max speed.
                // A goal 1.5 m away gives the raw offset, length 1.5, so the agent slows as it
                // nears the goal instead of overshooting.
                agents[i].PreferredVelocity = d.magnitude > agents[i].MaxSpeed ? d.normalized * agents[i].MaxSpeed : d;
            }
            // The preferred velocities must be set before this step, or the step would use the
            // previous frame's values.
            sim.Step();
            onFrame();
        }
    }

    static RopeSystem NewSystem(int workers, bool doubleBuffering)
    {
        // Resetting the game clock as well as the world keeps step timing the same in every test,
        // because steps depend on elapsed game time.
        World.Fresh();
        GameTimer.Reset();
        return new RopeSystem(workers, doubleBuffering);
    }

    static CrowdAgent Add(RopeSystem sim, float x, float z)
    {
        var a = (CrowdAgent)sim.AddParticleAt(new Vector3(x, 0, z));
        // With radius 1, two agents that just touch have centres 2 apart. The 1.9 thresholds in
        // the asserts allow 0.1 of overlap.
        a.Radius = 1; a.Height = 2; a.MaxSpeed = 2; a.NeighborRange = 10;
        return a;
    }

    static float Gap(CrowdAgent a, CrowdAgent b)
    {
        // This is a full 3D distance, but every agent stays at y 0, so it equals the ground
        // distance.
        return Vector3.Distance(a.DisplayPosition, b.DisplayPosition);
    }

    [Theory]
    [InlineData(0, false, RopeSystem.ExecutionMode.Serial, false)]
    [InlineData(2, false, RopeSystem.ExecutionMode.Serial, false)]
    [InlineData(2, true, RopeSystem.ExecutionMode.Serial, false)]
    [InlineData(0, false, RopeSystem.ExecutionMode.GradientDescent, false)]
    [InlineData(0, false, RopeSystem.ExecutionMode.Serial, true)]
    public void AgentsPassEachOtherAndWalls(int workers, bool doubleBuffering, RopeSystem.ExecutionMode mode, bool secondPass)
    {
        var sim = NewSystem(workers, doubleBuffering);
        sim.Mode = mode;
        sim.UseSecondPass = secondPass;
        try
        {
            // Two agents head-on, and a third whose straight way north-east crosses a wall.
            var a = Add(sim, -12, 0);
            // B starts 0.1 off the line that A walks along.
            var b = Add(sim, 12, 0.1f);
            var c = Add(sim, 24, -4);
            // C's straight path from (24,-4) to (38,4) reaches z 0 halfway, at x 31. That point is
            // inside the wall's 27 to 33 span, so C must steer around the wall.
            sim.AddSegment(new Vector3(27, 0, 0), new Vector3(33, 0, 0), 3);
            var agents = new[] { a, b, c };
            var goals = new[] { new Vector3(12, 0, 0), new Vector3(-12, 0, 0), new Vector3(38, 0, 4) };
            float gap = float.MaxValue, speed = 0;
            bool crossedWall = false;
            Vector3 lastC = c.DisplayPosition;
            Drive(sim, agents, goals, 60 * 15, () =>
            {
                gap = Math.Min(gap, Gap(a, b));
                // Speed is taken from the horizontal part of NewVelocity, so it is checked against
                // the 2 m/s max before any display smoothing.
                speed = Math.Max(speed, agents.Max(ag => new Vector2(ag.NewVelocity.x, ag.NewVelocity.z).magnitude));
                Vector3 p = c.DisplayPosition;
                // A crossing counts only when z goes from negative to zero or more between two
                // frames and the new x is strictly inside the wall's span.
                crossedWall |= lastC.z < 0 && p.z >= 0 && p.x > 27 && p.x < 33;
                lastC = p;
            });
            Assert.True(gap >= 1.9f, "closest approach " + gap);
            // The small margin above MaxSpeed 2 absorbs float rounding.
            Assert.True(speed <= 2.0001f, "speed " + speed);
            Assert.False(crossedWall);
            for (int i = 0; i < agents.Length; i++)
                Assert.True(Vector3.Distance(agents[i].DisplayPosition, goals[i]) < 0.5f, i + " at " + agents[i].DisplayPosition);
        }
        finally
        {
            // Workers are stopped even when an assert fails, so their threads do not outlive the
            // test.
            sim.StopWorkers();
        }
    }

    [Fact]
    public void QuadTreeGivesTheNearestNeighboursInRange()
    {
        var sim = NewSystem(0, false);
        // The fixed seed makes the 200 positions the same on every run.
        var rnd = new System.Random(7);
        var agents = new List<CrowdAgent>();
        for (int i = 0; i < 200; i++)
        {
            var a = (CrowdAgent)sim.AddParticleAt(new Vector3((float)rnd.NextDouble() * 40, 0, (float)rnd.NextDouble() * 40));
            a.NeighborRange = 5;
            agents.Add(a);
        }
        // A step runs once 0.05 s of game time has passed since the first call.
        Drive(sim, new CrowdAgent[0], new Vector3[0], 10, () => { });
        foreach (var a in agents)
        {
            // The squared distance is compared with 25, which is the range 5 squared. Neighbours
            // are sorted nearest first and capped at MaxNeighbors. Assert.Equal compares in order,
            // so Neighbors must be in the same order.
            var expected = agents.Where(o => o != a)
                .Select(o => new { o, d = Sqr(o.Position.x - a.Position.x) + Sqr(o.Position.z - a.Position.z) })
                .Where(e => e.d < 25).OrderBy(e => e.d).Take(a.MaxNeighbors).Select(e => e.o).ToList();
            Assert.Equal(expected, a.Neighbors);
        }
    }

    static float Sqr(float v) { return v * v; }

    [Fact]
    public void FrozenAgentsAreAvoidedAndMaskedOnesIgnored()
    {
        var sim = NewSystem(0, false);
        var post = Add(sim, 0, 0);
        post.IsFrozen = true;
        var walker = Add(sim, -8, 0.1f);
        // This one collides only with layer Bit3: it walks through a frozen agent and a wall.
        var post2 = Add(sim, 0, 6);
        post2.IsFrozen = true;
        var ghost = Add(sim, -8, 6);
        ghost.CollisionMask = FlagSet.Bit3;
        // This wall lies along x 4 from z 4 to 8. It crosses the ghost's path at z 6 and stays
        // clear of the walker's path at z 0.
        sim.AddSegment(new Vector3(4, 0, 8), new Vector3(4, 0, 4), 3);
        // A wall whose top (y -5 + 3) is below the walker's feet does not stop it.
        sim.AddSegment(new Vector3(-4, -5, 2), new Vector3(-4, -5, -2), 3);
        float walkerGap = float.MaxValue, ghostGap = float.MaxValue;
        // The frozen posts are given their own positions as goals.
        Drive(sim, new[] { post, walker, post2, ghost },
            new[] { Vector3.zero, new Vector3(8, 0, 0), new Vector3(0, 0, 6), new Vector3(8, 0, 6) }, 60 * 12, () =>
            {
                walkerGap = Math.Min(walkerGap, Gap(post, walker));
                ghostGap = Math.Min(ghostGap, Gap(post2, ghost));
            });
        // The frozen post must not be moved at all, not even nudged by the walker passing it.
        Assert.Equal(Vector3.zero, post.DisplayPosition);
        Assert.True(walkerGap >= 1.9f, "walker came " + walkerGap + " near");
        Assert.True(ghostGap < 0.5f, "ghost kept " + ghostGap + " away");
        Assert.True(Vector3.Distance(walker.DisplayPosition, new Vector3(8, 0, 0)) < 0.5f, "walker at " + walker.DisplayPosition);
        Assert.True(Vector3.Distance(ghost.DisplayPosition, new Vector3(8, 0, 6)) < 0.5f, "ghost at " + ghost.DisplayPosition);
    }

    [Fact]
    public void PolygonObstaclesBlockUntilRemoved()
    {
        var sim = NewSystem(0, false);
        var a = Add(sim, -6, -5);
        a.Radius = 0.5f;
        // A unit square scaled to 4 x 4 at the origin; an outline blocks from the right of each
        // edge, so it is wound counter-clockwise seen from above.
        var square = sim.AddRopeTransformed(new[] { new Vector3(1, 0, -1), new Vector3(1, 0, 1), new Vector3(-1, 0, 1), new Vector3(-1, 0, -1) },
            3, Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(2, 1, 2)));
        Assert.Equal(4, sim.TotalWeightValue);
        var goal = new[] { new Vector3(6, 0, 5) };
        bool entered = false;
        Action watch = () => entered |= Mathf.Abs(a.DisplayPosition.x) < 2 && Mathf.Abs(a.DisplayPosition.z) < 2;
        // The straight line from (-6,-5) to (6,5) passes through the origin, so the agent can only
        // reach its goal by going around the square.
        Drive(sim, new[] { a }, goal, 60 * 12, watch);
        Assert.False(entered);
        Assert.True(Vector3.Distance(a.DisplayPosition, goal[0]) < 0.5f, "at " + a.DisplayPosition);

        sim.RemoveNode(square);
        Assert.Equal(0, sim.TotalWeightValue);
        // The entered flag is not reset; it is still false after the first drive.
        a.Teleport(new Vector3(-6, 0, -5));
        Drive(sim, new[] { a }, goal, 60 * 8, watch);
        Assert.True(entered);
    }

    [Fact]
    public void AgentsBelongToOneSystemAtATime()
    {
        var sim = NewSystem(0, false);
        var other = new RopeSystem(0, false);
        var a = new CrowdAgent(Vector3.zero);
        Assert.Throws<ArgumentNullException>(() => sim.AddParticle(null));
        sim.AddParticle(a);
        // Adding the same agent again, or adding it to a second system, throws while the agent is
        // still owned.
        Assert.Throws<ArgumentException>(() => sim.AddParticle(a));
        Assert.Throws<ArgumentException>(() => other.AddParticle(a));
        Assert.Throws<ArgumentException>(() => other.RemoveParticle(a));
        // Clear releases the agent, so the other system can then add and remove it.
        sim.Clear();
        Assert.Empty(sim.GetParticles());
        other.AddParticle(a);
        other.RemoveParticle(a);
        Assert.Same(a, sim.AddParticle(a));
        // A rope of a single point is rejected.
        Assert.Throws<ArgumentException>(() => sim.AddRope(new[] { Vector3.zero }, 1));
    }
}
