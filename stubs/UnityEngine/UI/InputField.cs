// Engine stand-in (Unity is not rebuilt): a text input field. With no keyboard, text comes only
// from the game (text, ProcessEvent); it keeps its settings, holds the character limit, raises
// onValueChanged when the text changes and onEndEdit when editing ends, and shows its text (or
// asterisks for passwords) on its text component.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler, ISelectHandler, IDeselectHandler, ISubmitHandler
    {
        public enum ContentType
        {
            Password = 7,
        }

        public enum InputType
        {
            Password = 2,
        }

        public enum CharacterValidation
        {
        }

        public enum LineType
        {
            SingleLine = 0,
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        private string m_Text = string.Empty;
        [SerializeField]
        private Text m_TextComponent;
        [SerializeField]
        private Graphic m_Placeholder;
        [SerializeField]
        private int m_CharacterLimit;
        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private int m_CaretPosition;
        private bool m_Focused;

        [field: SerializeField]
        public float caretBlinkRate { get; set; } = 0.85f;
        [field: SerializeField]
        public int caretWidth { get; set; } = 1;
        [field: SerializeField]
        public CharacterValidation characterValidation { get; set; }
        [field: SerializeField]
        public ContentType contentType { get; set; }
        [field: SerializeField]
        public InputType inputType { get; set; }
        [field: SerializeField]
        public TouchScreenKeyboardType keyboardType { get; set; }
        [field: SerializeField]
        public LineType lineType { get; set; }
        [field: SerializeField]
        public char asteriskChar { get; set; } = '*';
        [field: SerializeField]
        public Color caretColor { get; set; } = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        [field: SerializeField]
        public bool customCaretColor { get; set; }
        [field: SerializeField]
        public Color selectionColor { get; set; } = new Color(168f / 255f, 206f / 255f, 1f, 192f / 255f);
        [field: SerializeField]
        public bool readOnly { get; set; }
        [field: SerializeField]
        public bool shouldHideMobileInput { get; set; }
        public int selectionAnchorPosition { get; set; }
        public int selectionFocusPosition { get; set; }
        public bool wasCanceled { get; private set; }
        public OnValidateInput onValidateInput { get; set; }

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public bool isFocused { get { return m_Focused; } }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }

        /// <summary>0 means no limit; a longer text is cut.</summary>
        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = Math.Max(0, value); text = m_Text; }
        }

        public int caretPosition
        {
            get { return m_CaretPosition; }
            // The caret is kept apart from selectionAnchorPosition and selectionFocusPosition,
            // which are plain properties here; in Unity setting the caret sets both and collapses
            // the selection.
            set { m_CaretPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (m_CharacterLimit > 0 && newText.Length > m_CharacterLimit)
                {
                    newText = newText.Substring(0, m_CharacterLimit);
                }
                if (m_Text == newText)
                {
                    return;
                }
                m_Text = newText;
                m_CaretPosition = Mathf.Clamp(m_CaretPosition, 0, m_Text.Length);
                m_OnValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        public void ActivateInputField()
        {
            // Focus is set at once here; Unity only flags the field and focuses it in its next
            // LateUpdate.
            m_Focused = true;
            wasCanceled = false;
        }

        public void DeactivateInputField()
        {
            if (!m_Focused)
            {
                return;
            }
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public void ForceLabelUpdate()
        {
            UpdateLabel();
        }

        /// <summary>
        /// The shift argument is ignored, so the caret moves and no selection is made, where Unity
        /// extends the selection with shift.
        /// </summary>
        public void MoveTextStart(bool shift)
        {
            m_CaretPosition = 0;
        }

        public void MoveTextEnd(bool shift)
        {
            m_CaretPosition = m_Text.Length;
        }

        /// <summary>A typed character goes in at the caret (through onValidateInput); backspace removes the one before it.</summary>
        public void ProcessEvent(Event e)
        {
            if (readOnly || e == null || e.type != EventType.KeyDown)
            {
                return;
            }
            // Only backspace and typed characters are handled here; Unity's field also handles
            // delete, arrows, selection, clipboard and return.
            if (e.keyCode == KeyCode.Backspace)
            {
                if (m_CaretPosition > 0)
                {
                    int at = m_CaretPosition - 1;
                    text = m_Text.Remove(at, 1);
                    m_CaretPosition = at;
                }
                return;
            }
            char c = e.character;
            if (c == '\0' || ((c == '\n' || c == '\r') && !multiLine))
            {
                return;
            }
            if (onValidateInput != null)
            {
                c = onValidateInput(m_Text, m_CaretPosition, c);
                if (c == '\0')
                {
                    return;
                }
            }
            if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit)
            {
                return;
            }
            int position = m_CaretPosition;
            text = m_Text.Insert(position, c.ToString());
            m_CaretPosition = position + 1;
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.LatePreRender)
            {
                UpdateLabel();
            }
        }

        public virtual void LayoutComplete()
        {
        }

        public virtual void GraphicUpdateComplete()
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                ActivateInputField();
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                ActivateInputField();
            }
        }

        /// <summary>
        /// Empty in this stub; Unity feeds the queued keyboard events to ProcessEvent here while
        /// the field is focused.
        /// </summary>
        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            ActivateInputField();
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (IsActive() && IsInteractable() && !m_Focused)
            {
                ActivateInputField();
            }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                bool hidden = contentType == ContentType.Password || inputType == InputType.Password;
                m_TextComponent.text = hidden ? new string(asteriskChar, m_Text.Length) : m_Text;
            }
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = m_Text.Length == 0;
            }
        }
    }
}
