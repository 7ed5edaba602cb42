/*
 * Modal prompt with two layouts: an update panel with cancel and update buttons, and a dialog
 * panel whose message uses either a two-button group or a single OK group. Each Show method fills
 * in the texts, stores the callbacks for that prompt, switches which panels and groups are active
 * and then shows the whole object. Every button routes through OkCallback or CancelCallback, which
 * hide the object and then invoke whatever the most recent Show call stored, so only one prompt's
 * callbacks are held at a time.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 资源更新提示
/// </summary>
public class ResourceUpdateDialogBox : MonoBehaviour
{
    /// <summary>
    /// 资源更新面板
    /// </summary>
    public GameObject m_updateTipsPanel;
    /// <summary>
    /// 资源更新消息
    /// </summary>
    public Text m_updateTipsMsg;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public Button m_updateTipsCancelBtn;
    public Text m_updateTipsCancelBtnTxt;
    /// <summary>
    /// 更新按钮
    /// </summary>
    public Button m_updateTipsUpdateBtn;
    public Text m_updateTipsUpdateBtnTxt;

    /// <summary>
    /// 提示面板
    /// </summary>
    public GameObject m_dialogBoxPanel;
    /// <summary>
    /// 提示消息
    /// </summary>
    public Text m_dialogBoxMessage;

    /// <summary>
    /// 提示消息按钮组1（用于需要确认与取消类型消息）
    /// </summary>
    public GameObject m_dialogBoxGroup1;
    public Button m_dialogBoxGroup1CancelBtn;
    public Text m_dialogBoxGroup1CancelBtnText;
    public Button m_dialogBoxGroup1OkBtn;
    public Text m_dialogBoxGroup1OkBtnTxt;

    /// <summary>
    /// 提示消息按钮组2（用于只需要确认类型消息）
    /// </summary>
    public GameObject m_dialogBoxGroup2;
    public Button m_dialogBoxGroup2OkBtn;
    public Text m_dialogBoxGroup2OkBtnTxt;

    /// <summary>
    /// 确认按钮回调
    /// </summary>
    private UnityAction m_cOkCallback;
    /// <summary>
    /// 取消按钮回调
    /// </summary>
    private UnityAction m_cCancelCallback;

    /// <summary>
    /// Awake runs once per instance, so each button gets one listener however many times the box is
    /// shown; the stored callbacks change per prompt, not the listeners.
    /// </summary>
    void Awake()
    {
        // Both cancel buttons share CancelCallback, and all three confirming buttons share
        // OkCallback.
        m_updateTipsCancelBtn.onClick.AddListener(CancelCallback);
        m_updateTipsUpdateBtn.onClick.AddListener(OkCallback);

        m_dialogBoxGroup1CancelBtn.onClick.AddListener(CancelCallback);
        m_dialogBoxGroup1OkBtn.onClick.AddListener(OkCallback);

        m_dialogBoxGroup2OkBtn.onClick.AddListener(OkCallback);
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        m_updateTipsPanel = null;
        m_updateTipsMsg = null;
        m_updateTipsCancelBtn = null;
        m_updateTipsCancelBtnTxt = null;
        m_updateTipsUpdateBtn = null;
        m_updateTipsUpdateBtnTxt = null;
        m_dialogBoxPanel = null;
        m_dialogBoxMessage = null;
        m_dialogBoxGroup1 = null;
        m_dialogBoxGroup1CancelBtn = null;
        m_dialogBoxGroup1CancelBtnText = null;
        m_dialogBoxGroup1OkBtn = null;
        m_dialogBoxGroup1OkBtnTxt = null;
        m_dialogBoxGroup2 = null;
        m_dialogBoxGroup2OkBtn = null;
        m_dialogBoxGroup2OkBtnTxt = null;

        m_cOkCallback = null;
        m_cCancelCallback = null;
    }

    /// <summary>
    /// 显示更新提示面板
    /// </summary>
    /// <param name="strMsg">提示消息原文</param>
    /// <param name="strCancelBtnTxt">取消按钮提示文</param>
    /// <param name="strOkBtnTxt">确认按钮提示文</param>
    /// <param name="cCancelCallback">取消回调</param>
    /// <param name="cUpdateCallback">确认回调</param>
    public void ShowUpdateTipsPanel(string strMsg, string strCancelBtnTxt, string strOkBtnTxt,
        UnityAction cCancelCallback, UnityAction cUpdateCallback)
    {
        m_updateTipsMsg.text = strMsg;
        m_updateTipsCancelBtnTxt.text = strCancelBtnTxt;
        m_updateTipsUpdateBtnTxt.text = strOkBtnTxt;
        // Replacing both stored callbacks drops any from a prompt that was still open.
        m_cOkCallback = cUpdateCallback;
        m_cCancelCallback = cCancelCallback;

        m_updateTipsPanel.SetActive(true);
        // The dialog panel is hidden, but its button groups stay as the last dialog set them.
        m_dialogBoxPanel.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示弹出框（需要确认与取消）
    /// </summary>
    /// <param name="strMsg">消息原文</param>
    /// <param name="strCancelBtnTxt">取消键文本</param>
    /// <param name="strOkBtnTxt">确认键文本</param>
    /// <param name="cCancelCallback">取消回调 无传null</param>
    /// <param name="cOkCallback">确认回调 无传null</param>
    public void ShowDialogBoxPanel(string strMsg, string strCancelBtnTxt, string strOkBtnTxt,
        UnityAction cCancelCallback, UnityAction cOkCallback)
    {
        m_dialogBoxMessage.text = strMsg;
        m_dialogBoxGroup1CancelBtnText.text = strCancelBtnTxt;
        m_dialogBoxGroup1OkBtnTxt.text = strOkBtnTxt;
        m_cOkCallback = cOkCallback;
        // Null callbacks are allowed; the button then only hides the box.
        m_cCancelCallback = cCancelCallback;

        m_dialogBoxGroup1.SetActive(true);
        m_dialogBoxGroup2.SetActive(false);
        m_dialogBoxPanel.SetActive(true);
        m_updateTipsPanel.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示弹出框（需要确认相关）
    /// </summary>
    /// <param name="strMsg">消息原文</param>
    /// <param name="strOkBtnTxt">确认键文本</param>
    /// <param name="cOkCallback">确认回调 无传null</param>
    public void ShowDialogBoxPanel(string strMsg, string strOkBtnTxt, UnityAction cOkCallback)
    {
        m_dialogBoxMessage.text = strMsg;
        m_dialogBoxGroup2OkBtnTxt.text = strOkBtnTxt;
        m_cOkCallback = cOkCallback;
        // The cancel callback is cleared so that none from an earlier prompt is kept.
        m_cCancelCallback = null;

        // Group 1 is turned off so that only the single OK button shows.
        m_dialogBoxGroup1.SetActive(false);
        m_dialogBoxGroup2.SetActive(true);
        m_dialogBoxPanel.SetActive(true);
        m_updateTipsPanel.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 确认回调
    /// </summary>
    private void OkCallback()
    {
        // The box is hidden before the callback runs, so a dialog the callback opens stays shown.
        gameObject.SetActive(false);
        if (null != m_cOkCallback)
        {
            m_cOkCallback();
        }
    }

    /// <summary>
    /// 取消回调
    /// </summary>
    private void CancelCallback()
    {
        // Hiding comes first here as well, so a prompt opened by the cancel callback stays
        // visible.
        gameObject.SetActive(false);
        if (null != m_cCancelCallback)
        {
            // The callback stays stored after it runs; only the next Show call replaces it.
            m_cCancelCallback();
        }
    }

}
