using SLua;
using UnityEngine;

namespace ai
{
    /// <summary>
    /// ClickData plus a Target point and a Weight, both zero by default.
    /// </summary>
    [CustomLuaClass]
    public class TipsBaseInfo : App.Clicks.ClickData
    {
        public Vector3 Target = Vector3.zero;
        public float Weight;
    }
}
