/*
 * Base camera step data for Lua; field initializers run before the constructor body, so new
 * instances end with Distance 0 rather than 5.
 */
using SLua;
using UnityEngine;

namespace Game.Core
{
    [CustomLuaClass]
    public class CameraDataBase
    {
        public GuideType Category;
        public float Elapsed;
        public float Distance = 5f;
        public Vector3 Offset;

        public CameraDataBase()
        {
            Category = GuideType.left;
            Elapsed = 0;
            Distance = 0;
            Offset = Vector3.zero;
        }
    }
}
