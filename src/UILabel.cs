/*
 * Fills a sibling Text with localized text for textID, applied at the moment chosen by eventCall
 * and reapplied whenever LanguageManager2 raises LanguageChanged. The subscription made in Awake
 * is removed in OnDestroy, so destroyed labels are not called back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SLua.CustomLuaClass
/// </summary>
[SLua.CustomLuaClass]
public class UILabel : MonoBehaviour
{
    public enum LabelEventCall
    {
        /// <summary>
        /// Awake2 applies once in Awake, Enable on every enable, Manual only through the TextID
        /// setter.
        /// </summary>
        Awake2 = 0,
        Enable,
        Manual,
    }

    [SerializeField]  
    private int textID = 0;
    [SerializeField]
    private LabelEventCall eventCall = LabelEventCall.Manual;
    [SerializeField]
    private bool enableChangeFont = true;

    private UnityEngine.UI.Text _text;

    private void Awake()
    {
        Game.Core.LanguageManager2.Instance.LanguageChanged += LanguageChange;
        SetTextEvent(LabelEventCall.Awake2);
    }

    void OnEnable()
    {
        SetTextEvent(LabelEventCall.Enable);
    }

    void OnDestroy()
    {
        _text = null;
        Game.Core.LanguageManager2.Instance.LanguageChanged -= LanguageChange;
    }

    void LanguageChange(int type)
    {
        ResetText();
    }
    
    public int TextID
    {
        set
        {
            textID = value;
            SetTextID(textID);
        }
    }

    void SetTextEvent(LabelEventCall _eventCall)
    {
        if (eventCall != _eventCall)
        {
            return;
        }

        SetTextID(textID);
    }
    //-----------------------------------------------------------------
    public UnityEngine.UI.Text Text
    {
        get
        {
            if (_text == null)
            {
                _text = GetComponent<UnityEngine.UI.Text>();
            }
            return _text;
        }
    }

	public string text
	{
		get
		{
			if(Text != null)
			{
				return Text.text;
			}
			return string.Empty;
		}
		set
		{
			if(Text != null)
			{
				// Setting literal text sets TextID to -1, which skips localization, so a later
				// language change does not overwrite it.
				TextID = -1;
				SetText(value);
			}
		}
	}

	void SetText(string meg)
	{
		if(Text == null)
		{
			Debug.LogWarning("UILabel DelocatedReference " + transform.parent.name +"/"+gameObject.name);
			return;
		}

		Text.text = meg;
	}

    void SetTextID(int textID)
    {
        // IDs of zero or below mean no localized text, and the label is left unchanged.
        if (textID <= 0)
            return;

        SetText(Game.Core.LanguageManager.dpu(textID));
    }

    void ResetText()
    {
        if (textID <= 0)
            return;

        SetText(Game.Core.LanguageManager.dpu(textID));
    }

	//-----------------------------------------------------------------
	public Color color
	{
		set
		{
			if(Text != null)
			{
				Text.color = value;
			}
		}
    }
}
