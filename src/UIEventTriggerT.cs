/*
 * Turns drag, drop, scroll and press-and-hold input on a UI object into callbacks, each going to a
 * script delegate and, when its bit is set in uiEventType, to methods named in triggerEventList.
 * OnPointerDown and OnPointerUp only set isDown and isUP; Update reads them every frame to time a
 * one-shot long press after pressTime and a repeating press every pressContinuousTime. Both timers
 * pause while isBeginDrag is set between OnBeginDrag and OnEndDrag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SLua;
using Game.Core;
using Callbacks;

/// <summary>
/// Pairs one drag event type with the methods to invoke for it from the serialized list.
/// </summary>
[System.Serializable]
public class UIEventTriggerTClass
{
    public DragEventType uiEventType;
    public List<EventCallBackClass> eventTriggerList = new List<EventCallBackClass>();
}

/// <summary>
/// SLua.CustomLuaClass
/// </summary>
[SLua.CustomLuaClass]
public class UIEventTriggerT : MonoBehaviour,
    IBeginDragHandler,
    IDragHandler,
    IDropHandler,
    IEndDragHandler,
    IPointerDownHandler,
    IPointerUpHandler,
    IScrollHandler
{
    public DragEventType uiEventType;
    public List<UIEventTriggerTClass> triggerEventList = new List<UIEventTriggerTClass>();//事件回调类
    /// <summary>
    /// Hold time in seconds before the one-shot long-press callback fires.
    /// </summary>
    private float pressTime = 0.2f;//长按时间
    private float pressTotalTime;
    private bool isDown;
    private bool isUP;
    private bool isBeginDrag;
    private bool isPressLong;
    /// <summary>
    /// Period of the repeating press; pressConTotalTime starts at this value so the first repeat
    /// fires on the first held frame.
    /// </summary>
    private float pressContinuousTime = 0.2f;
    private float pressConTotalTime = 0.2f;
    private bool isCallPressEvent;

    //事件
    public GameObjectPointerEventAction onBeginDrag;
    public GameObjectPointerEventAction onDrag;
    public GameObjectPointerEventAction onDrop;
    public GameObjectPointerEventAction onEndDrag;
    public GameObjectAction onLongPress;
    public GameObjectAction onUp;
    public GameObjectPointerEventAction onScroll;
    public GameObjectAction onLongContinuousPress;

    public static UIEventTriggerT Get(GameObject go)
    {
        UIEventTriggerT listener = go.GetComponent<UIEventTriggerT>();
        if (listener == null)
            listener = go.AddComponent<UIEventTriggerT>();
        return listener;
    }

    void Update()
    {
        // With a 0.016s frame after pointer down, pressConTotalTime becomes 0.216, so
        // OnLongContinuousPress fires at once and the counter resets; it then repeats every 0.2s,
        // and OnLongPress fires once when pressTotalTime reaches 0.2s.
        if(isDown && !isBeginDrag)
        {
            pressTotalTime += Time.deltaTime;
            if(pressTotalTime - pressTime >= 0 && !isPressLong)
            {
                isPressLong = true;
                isCallPressEvent = false;
            }
        }
        else if(isDown && isBeginDrag)
        {
            // Dragging cancels the pending long press and restarts the hold timer, so after
            // OnEndDrag a still-held pointer needs the full 0.2s again.
            if(isPressLong)
            {
                isPressLong = false;
            }
            pressTotalTime = 0;
        }
        else if(isUP)
        {
            // isUP stays true after release, so these resets repeat each frame until the next
            // pointer down.
            if (isPressLong)
            {
                isPressLong = false;
            }
            pressTotalTime = 0;
            pressConTotalTime = 0.2f;
        }

        if (isPressLong && !isCallPressEvent)
        {
            // isPressLong stays set after firing, so the long press fires once per hold; it clears
            // on release or drag.
            isCallPressEvent = true;
            pressTotalTime = 0;
            OnLongPress();
        }

        if (isDown && !isBeginDrag)
        {
            pressConTotalTime += Time.deltaTime;
            if (pressConTotalTime - pressContinuousTime >= 0)
            {
                OnLongContinuousPress();//长按持续
                pressConTotalTime = 0;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Set before the callbacks so Update stops the press timers from this frame on.
        isBeginDrag = true;
        if (onBeginDrag != null)
        {
            onBeginDrag(gameObject, eventData);
            // The guide manager is told only when a script delegate handled the drag.
            GuideManager.Instance.DragUICallBack();
        }

        if (IsSelectEventType(DragEventType.BeginDrag, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.BeginDrag).eventTriggerList);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, eventData);
        }

        if (IsSelectEventType(DragEventType.Drag, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.Drag).eventTriggerList);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isBeginDrag = false;

        if (onEndDrag != null)
        {
            onEndDrag(gameObject, eventData);
        }

        if (IsSelectEventType(DragEventType.EndDrag, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.EndDrag).eventTriggerList);
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (onDrop != null)
        {
            onDrop(gameObject, eventData);
        }

        if (IsSelectEventType(DragEventType.Drop, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.Drop).eventTriggerList);
        }
    }

    public void OnLongPress()
    {
        if (onLongPress != null)
        {
            onLongPress(gameObject);
        }

        if (IsSelectEventType(DragEventType.LongPress, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.LongPress).eventTriggerList);
        }
    }

    public void OnLongContinuousPress()
    {
        if (onLongContinuousPress != null)
        {
            onLongContinuousPress(gameObject);
        }

        if (IsSelectEventType(DragEventType.LongContinuousPress, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.LongContinuousPress).eventTriggerList);
        }
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        // Pointer down only starts the timers in Update; no callback runs here.
        isDown = true;
        isUP = false;
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // Pointer up calls only the onUp delegate; it has no serialized event type.
        isUP = true;
        isDown = false;
        if (onUp != null)
        {
            onUp(gameObject);
        }
    }

    public void OnScroll(PointerEventData eventData)
    {
        if (onScroll != null)
        {
            onScroll(gameObject, eventData);
        }

        if (IsSelectEventType(DragEventType.Scroll, (int)uiEventType))
        {
            CallBack(GetEventClass(DragEventType.Scroll).eventTriggerList);
        }
    }

    private void CallBack(List<EventCallBackClass> eventCallBackList)
    {
        // The method name is the last '/' segment of eventName, bound on the entry's
        // monoBehaviour; entries without one are skipped.
        for (int i = 0; i < eventCallBackList.Count; i++)
        {
            if (eventCallBackList[i].monoBehaviour == null)
            {
                continue;
            }
            string[] strArray = eventCallBackList[i].eventName.Split(new char[] { '/' });
            CallBackHandler evt = System.Delegate.CreateDelegate(typeof(CallBackHandler), eventCallBackList[i].monoBehaviour, strArray[strArray.Length - 1]) as CallBackHandler;
            if (evt != null)
            {
                evt();
            }
        }
    }

    private bool IsSelectEventType(DragEventType eventType, int selectCount)
    {
        // Type value n is selected when bit 1 << n is set in uiEventType.
        int type = (int)eventType;
        type = 1 << type;
        if ((type & selectCount) == type)
        {
            return true;
        }
        return false;
    }

    private UIEventTriggerTClass GetEventClass(DragEventType eventType)
    {
        UIEventTriggerTClass eventTriggerClass = null;
        for (int i = 0; i < triggerEventList.Count; i++)
        {
            if (triggerEventList[i].uiEventType == eventType)
            {
                eventTriggerClass = triggerEventList[i];
            }
        }
        return eventTriggerClass;
    }
}
