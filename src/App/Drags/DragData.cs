using SLua;

namespace App.Drags
{
    /// <summary>
    /// ClickData with one extra flag, editorCardWithGroup, which defaults to false.
    /// </summary>
    [CustomLuaClass]
    public class DragData : App.Clicks.ClickData
    {
        public bool editorCardWithGroup;
    }
}
