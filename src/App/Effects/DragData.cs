using SLua;

namespace App.Drags
{
    /// <summary>
    /// ClickData with one extra flag, IsGlowing, which defaults to false.
    /// </summary>
    [CustomLuaClass]
    public class DragData : App.Clicks.ClickData
    {
        public bool IsGlowing;
    }
}
