/*
 * Steers one agent of a crowd by choosing a new planar velocity each step. CommitState copies the
 * public settings into cached fields. FindNeighbors refills the nearest-first Neighbors list
 * through InsertNeighbor. ComputeVelocity turns nearby wall segments from Simulation.NodeList and
 * each neighbor into VelocityObstacle penalty regions in velocity space. It then picks a velocity
 * near DesiredVelocity, either by gradient-style tracing (Trace) or by iterative sampling, and
 * clamps it to CachedMaxSpeed. Advance reads NewVelocity and moves from the displayed position by
 * Simulation.Elapsed, and Interpolate blends between PreviousPosition and SnapshotPosition, so
 * ComputeVelocity must run before Advance.
 */
using Game.Util;
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Crowd.Steering
{
  public class CrowdAgent : IMotionSource
  {
    /// <summary>
    /// A penalty region in 2D velocity space, built for a wall segment or another agent.
    /// GetPushVector and GetPenalty measure how deep a candidate velocity lies inside it, using the
    /// signed distances from Cross against its stored lines.
    /// </summary>
    public struct VelocityObstacle
    {
      /// <summary>
      /// Half-plane form, used for a wall the agent is already behind. Only line1 and the reversed
      /// direction are kept, origin is not read, and colliding makes the queries test just this one
      /// line.
      /// </summary>
      public VelocityObstacle(Vector2 origin, Vector2 point, Vector2 direction, float weight)
      {
        colliding = true;
        line1 = point;
        dir1 = -direction;
        Center = Vector2.zero;
        Apex = Vector2.zero;
        line2 = Vector2.zero;
        dir2 = Vector2.zero;
        cutoffLine = Vector2.zero;
        cutoffDir = Vector2.zero;
        sqrCutoffDistance = 0f;
        leftSide = false;
        radius = 0f;
        weightFactor = weight * 0.5f;
      }

      /// <summary>
      /// Segment form: the cutoff runs along start to end, and one side ray leaves each endpoint.
      /// Both cutoffDir and dir2 are negated after assignment, so the penalized side of each line
      /// matches the sign test in GetPenalty.
      /// </summary>
      public VelocityObstacle(Vector2 origin, Vector2 start, Vector2 end, Vector2 startDir, Vector2 endDir, float weight)
      {
        weightFactor = weight * 0.5f;
        colliding = false;
        cutoffLine = start;
        cutoffDir = (end - start).normalized;
        line1 = start;
        dir1 = startDir;
        line2 = end;
        dir2 = endDir;
        dir2 = -dir2;
        cutoffDir = -cutoffDir;
        Center = Vector2.zero;
        Apex = Vector2.zero;
        sqrCutoffDistance = 0f;
        leftSide = false;
        radius = 0f;
      }

      /// <summary>
      /// Agent form, with offset taken from this agent to the other. When they already overlap, it
      /// becomes a half-plane through the point offset.normalized*(|offset|-r). For example, offset
      /// (3,0) and r 5 give line1 (-2,0) and dir1 (0,1) before center is added. Otherwise offset
      /// and radius are divided by the time horizon, and line1 and line2 become the tangent points
      /// of that scaled circle seen from the origin.
      /// </summary>
      public VelocityObstacle(Vector2 offset, Vector2 center, float combinedRadius, Vector2 relativeVelocity, float inverseTimeHorizon, float weight)
      {
        weightFactor = weight * 0.5f;
        Center = center;
        if (offset.magnitude < combinedRadius)
        {
          colliding = true;
          leftSide = false;
          line1 = offset.normalized * (offset.magnitude - combinedRadius);
          dir1 = new Vector2(line1.y, 0f - line1.x).normalized;
          line1 += center;
          cutoffDir = Vector2.zero;
          cutoffLine = Vector2.zero;
          sqrCutoffDistance = 0f;
          dir2 = Vector2.zero;
          line2 = Vector2.zero;
          Apex = Vector2.zero;
          radius = 0f;
          return;
        }
        colliding = false;
        offset *= inverseTimeHorizon;
        combinedRadius *= inverseTimeHorizon;
        Vector2 cutoffCenter = offset + center;
        // Worked case: offset (10,0), r 5 and inverseTimeHorizon 0.5 give offset (5,0) and r 2.5.
        // The near-edge distance is 2.5, so cutoffLine is (2.5,0). The angle is pi and delta is
        // acos(0.5)=pi/3, which places the tangent points at pi±pi/3 around (5,0).
        sqrCutoffDistance = offset.magnitude - combinedRadius;
        Apex = offset;
        cutoffLine = offset.normalized * sqrCutoffDistance;
        cutoffDir = new Vector2(0f - cutoffLine.y, cutoffLine.x).normalized;
        cutoffLine += center;
        sqrCutoffDistance *= sqrCutoffDistance;
        float angle = Mathf.Atan2(0f - offset.y, 0f - offset.x);
        float delta = Mathf.Abs(Mathf.Acos(combinedRadius / offset.magnitude));
        radius = combinedRadius;
        // Records which side of the offset the relative velocity lies on. GetPushVector and
        // GetPenalty use it to choose which leg's distance to apply.
        leftSide = VectorMath.RightOrColinear(Vector2.zero, offset, relativeVelocity);
        line1 = new Vector2(Mathf.Cos(angle + delta), Mathf.Sin(angle + delta)) * combinedRadius;
        dir1 = new Vector2(line1.y, 0f - line1.x).normalized;
        line2 = new Vector2(Mathf.Cos(angle - delta), Mathf.Sin(angle - delta)) * combinedRadius;
        dir2 = new Vector2(line2.y, 0f - line2.x).normalized;
        line1 += cutoffCenter;
        line2 += cutoffCenter;
      }

      /// <summary>
      /// True when the 2D cross product of direction with (p - point) is zero or negative, so
      /// points exactly on the line count as left.
      /// </summary>
      public static bool IsLeft(Vector2 point, Vector2 direction, Vector2 p)
      {
        return direction.x * (p.y - point.y) - (p.x - point.x) * direction.y <= 0f;
      }

      /// <summary>
      /// The negation of IsLeft's expression: positive on the side IsLeft rejects, and scaled by
      /// |direction|. For example, point (0,0), direction (1,0) and p (0,-2) give 2.
      /// </summary>
      public static float Cross(Vector2 point, Vector2 direction, Vector2 p)
      {
        return (p.x - point.x) * direction.y - direction.x * (p.y - point.y);
      }

      /// <summary>
      /// Returns a vector pointing out of the penalized side, with the penalty through the out
      /// parameter. For a line with dir1 (1,0), a velocity at Cross 2 is pushed along (0,1) by
      /// 2*weightFactor*PenaltyWeight. The non-colliding form penalizes only velocities past the
      /// cutoff and on the positive side of both legs. It then uses the cutoff distance when that
      /// is below radius, otherwise the leg chosen by leftSide. Only the colliding branch
      /// multiplies the vector by PenaltyWeight.
      /// </summary>
      public Vector2 GetPushVector(Vector2 velocity, out float penalty)
      {
        if (colliding)
        {
          float distance = Cross(line1, dir1, velocity);
          if (distance >= 0f)
          {
            penalty = distance * weightFactor;
            return new Vector2(0f - dir1.y, dir1.x) * penalty * CrowdAgent.PenaltyWeight;
          }
          penalty = 0f;
          return new Vector2(0f, 0f);
        }
        float cutoffDistance = Cross(cutoffLine, cutoffDir, velocity);
        if (cutoffDistance <= 0f)
        {
          penalty = 0f;
          return Vector2.zero;
        }
        float distance1 = Cross(line1, dir1, velocity);
        float distance2 = Cross(line2, dir2, velocity);
        if (distance1 >= 0f && distance2 >= 0f)
        {
          if (leftSide)
          {
            if (cutoffDistance < radius)
            {
              penalty = cutoffDistance * weightFactor;
              return new Vector2(0f - cutoffDir.y, cutoffDir.x) * penalty;
            }
            penalty = distance1 * weightFactor;
            return new Vector2(0f - dir1.y, dir1.x) * penalty;
          }
          if (cutoffDistance < radius)
          {
            penalty = cutoffDistance * weightFactor;
            return new Vector2(0f - cutoffDir.y, cutoffDir.x) * penalty;
          }
          penalty = distance2 * weightFactor;
          return new Vector2(0f - dir2.y, dir2.x) * penalty;
        }
        penalty = 0f;
        return new Vector2(0f, 0f);
      }

      /// <summary>
      /// Same case selection as GetPushVector, without the vector. In the colliding case the
      /// returned value includes PenaltyWeight, whereas GetPushVector's out penalty does not.
      /// </summary>
      public float GetPenalty(Vector2 velocity)
      {
        if (colliding)
        {
          float distance = Cross(line1, dir1, velocity);
          if (distance >= 0f)
          {
            return distance * CrowdAgent.PenaltyWeight * weightFactor;
          }
          return 0f;
        }
        float cutoffDistance = Cross(cutoffLine, cutoffDir, velocity);
        if (cutoffDistance <= 0f)
        {
          return 0f;
        }
        float distance1 = Cross(line1, dir1, velocity);
        float distance2 = Cross(line2, dir2, velocity);
        if (distance1 >= 0f && distance2 >= 0f)
        {
          if (leftSide)
          {
            if (cutoffDistance < radius)
            {
              return cutoffDistance * weightFactor;
            }
            return distance1 * weightFactor;
          }
          if (cutoffDistance < radius)
          {
            return cutoffDistance * weightFactor;
          }
          return distance2 * weightFactor;
        }
        return 0f;
      }

      /// <summary>
      /// Velocity-space shift added to every line of the agent form.
      /// </summary>
      public Vector2 Center;

      /// <summary>
      /// Holds the horizon-scaled offset to the other agent's center.
      /// </summary>
      public Vector2 Apex;

      private Vector2 line1;

      private Vector2 line2;

      private Vector2 dir1;

      private Vector2 dir2;

      private Vector2 cutoffLine;

      private Vector2 cutoffDir;

      private float sqrCutoffDistance;

      /// <summary>
      /// Chooses line1 (true) or line2 (false) as the leg whose distance gives the penalty.
      /// </summary>
      private bool leftSide;

      private bool colliding;

      /// <summary>
      /// Horizon-scaled combined radius. Cutoff distances below it make the cutoff line, not a leg,
      /// set the penalty.
      /// </summary>
      private float radius;

      /// <summary>
      /// Half of the weight passed to any constructor.
      /// </summary>
      private float weightFactor;
    }

    /// <summary>
    /// Position reached by the last Advance, and the target of Interpolate.
    /// </summary>
    public Vector3 SnapshotPosition { get; private set; }

    public Vector3 DisplayPosition
    {
      get { return interpolatedPosition; }
    }

    public Vector3 PreferredVelocity { get; set; }

    /// <summary>
    /// Sets all three positions together so the next Interpolate does not blend across the jump.
    /// </summary>
    public void Teleport(Vector3 position)
    {
      SnapshotPosition = position;
      interpolatedPosition = position;
      PreviousPosition = position;
    }

    /// <summary>
    /// Changes only the height, leaving the horizontal interpolation between PreviousPosition and
    /// SnapshotPosition intact.
    /// </summary>
    public void SetElevation(float elevation)
    {
      SnapshotPosition = new Vector3(SnapshotPosition.x, elevation, SnapshotPosition.z);
      interpolatedPosition.y = elevation;
      PreviousPosition.y = elevation;
    }

    public FlagSet Layer { get; set; }

    public FlagSet CollisionMask { get; set; }

    public bool IsFrozen { get; set; }

    public float Radius { get; set; }

    public float Height { get; set; }

    public float MaxSpeed { get; set; }

    public float NeighborRange { get; set; }

    public float TimeHorizon { get; set; }

    public float ReactionTime { get; set; }

    public Vector3 Destination { get; set; }

    public bool DrawDebug { get; set; }

    public int MaxNeighbors { get; set; }

    public List<RopeNode> EdgeList
    {
      get { return null; }
    }

    /// <summary>
    /// Starts with radius and height 5, speed 2 and up to 10 neighbors. A collision mask of -1 sets
    /// every bit, so each layer counts.
    /// </summary>
    public CrowdAgent(Vector3 position)
      : base()
    {
      NeighborDistances = new List<float>();
      obstacleBuffer = new List<RopeNode>();
      obstacles = new List<RopeNode>();
      obstacleDistances = new List<float>();
      MaxSpeed = 2f;
      NeighborRange = 15f;
      TimeHorizon = 2f;
      ReactionTime = 2f;
      Height = 5f;
      Radius = 5f;
      MaxNeighbors = 10;
      IsFrozen = false;
      Position = position;
      SnapshotPosition = Position;
      PreviousPosition = Position;
      interpolatedPosition = Position;
      Layer = FlagSet.DefaultAgent;
      CollisionMask = (FlagSet)(-1);
    }

    /// <summary>
    /// Snapshots the public properties into the cached fields that InsertNeighbor and
    /// ComputeVelocity read. Property changes made after this call only take effect at the next
    /// CommitState. It also swaps the two obstacle lists.
    /// </summary>
    public void CommitState()
    {
      CachedRadius = Radius;
      CachedHeight = Height;
      CachedMaxSpeed = MaxSpeed;
      CachedNeighborRange = NeighborRange;
      CachedTimeHorizon = TimeHorizon;
      CachedReactionTime = ReactionTime;
      NeighborLimit = MaxNeighbors;
      DesiredVelocity = PreferredVelocity;
      Stationary = IsFrozen;
      cachedCollisionMask = CollisionMask;
      cachedLayer = Layer;
      Destination = currentVelocity;
      List<RopeNode> list = obstacleBuffer;
      obstacleBuffer = obstacles;
      obstacles = list;
    }

    /// <summary>
    /// Moves from the interpolated position, not from Position. With velocity (2,0,0) and Elapsed
    /// 0.1, the agent advances 0.2 along x.
    /// </summary>
    public void Advance()
    {
      currentVelocity = NewVelocity;
      PreviousPosition = interpolatedPosition;
      Position = PreviousPosition;
      Position += currentVelocity * Simulation.Elapsed;
      SnapshotPosition = Position;
    }

    /// <summary>
    /// t 0 gives PreviousPosition and t 1 gives SnapshotPosition. t is not clamped, so values
    /// outside 0..1 extrapolate.
    /// </summary>
    public void Interpolate(float t)
    {
      interpolatedPosition = PreviousPosition + (SnapshotPosition - PreviousPosition) * t;
    }

    /// <summary>
    /// Stationary agents return with empty neighbor lists. This check reads Stationary from the
    /// last CommitState, while the neighbor check reads the live MaxNeighbors property.
    /// </summary>
    public void FindNeighbors()
    {
      Neighbors.Clear();
      NeighborDistances.Clear();
      if (Stationary)
      {
        return;
      }
      if (MaxNeighbors > 0)
      {
        Simulation.Tree.Query(new Vector2(Position.x, Position.z), CachedNeighborRange, this);
      }
      obstacles.Clear();
      obstacleDistances.Clear();
    }

    private float Sqr(float value)
    {
      return value * value;
    }

    /// <summary>
    /// Keeps Neighbors sorted by squared XZ distance, nearest first, and never longer than
    /// NeighborLimit. Itself and agents whose cached layer misses this agent's cached mask are
    /// skipped. Once the list is full, the returned range shrinks to the farthest kept distance.
    /// With limit 2, distances [4,9] and a new 6, the result is [4,6] and 6 is returned.
    /// </summary>
    public float InsertNeighbor(CrowdAgent agent, float rangeSqr)
    {
      if (this == agent)
      {
        return rangeSqr;
      }
      if ((agent.cachedLayer & cachedCollisionMask) == 0)
      {
        return rangeSqr;
      }
      float distance = Sqr(agent.Position.x - Position.x) + Sqr(agent.Position.z - Position.z);
      if (distance < rangeSqr)
      {
        if (Neighbors.Count < NeighborLimit)
        {
          Neighbors.Add(agent);
          NeighborDistances.Add(distance);
        }
        // When the list was already full, index points at its farthest entry, which the new agent
        // replaces only if it is no farther.
        int index = Neighbors.Count - 1;
        if (distance <= NeighborDistances[index])
        {
          for (; index != 0 && distance < NeighborDistances[index - 1]; index--)
          {
            Neighbors[index] = Neighbors[index - 1];
            NeighborDistances[index] = NeighborDistances[index - 1];
          }
          Neighbors[index] = agent;
          NeighborDistances[index] = distance;
        }
        if (Neighbors.Count == NeighborLimit)
        {
          rangeSqr = NeighborDistances[NeighborDistances.Count - 1];
        }
      }
      return rangeSqr;
    }

    /// <summary>
    /// Sorted insertion by squared distance from SnapshotPosition to the segment from node to
    /// node.Next, with no limit on count. node.Next must be set.
    /// </summary>
    public void InsertObstacle(RopeNode node, float rangeSqr)
    {
      RopeNode next = node.Next;
      float distance = VectorMath.SqrDistancePointSegment(node.Position, next.Position, SnapshotPosition);
      if (distance < rangeSqr)
      {
        obstacles.Add(node);
        obstacleDistances.Add(distance);
        int index = obstacles.Count - 1;
        for (; index != 0 && distance < obstacleDistances[index - 1]; index--)
        {
          obstacles[index] = obstacles[index - 1];
          obstacleDistances[index] = obstacleDistances[index - 1];
        }
        obstacles[index] = node;
        obstacleDistances[index] = distance;
      }
    }

    /// <summary>
    /// Maps a planar (x,y) to world (x,0,y).
    /// </summary>
    private static Vector3 ToXZ(Vector2 value)
    {
      return new Vector3(value.x, 0f, value.y);
    }

    private static void DrawCircle(Vector2 center, float radius, Color color)
    {
      DrawCircle(center, radius, 0f, (float)Math.PI * 2f, color);
    }

    /// <summary>
    /// First lowers startAngle by whole turns until it is not above endAngle. It then draws 41
    /// segments over 0..40 steps; the first has zero length because previous starts at the first
    /// point.
    /// </summary>
    private static void DrawCircle(Vector2 center, float radius, float startAngle, float endAngle, Color color)
    {
      Vector3 center3D = ToXZ(center);
      for (; startAngle > endAngle; startAngle -= (float)Math.PI * 2f)
      {
      }
      Vector3 previous = new Vector3(Mathf.Cos(startAngle) * radius, 0f, Mathf.Sin(startAngle) * radius);
      for (int i = 0; i <= 40f; i++)
      {
        Vector3 current = new Vector3(Mathf.Cos(Mathf.Lerp(startAngle, endAngle, i / 40f)) * radius, 0f, Mathf.Sin(Mathf.Lerp(startAngle, endAngle, i / 40f)) * radius);
        Debug.DrawLine(center3D + previous, center3D + current, color);
        previous = current;
      }
    }

    /// <summary>
    /// Draws the arc of the circle facing origin and two 100-unit rays from its tangent points.
    /// When origin lies inside the circle, the cosine exceeds 1 and delta falls back to 0.
    /// </summary>
    private static void DrawVelocityObstacle(Vector2 center, float radius, Vector2 origin)
    {
      float angle = Mathf.Atan2((origin - center).y, (origin - center).x);
      float cosine = radius / (origin - center).magnitude;
      float delta = ((!(cosine <= 1f)) ? 0f : Mathf.Abs(Mathf.Acos(cosine)));
      DrawCircle(center, radius, angle - delta, angle + delta, Color.black);
      Vector2 point1 = new Vector2(Mathf.Cos(angle - delta), Mathf.Sin(angle - delta)) * radius;
      Vector2 point2 = new Vector2(Mathf.Cos(angle + delta), Mathf.Sin(angle + delta)) * radius;
      Vector2 direction1 = -new Vector2(0f - point1.y, point1.x);
      Vector2 direction2 = new Vector2(0f - point2.y, point2.x);
      point1 += center;
      point2 += center;
      Debug.DrawRay(ToXZ(point1), ToXZ(direction1).normalized * 100f, Color.black);
      Debug.DrawRay(ToXZ(point2), ToXZ(direction2).normalized * 100f, Color.black);
    }

    private static void DrawCross(Vector2 position, float size = 1f)
    {
      DrawCross(position, Color.white, size);
    }

    private static void DrawCross(Vector2 position, Color color, float size = 1f)
    {
      // Halved so each arm spans size in total.
      size *= 0.5f;
      Debug.DrawLine(new Vector3(position.x, 0f, position.y) - Vector3.right * size, new Vector3(position.x, 0f, position.y) + Vector3.right * size, color);
      Debug.DrawLine(new Vector3(position.x, 0f, position.y) - Vector3.forward * size, new Vector3(position.x, 0f, position.y) + Vector3.forward * size, color);
    }

    /// <summary>
    /// Stationary agents get zero. Otherwise, wall and neighbor obstacles fill scratch.contacts,
    /// count holds how many are valid, and one of two solvers picks the result.
    /// </summary>
    internal void ComputeVelocity(RopeSystem.Scratch scratch)
    {
      if (Stationary)
      {
        NewVelocity = Vector2.zero;
        return;
      }
      // Sized for one entry per neighbor plus Simulation.TotalWeightValue for wall segments. It
      // grows by doubling, so length 8 needing 11 becomes 16.
      if (scratch.contacts.Length < Neighbors.Count + Simulation.TotalWeightValue)
      {
        scratch.contacts = new VelocityObstacle[Mathf.Max(scratch.contacts.Length * 2, Neighbors.Count + Simulation.TotalWeightValue)];
      }
      Vector2 position2D = new Vector2(Position.x, Position.z);
      VelocityObstacle[] velocityObstacles = scratch.contacts;
      int count = 0;
      Vector2 velocity2D = new Vector2(currentVelocity.x, currentVelocity.z);
      float inverseHorizon = 1f / CachedTimeHorizon;
      float scale = Simulation.Scale;
      // Walls weigh 1 under gradient descent and 5 under sampling.
      float wallWeight = ((Simulation.Mode == RopeSystem.ExecutionMode.GradientDescent) ? 1 : 5);
      // Each list entry starts a ring of nodes. The do-while follows Next until it returns to the
      // first node, so each ring must close on itself.
      for (int i = 0; i < Simulation.NodeList.Count; i++)
      {
        RopeNode first = Simulation.NodeList[i];
        RopeNode node = first;
        do
        {
          // Skips endpoints, nodes whose height band (node y to y+Radius) misses the agent's band
          // (y to y+CachedHeight), and nodes whose Kind shares no bit with the cached mask.
          if (node.IsEndpoint || Position.y > node.Position.y + node.Radius || Position.y + CachedHeight < node.Position.y || (node.Kind & cachedCollisionMask) == 0)
          {
            node = node.Next;
            continue;
          }
          float cross = VelocityObstacle.Cross(new Vector2(node.Position.x, node.Position.z), node.Direction, position2D);
          float distance = cross;
          float along = Vector2.Dot(node.Direction, position2D - new Vector2(node.Position.x, node.Position.z));
          // True when the agent's projection lies within 5% of scale of either end. With scale 10
          // and a 20-long segment, that is along ≤0.5 or ≥19.5.
          bool nearEnd = along <= scale * 0.05f || along >= (new Vector2(node.Position.x, node.Position.z) - new Vector2(node.Next.Position.x, node.Next.Position.z)).magnitude - scale * 0.05f;
          if (Mathf.Abs(distance) < CachedNeighborRange)
          {
            // Behind the line, less than one scale deep and away from the ends: the wall becomes a
            // half-plane with double weight.
            if (distance <= 0f && !nearEnd && distance > 0f - scale)
            {
              velocityObstacles[count] = new VelocityObstacle(position2D, new Vector2(node.Position.x, node.Position.z) - position2D, node.Direction, wallWeight * 2);
              count++;
            }
            else if (distance > 0f)
            {
              Vector2 start = new Vector2(node.Position.x, node.Position.z) - position2D;
              Vector2 end = new Vector2(node.Next.Position.x, node.Next.Position.z) - position2D;
              Vector2 startDir = start.normalized;
              Vector2 endDir = end.normalized;
              velocityObstacles[count] = new VelocityObstacle(position2D, start, end, startDir, endDir, wallWeight);
              count++;
            }
          }
          node = node.Next;
        }
        while (node != first);
      }
      for (int j = 0; j < Neighbors.Count; j++)
      {
        CrowdAgent other = Neighbors[j];
        if (other == this)
        {
          continue;
        }
        // Vertical overlap of the two agents' height bands. A gap below zero skips the pair, and
        // touching bands (zero) are kept.
        float top = Math.Min(Position.y + CachedHeight, other.Position.y + other.CachedHeight);
        float bottom = Math.Max(Position.y, other.Position.y);
        if (top - bottom < 0f)
        {
          continue;
        }
        Vector2 otherVelocity = new Vector2(other.Destination.x, other.currentVelocity.z);
        float combinedRadius = CachedRadius + other.CachedRadius;
        Vector2 offset = new Vector2(other.Position.x, other.Position.z) - position2D;
        Vector2 relativeVelocity = velocity2D - otherVelocity;
        Vector2 center;
        // A stationary neighbor keeps its own velocity as the shift. Otherwise the shift is the
        // average of both velocities, so each moving agent is responsible for half of the
        // avoidance.
        if (other.Stationary)
        {
          center = otherVelocity;
        }
        else
        {
          center = (velocity2D + otherVelocity) * 0.5f;
        }
        velocityObstacles[count] = new VelocityObstacle(offset, center, combinedRadius, relativeVelocity, inverseHorizon, 1f);
        count++;
        if (DrawDebug)
        {
          DrawVelocityObstacle(position2D + offset * inverseHorizon + center, combinedRadius * inverseHorizon, position2D + center);
        }
      }
      Vector2 result = Vector2.zero;
      if (Simulation.Mode == RopeSystem.ExecutionMode.GradientDescent)
      {
        if (DrawDebug)
        {
          // Visual only. For each point of a 40 by 40 grid with spacing 0.375, it sums push
          // vectors and runs Trace from the point shifted back by 7.5 on both axes. A red mark
          // appears where the result stays within about 0.6 of that start.
          for (int x = 0; x < 40; x++)
          {
            for (int y = 0; y < 40; y++)
            {
              Vector2 samplePoint = new Vector2(x * 15f / 40f, y * 15f / 40f);
              Vector2 push = Vector2.zero;
              float maxPenalty = 0f;
              for (int k = 0; k < count; k++)
              {
                float penalty;
                push += velocityObstacles[k].GetPushVector(samplePoint - position2D, out penalty);
                if (penalty > maxPenalty)
                {
                  maxPenalty = penalty;
                }
              }
              Vector2 toGoal = new Vector2(DesiredVelocity.x, DesiredVelocity.z) - (samplePoint - position2D);
              push += toGoal * GoalPullWeight;
              if (toGoal.magnitude * GoalWeight > maxPenalty)
              {
                maxPenalty = toGoal.magnitude * GoalWeight;
              }
              if (maxPenalty > 0f)
              {
                push /= maxPenalty;
              }
              Debug.DrawRay(ToXZ(samplePoint), ToXZ(toGoal * 0f), Color.blue);
              float tracePenalty = 0f;
              Vector2 traceStart = samplePoint - Vector2.one * 15f * 0.5f;
              Vector2 traced = Trace(velocityObstacles, count, traceStart, 0.01f, out tracePenalty);
              if ((traceStart - traced).sqrMagnitude < Sqr(0.375f) * 2.6f)
              {
                Debug.DrawRay(ToXZ(traced + position2D), Vector3.up * 1f, Color.red);
              }
            }
          }
        }
        float bestPenalty = float.PositiveInfinity;
        // Trace may stop early once its penalty is at or below this value, which grows with
        // current speed times Simulation.MinStep.
        float cutoff = new Vector2(currentVelocity.x, currentVelocity.z).magnitude * Simulation.MinStep;
        result = Trace(velocityObstacles, count, new Vector2(DesiredVelocity.x, DesiredVelocity.z), cutoff, out bestPenalty);
        if (DrawDebug)
        {
          DrawCross(result + position2D, Color.yellow, 0.5f);
        }
        Vector2 previousVelocity = Destination;
        float previousPenalty;
        // A second trace starts from Destination, and its result replaces the first only on a
        // strictly lower penalty.
        Vector2 fromPrevious = Trace(velocityObstacles, count, previousVelocity, cutoff, out previousPenalty);
        if (previousPenalty < bestPenalty)
        {
          result = fromPrevious;
          bestPenalty = previousPenalty;
        }
        if (DrawDebug)
        {
          DrawCross(fromPrevious + position2D, Color.magenta, 0.5f);
        }
      }
      else
      {
        // Builds 23 candidate velocities with a size each: the desired velocity, the current
        // velocity, two rings, six points around the current velocity, and half the current
        // velocity. scratch.points and scratch.radii must hold at least 23 entries.
        Vector2[] samples = scratch.points;
        float[] sampleSizes = scratch.radii;
        int sampleCount = 0;
        Vector2 desired2D = new Vector2(DesiredVelocity.x, DesiredVelocity.z);
        // The sample size scale is the largest of the radius, the desired speed and the magnitude
        // of Destination.
        float sampleScale = Mathf.Max(CachedRadius, Mathf.Max(desired2D.magnitude, Destination.magnitude));
        samples[sampleCount] = desired2D;
        sampleSizes[sampleCount] = sampleScale * 0.3f;
        sampleCount++;
        samples[sampleCount] = velocity2D;
        sampleSizes[sampleCount] = sampleScale * 0.3f;
        sampleCount++;
        // The first ring is a circle of radius |forward| centered on forward, so it passes through
        // the current velocity (n 0) and zero (n 4). For velocity (2,0), n 2 gives (1,-1). Sizes
        // run from 0.25*scale at n 0 to 0.5*scale at n 4.
        Vector2 forward = velocity2D * 0.5f;
        Vector2 sideways = new Vector2(forward.y, 0f - forward.x);
        for (int n = 0; n < 8; n++)
        {
          samples[sampleCount] = sideways * Mathf.Sin(n * (float)Math.PI * 2f / 8f) + forward * (1f + Mathf.Cos(n * (float)Math.PI * 2f / 8f));
          sampleSizes[sampleCount] = (1f - Mathf.Abs(n - 4f) / 8f) * sampleScale * 0.5f;
          sampleCount++;
        }
        // After this scaling, the second ring keeps the same center (forward*0.6*5/3) with 0.6
        // times the radius, and its angles are offset by half a step.
        forward *= 0.6f;
        sideways *= 0.6f;
        for (int n = 0; n < 6; n++)
        {
          samples[sampleCount] = sideways * Mathf.Cos((n + 0.5f) * (float)Math.PI * 2f / 6f) + forward * (5f / 3f + Mathf.Sin((n + 0.5f) * (float)Math.PI * 2f / 6f));
          sampleSizes[sampleCount] = sampleScale * 0.3f;
          sampleCount++;
        }
        for (int n = 0; n < 6; n++)
        {
          samples[sampleCount] = velocity2D + new Vector2(sampleScale * 0.2f * Mathf.Cos((n + 0.5f) * (float)Math.PI * 2f / 6f), sampleScale * 0.2f * Mathf.Sin((n + 0.5f) * (float)Math.PI * 2f / 6f));
          sampleSizes[sampleCount] = sampleScale * 0.2f * 2f;
          sampleCount++;
        }
        samples[sampleCount] = velocity2D * 0.5f;
        sampleSizes[sampleCount] = sampleScale * 0.4f;
        sampleCount++;
        // Three slots for refinement. Slot 3 holds negative infinity as a sentinel, so the
        // placement loop always finds a slot.
        Vector2[] bestSamples = scratch.corners;
        float[] bestSizes = scratch.distances;
        float[] bestScores = scratch.weights;
        for (int n = 0; n < 3; n++)
        {
          bestScores[n] = float.PositiveInfinity;
        }
        bestScores[3] = float.NegativeInfinity;
        Vector2 best = velocity2D;
        float bestScore = float.PositiveInfinity;
        // Up to three rounds. score is the largest obstacle penalty plus a tiny goal term and
        // picks the result, while rankScore uses GoalWeight and fills the slots. A score of
        // exactly 0 sets iteration to 100 and breaks, ending both loops.
        for (int iteration = 0; iteration < 3; iteration++)
        {
          for (int s = 0; s < sampleCount; s++)
          {
            float score = 0f;
            for (int k = 0; k < count; k++)
            {
              score = Math.Max(score, velocityObstacles[k].GetPenalty(samples[s]));
            }
            float goalDistance = (samples[s] - desired2D).magnitude;
            float rankScore = score + goalDistance * GoalWeight;
            score += goalDistance * 0.001f;
            if (DrawDebug)
            {
              DrawCross(position2D + samples[s], PenaltyColor(Mathf.Log(score + 1f) * 5f), sampleSizes[s] * 0.5f);
            }
            // A sample that beats slot 0 is written into the first slot whose next entry is not
            // above its rank. Entries are overwritten in place, not shifted.
            if (rankScore < bestScores[0])
            {
              for (int slot = 0; slot < 3; slot++)
              {
                if (rankScore >= bestScores[slot + 1])
                {
                  bestScores[slot] = rankScore;
                  bestSizes[slot] = sampleSizes[s];
                  bestSamples[slot] = samples[s];
                  break;
                }
              }
            }
            if (score < bestScore)
            {
              best = samples[s];
              bestScore = score;
              if (score == 0f)
              {
                iteration = 100;
                break;
              }
            }
          }
          // Replaces the samples with the four corners of a square around each slot's sample, 12
          // in all, and resets the slot scores for the next round. Size 1 puts the corners at
          // ±0.3.
          sampleCount = 0;
          for (int slot = 0; slot < 3; slot++)
          {
            Vector2 sampleCenter = bestSamples[slot];
            float size = bestSizes[slot];
            bestScores[slot] = float.PositiveInfinity;
            float half = size * 0.6f * 0.5f;
            samples[sampleCount] = sampleCenter + new Vector2(half, half);
            samples[sampleCount + 1] = sampleCenter + new Vector2(0f - half, half);
            samples[sampleCount + 2] = sampleCenter + new Vector2(0f - half, 0f - half);
            samples[sampleCount + 3] = sampleCenter + new Vector2(half, 0f - half);
            size *= size * 0.6f;
            sampleSizes[sampleCount] = size;
            sampleSizes[sampleCount + 1] = size;
            sampleSizes[sampleCount + 2] = size;
            sampleSizes[sampleCount + 3] = size;
            sampleCount += 4;
          }
        }
        result = best;
      }
      if (DrawDebug)
      {
        DrawCross(result + position2D, 1f);
      }
      // Clamps to CachedMaxSpeed and lifts the result to world space with zero y.
      NewVelocity = ToXZ(Vector2.ClampMagnitude(result, CachedMaxSpeed));
    }

    /// <summary>
    /// Ramps red up to 1, spills the excess into green, then green's excess into blue. So 1.5 gives
    /// (1,0.5,0); blue is not capped.
    /// </summary>
    private static Color PenaltyColor(float value)
    {
      Color result = new Color(value, 0f, 0f);
      if (result.r > 1f)
      {
        result.g = result.r - 1f;
        result.r = 1f;
      }
      if (result.g > 1f)
      {
        result.b = result.g - 1f;
        result.g = 1f;
      }
      return result;
    }

    /// <summary>
    /// Fifty steps whose length falls linearly from MaxStep to MaxStep/50 (i 25 gives half). Each
    /// step sums the push vectors and the goal pull, takes the largest of the obstacle penalties
    /// and the goal penalty, and rescales the direction to that length times the step. After ten
    /// steps it stops once the penalty reaches cutoff. It returns the last evaluated point, and the
    /// lowest penalty seen, which may come from an earlier point.
    /// </summary>
    private Vector2 Trace(VelocityObstacle[] velocityObstacles, int count, Vector2 start, float cutoff, out float penalty)
    {
      penalty = 0f;
      float maxStep = Simulation.MaxStep;
      float bestPenalty = float.PositiveInfinity;
      Vector2 result = start;
      for (int i = 0; i < 50; i++)
      {
        float step = 1f - i / 50f;
        step *= maxStep;
        Vector2 direction = Vector2.zero;
        float maxPenalty = 0f;
        for (int j = 0; j < count; j++)
        {
          float obstaclePenalty;
          Vector2 push = velocityObstacles[j].GetPushVector(start, out obstaclePenalty);
          direction += push;
          if (obstaclePenalty > maxPenalty)
          {
            maxPenalty = obstaclePenalty;
          }
        }
        Vector2 toGoal = new Vector2(DesiredVelocity.x, DesiredVelocity.z) - start;
        float goalPenalty = toGoal.magnitude * GoalWeight;
        direction += toGoal * GoalPullWeight;
        maxPenalty = Math.Max(maxPenalty, goalPenalty);
        penalty = maxPenalty;
        if (penalty < bestPenalty)
        {
          bestPenalty = penalty;
        }
        result = start;
        if (penalty <= cutoff && i > 10)
        {
          break;
        }
        float sqrMagnitude = direction.sqrMagnitude;
        if (sqrMagnitude > 0f)
        {
          direction *= maxPenalty / Mathf.Sqrt(sqrMagnitude);
        }
        direction *= step;
        Vector2 previous = start;
        start += direction;
        if (DrawDebug)
        {
          Debug.DrawLine(ToXZ(previous) + Position, ToXZ(start) + Position, PenaltyColor(0.1f / penalty) * new Color(1f, 1f, 1f, 0.2f));
        }
      }
      penalty = bestPenalty;
      return result;
    }

    public static bool IntersectLines(Vector2 start1, Vector2 dir1, Vector2 start2, Vector2 dir2, out float factor)
    {
      float denominator = dir2.y * dir1.x - dir2.x * dir1.y;
      if (denominator == 0f)
      {
        factor = 0f;
        return false;
      }
      float numerator = dir2.x * (start1.y - start2.y) - dir2.y * (start1.x - start2.x);
      factor = numerator / denominator;
      return true;
    }

    private Vector3 interpolatedPosition;

    /// <summary>
    /// Cached copies written by CommitState and read during neighbor search and velocity
    /// computation.
    /// </summary>
    public float CachedRadius;

    public float CachedHeight;

    public float CachedMaxSpeed;

    public float CachedNeighborRange;

    public float CachedTimeHorizon;

    public float CachedReactionTime;

    public float Drag;

    public bool Stationary;

    private FlagSet cachedLayer;

    private FlagSet cachedCollisionMask;

    public int NeighborLimit;

    /// <summary>
    /// Nearest first, kept parallel to NeighborDistances, which holds squared XZ distances.
    /// </summary>
    public List<CrowdAgent> Neighbors = new List<CrowdAgent>();

    public List<float> NeighborDistances;

    /// <summary>
    /// Its x and z drive steering, and y sets the vertical overlap tests.
    /// </summary>
    public Vector3 Position;

    public Vector3 DesiredVelocity;

    public Vector3 PreviousPosition;

    internal CrowdAgent FollowTarget;

    private Vector3 currentVelocity;

    /// <summary>
    /// Written by ComputeVelocity with zero y, and read by Advance.
    /// </summary>
    internal Vector3 NewVelocity;

    private List<RopeNode> obstacleBuffer;

    /// <summary>
    /// Sorted nearest first by InsertObstacle, and parallel to obstacleDistances.
    /// </summary>
    private List<RopeNode> obstacles;

    private List<float> obstacleDistances;

    public RopeSystem Simulation;

    public static Stopwatch SamplingStopwatch = new Stopwatch();

    public static Stopwatch UpdateStopwatch = new Stopwatch();

    /// <summary>
    /// Penalty per unit distance from the desired velocity, competing with the obstacle penalties.
    /// </summary>
    public static float GoalWeight = 0.02f;

    /// <summary>
    /// Scales the pull toward the desired velocity that is added to the push sum.
    /// </summary>
    public static float GoalPullWeight = 0.1f;

    /// <summary>
    /// Extra factor applied only to colliding (half-plane) penalties.
    /// </summary>
    public static float PenaltyWeight = 30f;
  }
}
