using SLua;
using UnityEngine;

namespace App.Tips
{
    /// <summary>
    /// ClickData plus a ShowPos vector that defaults to zero.
    /// </summary>
    [CustomLuaClass]
    public class TipsInfo : App.Clicks.ClickData
    {
        public Vector3 ShowPos = Vector3.zero;
    }
}
