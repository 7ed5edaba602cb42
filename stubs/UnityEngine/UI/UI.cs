// Engine stand-in (Unity is not rebuilt): the UI widgets the game uses. Nothing is drawn; each
// keeps and reports what the game sets.
namespace UnityEngine.UI
{
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        // Appended for UILabel (cfg).
        public virtual Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        // Appended for UILabel (cfg).
        public virtual string text { get; set; } = string.Empty;
    }

    public class Selectable : UnityEngine.EventSystems.UIBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEngine.Events.UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }

    public class Scrollbar : Selectable
    {
    }

    public class InputField : Selectable
    {
    }

    public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
    {
    }

    public class GridLayoutGroup : UnityEngine.EventSystems.UIBehaviour
    {
    }

    public class VertexHelper
    {
    }
}
