using System;
using UnityEngine;

/// <summary>
/// Input hub of the UI camera: whoever turns pointer input into presses, drags and scrolls raises
/// these shared events, and the camera rig and touch relays listen. Each is null until someone
/// subscribes.
/// </summary>
public static class UICameraEvent
{
    /// <summary>state is true when the pointer goes down on go, false when it is released.</summary>
    public static Action<GameObject, bool> onPress;

    public static Action<GameObject> onDragStart;

    /// <summary>delta is the pointer movement in pixels since the last drag event.</summary>
    public static Action<GameObject, Vector2> onDrag;

    public static Action<GameObject> onDragEnd;

    /// <summary>delta is positive when zooming in.</summary>
    public static Action<GameObject, float> onScroll;
}
