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
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public class OnChangeEvent : UnityEngine.Events.UnityEvent<string> { }
        public class SubmitEvent : UnityEngine.Events.UnityEvent<string> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        private string m_Text = string.Empty;
        public bool shouldHideMobileInput { get; set; }
        public bool isFocused { get; private set; }
        public float caretBlinkRate { get; set; } = 0.85f;
        public int caretWidth { get; set; } = 1;
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public Color caretColor { get; set; } = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        public bool customCaretColor { get; set; }
        public Color selectionColor { get; set; } = new Color(168f / 255f, 206f / 255f, 1f, 192f / 255f);
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public OnValidateInput onValidateInput { get; set; }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public bool readOnly { get; set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public char asteriskChar { get; set; } = '*';
        public bool wasCanceled { get; private set; }
        public int caretPosition { get { return selectionFocusPosition; } set { selectionAnchorPosition = value; selectionFocusPosition = value; } }
        public int selectionAnchorPosition { get; set; }
        public int selectionFocusPosition { get; set; }

        /// <summary>Setting the text raises onValueChanged when it changes; characterLimit cuts it.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                var v = value ?? string.Empty;
                if (characterLimit > 0 && v.Length > characterLimit) { v = v.Substring(0, characterLimit); }
                if (v == m_Text) { return; }
                m_Text = v;
                onValueChanged.Invoke(m_Text);
            }
        }

        public void MoveTextEnd(bool shift) { selectionFocusPosition = m_Text.Length; if (!shift) { selectionAnchorPosition = m_Text.Length; } }
        public void MoveTextStart(bool shift) { selectionFocusPosition = 0; if (!shift) { selectionAnchorPosition = 0; } }
        public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) { ActivateInputField(); }
        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) { ActivateInputField(); }
        public void ProcessEvent(Event e) { }
        public void OnUpdateSelected(UnityEngine.EventSystems.BaseEventData eventData) { }
        public void ForceLabelUpdate() { }
        public void Rebuild(CanvasUpdate executing) { }
        public void LayoutComplete() { }
        public void GraphicUpdateComplete() { }
        public void ActivateInputField() { if (!readOnly) { isFocused = true; wasCanceled = false; } }
        public void OnSelect(UnityEngine.EventSystems.BaseEventData eventData) { ActivateInputField(); }
        public void DeactivateInputField() { if (!isFocused) { return; } isFocused = false; onEndEdit.Invoke(m_Text); }
        public void OnDeselect(UnityEngine.EventSystems.BaseEventData eventData) { DeactivateInputField(); }
        public void OnSubmit(UnityEngine.EventSystems.BaseEventData eventData) { ActivateInputField(); }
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
