using Game.Core;
using SLua;
using UnityEngine;

namespace App.Clicks
{
    /// <summary>
    /// audioName stays null while the other strings default to empty.
    /// </summary>
    [CustomLuaClass]
    public class DialogData : CameraDataBase
    {
        public string personName = string.Empty;
        public string personIcon = string.Empty;
        public string meg = string.Empty;
        public bool isLeft;
        public string audioName;

        public bool single;
    }
}
