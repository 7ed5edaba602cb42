/*
 * Turns pointer events on a UI object into callbacks for script delegates and for serialized
 * per-event method lists. OnEnable and each pointer handler call their delegate, then, if the
 * event's bit is set in uiEventType, invoke by name the methods in the matching triggerEventList
 * entry. Clicks pass extra filters: a short lock and a fast-click check, both static and shared by
 * all instances, and, with useDoubleClick, a timer that Update resolves into a single or a double
 * click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SLua;
using Game.Core;
using Callbacks;
/// <summary>
/// SLua.CustomLuaClass
/// </summary>
[SLua.CustomLuaClass]
public class UIEventTrigger : MonoBehaviour,
	IPointerClickHandler,
	IPointerDownHandler,
	IPointerEnterHandler,
	IPointerExitHandler,
	IPointerUpHandler
{  
    public TriggerEventType uiEventType;//可选的事件
    public List<UIEventTriggerClass> triggerEventList = new List<UIEventTriggerClass>();//事件回调类
    public bool useDoubleClick;
    public bool allowFastClick;   //控制是否进行快速点击 默认是不可以进行快速点击
    /// <summary>
    /// Window in seconds, measured with realtimeSinceStartup, in which a second click counts as a
    /// double click.
    /// </summary>
    private float splitTime = 0.3f; 
    private bool isOneClick;
    private bool isDoubleClick;
    private float clickTime;              //用于记录点击的时间
    private bool isCallOnceClick;
    private bool isCallDoubleClick;
    /// <summary>
    /// Shared by every trigger, so a fast click is judged against the last accepted click anywhere.
    /// </summary>
    private static float lastClickTime;   //点击按钮上次点击的时间
    public static float fastClickSplitTime = 0.3f; //快速点击的时间缓存阀值
    public static GameObjectAction OnClickEvent;

    public GameObjectAction onClickDouble;             //双击事件回调
    public GameObjectAction onClickOnce;               //单击事件回调
    public GameObjectAction onPointerDown;             //按下事件回调
    public GameObjectAction onPointerEnter;            //移入事件回调
    public GameObjectAction onPointerExit;             //移除事件回调
    public GameObjectAction onPointerUp;               //抬起事件回调

    public GameObjectAction enableEvent;               //组件启用事件

	/// <summary>
	/// Returns the existing component or adds one, so repeated calls for one object share a single
	/// trigger and its delegates.
	/// </summary>
	public static UIEventTrigger Get(GameObject go)
	{
		UIEventTrigger listener = go.GetComponent<UIEventTrigger>();
		if (listener == null) listener = go.AddComponent<UIEventTrigger>();
		return listener;
	}
	  
    /// <summary>
    /// While set, CallOneClick on any trigger does nothing.
    /// </summary>
    private static bool inClickInterval = false;

    public static bool LockOnClick
    { 
        get;
        set;
    }
	/// <summary>
	/// 阻止拖拽
	/// </summary>
	public static bool LockDrag
	{
		get;
		set;
	}

    private void OnEnable()
    {
        if (enableEvent != null)
        {
            enableEvent(gameObject);
        }

        if(IsSelectEventType(TriggerEventType.Enable, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.Enable).eventTriggerList);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // This static hook runs for every click on any trigger, before and regardless of
        // LockOnClick.
        if(OnClickEvent != null)
        {
            OnClickEvent(gameObject);
        }

        if(LockOnClick)
        {
            return;
        }

        if (!useDoubleClick) 
        {
            // IsFastClick runs first even when allowFastClick is true, so an accepted click still
            // moves lastClickTime.
            if (!UIEventTrigger.IsFastClick() || allowFastClick)
            {
                CallOneClick();
            }
        }
        else
        {
            // A second click within splitTime of the first becomes a double click, which Update
            // dispatches.
            if(isOneClick)
            {
                if(Time.realtimeSinceStartup - clickTime <= splitTime)
                {
                    isDoubleClick = true;
                    isCallDoubleClick = false;
                    isOneClick = false;
                }
            }
            else
            {
                // The first click only records its time; the single-click callback waits in Update
                // until splitTime passes without a second click.
                isOneClick = true;
                isCallOnceClick = false;
                clickTime = Time.realtimeSinceStartup;
                isDoubleClick = false;
            }
        }
    }

    /// <summary>
    /// Rejected clicks do not move lastClickTime: after an accepted click at 1.0s, clicks at 1.2s
    /// and 1.25s are fast, and one at 1.35s is accepted and becomes the new reference.
    /// </summary>
    public static bool IsFastClick()
    {
        if (Time.realtimeSinceStartup - lastClickTime < fastClickSplitTime)
        {
            return true;
        }
        lastClickTime = Time.realtimeSinceStartup;
        return false;
    }
    /// <summary>
    /// Starts a fast-click window from now, so a click within fastClickSplitTime is treated as
    /// fast.
    /// </summary>
    public static void SetClickTime()
    {
        lastClickTime = Time.realtimeSinceStartup;
    }

    //设置是否一直允许快速点击
    public void AllowFastClick(bool value) 
    { 
        allowFastClick = value;
    }

    public void OnPointerDown(PointerEventData eventData)
	{
        if (onPointerDown != null)
        {
            onPointerDown(gameObject);
        }

        if(IsSelectEventType(TriggerEventType.PointerDown, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.PointerDown).eventTriggerList);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
	{
        if (onPointerEnter != null)
        {
            onPointerEnter(gameObject);
        }

        if (IsSelectEventType(TriggerEventType.PointerEnter, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.PointerEnter).eventTriggerList);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
	{
        if (onPointerExit != null)
        {
            onPointerExit(gameObject);
        }

        if (IsSelectEventType(TriggerEventType.PointerExit, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.PointerExit).eventTriggerList);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
	{
        if (onPointerUp != null)
        {
            onPointerUp(gameObject);
        }

        if (IsSelectEventType(TriggerEventType.PointerUp, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.PointerUp).eventTriggerList);
        }
    }

    void Update()
    {
        if(!useDoubleClick)
        {
            return;
        }

        // A click at 5.0s with no second click fires the single click on the first frame at or
        // after 5.3s; a second click at 5.2s sets isDoubleClick instead, and the double click
        // fires on the next frame.
        if(isOneClick && (Time.realtimeSinceStartup - clickTime >= splitTime) && !isCallOnceClick)
        {
            isOneClick = false;
            isCallOnceClick = true;
            CallOneClick();
        }
        else if(isDoubleClick && !isCallDoubleClick)
        {
            isDoubleClick = false;
            isCallDoubleClick = true;
            CallTwoClick();
        }
    }

    private void CallOneClick()
    {
        // Clicks on any trigger within clickInterval of this one are dropped; WaitForSeconds
        // counts scaled game time.
        if (inClickInterval)
            return;
        inClickInterval = true;
        // The release coroutine runs on GameMain.Instance, so the shared flag is still cleared if this
        // object is disabled or destroyed.
        GameMain.Instance.StartCoroutine(ReleaseClick(clickInterval));
        if (onClickOnce != null)
        {
            onClickOnce(gameObject);
            // The guide manager is told only when a script delegate handled the click.
            GuideManager.Instance.ClickUICallBack(gameObject);

        }

        if (IsSelectEventType(TriggerEventType.OneClick, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.OneClick).eventTriggerList);
        }
    }

    static float clickInterval = 0.1f;
    static IEnumerator ReleaseClick(float time)
    {
        yield return new WaitForSeconds(time);
        inClickInterval = false;
    }

    private void CallTwoClick()
    {
        if (onClickDouble != null)
        {
            onClickDouble(gameObject);
        }

        if (IsSelectEventType(TriggerEventType.DoubleClick, (int)uiEventType))
        {
            CallBack(GetEventClass(TriggerEventType.DoubleClick).eventTriggerList);
        }


    }
    
    /// <summary>
    /// Each entry binds to the method named by the last '/' segment of eventName on its
    /// monoBehaviour, so "Panel/OnOpen" calls OnOpen; entries without a monoBehaviour are skipped.
    /// </summary>
    private void CallBack(List<EventCallBackClass> eventCallBackList)
    {
        for(int i = 0; i < eventCallBackList.Count; i++)
        {
            if(eventCallBackList[i].monoBehaviour == null)
            {
                continue;
            }
            string[] strArray =  eventCallBackList[i].eventName.Split(new char[] { '/' });
            CallBackHandler evt = System.Delegate.CreateDelegate(typeof(CallBackHandler), eventCallBackList[i].monoBehaviour, strArray[strArray.Length - 1]) as CallBackHandler;
            if (evt != null)
            {
                evt();
            }
        }
    }

    /// <summary>
    /// Each event type is a bit position: a type with value 2 tests bit 1 &lt;&lt; 2 = 4, so a mask
    /// of 6 selects it and a mask of 3 does not.
    /// </summary>
    private bool IsSelectEventType(TriggerEventType eventType, int selectCount)
    {
        int type = (int)eventType;
        type = 1 << type;
        if((type & selectCount) == type)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the last entry with the given type, or null when none matches.
    /// </summary>
    private UIEventTriggerClass GetEventClass(TriggerEventType eventType)
    {
        UIEventTriggerClass eventTriggerClass = null;
        for (int i = 0; i < triggerEventList.Count; i++)
        {
            if(triggerEventList[i].uiEventType == eventType)
            {
                eventTriggerClass = triggerEventList[i];
            }
        }
        return eventTriggerClass;
    }
}
