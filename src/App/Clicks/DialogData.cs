using Game.Core;
using SLua;
using UnityEngine;

namespace App.Clicks
{
    /// <summary>
    /// Title stays null while the other strings default to empty.
    /// </summary>
    [CustomLuaClass]
    public class DialogData : CameraDataBase
    {
        public string Prefix = string.Empty;
        public string Suffix = string.Empty;
        public string Tooltip = string.Empty;
        public bool IsHidden;
        public string Title;

        public bool IsLocked;
    }
}
