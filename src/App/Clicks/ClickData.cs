using Game.Core;
using SLua;
using UnityEngine;

namespace App.Clicks
{
    /// <summary>
    /// Lua-visible step data. New instances start active, with an empty label and a zero direction.
    /// </summary>
    [CustomLuaClass]
    public class ClickData : CameraDataBase
    {
        public bool IsActive = true;
        public string Label = string.Empty;
        public Vector3 Direction = Vector3.zero;
        public bool IsFrozen;
        public float Duration;
    }
}
