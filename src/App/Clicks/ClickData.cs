using Game.Core;
using SLua;
using UnityEngine;

namespace App.Clicks
{
    /// <summary>
    /// Lua-visible step data. New instances start 2D, with an empty target and a zero guide position.
    /// </summary>
    [CustomLuaClass]
    public class ClickData : CameraDataBase
    {
        public bool is2D = true;
        public string target = string.Empty;
        public Vector3 guidePos = Vector3.zero;
        public bool isActionChild;
        public float distance;
    }
}
