/*
 * Line-of-sight contract with four Linecast overloads, each adding one parameter in turn: a
 * GraphNode hint, an out GraphHitInfo, then a List<GraphNode> trace.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
    public interface IRaycastableGraph {
        bool Linecast(Vector3 start, Vector3 end);
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint);
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
    }
}
