using SLua;
using UnityEngine;

namespace ai
{
    /// <summary>
    /// ClickData plus a Velocity vector that defaults to zero.
    /// </summary>
    [CustomLuaClass]
    public class TipsInfo : App.Clicks.ClickData
    {
        public Vector3 Velocity = Vector3.zero;
    }
}
