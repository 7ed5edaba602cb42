/*
 * A global HUD override flag that Lua can read at any time but can only set while the application
 * is playing; outside play mode SetHudOverride leaves the value unchanged, and UIHUD.IsShowHud ORs
 * this flag with its own.
 */
using SLua;
using UnityEngine;

namespace Game.Core
{
    [CustomLuaClass]
    public static class HudSwitch
    {
        private static bool hudOverride;

        public static void SetHudOverride(bool a)
        {
            if (!Application.isPlaying)
            {
                return;
            }
            else
            {
                hudOverride = a;
            }
        }

        public static bool HudOverride()
        {
            return hudOverride;
        }
    }
}
