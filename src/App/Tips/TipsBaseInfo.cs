using SLua;
using UnityEngine;

namespace App.Tips
{
    /// <summary>
    /// ClickData plus a ShowPos point and a Height, both zero by default.
    /// </summary>
    [CustomLuaClass]
    public class TipsBaseInfo : App.Clicks.ClickData
    {
        public Vector3 ShowPos = Vector3.zero;
        public float Height;
    }
}
