/*
 * Lua-visible camera step data that adds an Anchor point, zero by default.
 */
using Game.Core;
using SLua;
using UnityEngine;

namespace App.Clicks
{
    [CustomLuaClass]
    public class CameraMoveData : CameraDataBase
    {
        public Vector3 Anchor = Vector3.zero;
    }
}
