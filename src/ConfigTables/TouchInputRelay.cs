/*
 * Relays press, release and drag events from UICameraEvent to handler chains held by one shared
 * instance. RegisterTouchEvents hooks HandlePress and HandleDrag. HandlePress sends a pressed
 * state to the press handlers and a released state to the release handlers. The add and remove
 * methods are synchronized on the instance, so concurrent registrations are serialized.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace ConfigTables
{
    public class TouchInputRelay
    {

        public static readonly ConfigTables.TouchInputRelay Instance = new ConfigTables.TouchInputRelay();
        TouchInputRelay() { }

        //点击此UI的监听
        Func<bool> pressHandlers;

        //取消此UI的监听
        Func<bool> releaseHandlers;

        //拖动此UI的监听
        Func<bool> dragHandlers;

        public void RegisterTouchEvents()
        {
            // Every call adds another subscription, so calling this twice runs every handler twice
            // per event.
            UICameraEvent.onPress += HandlePress;
            UICameraEvent.onDrag += HandleDrag;
        }

        public void ClearTouchEvents()
        {
        }

        //添加事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddPressHandler(Func<bool> value)
        {
            // Adding to a null delegate starts the chain, and removing the last handler returns it
            // to null, which the null checks in HandlePress and HandleDrag handle.
            pressHandlers += value;
        }
        //移除事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemovePressHandler(Func<bool> value)
        {
            pressHandlers -= value;
        }
        //添加事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddReleaseHandler(Func<bool> value)
        {
            releaseHandlers += value;
        }
        //移除事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveReleaseHandler(Func<bool> value)
        {
            releaseHandlers -= value;
        }
        //添加事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddDragHandler(Func<bool> value)
        {
            dragHandlers += value;
        }
        //移除事件监听
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveDragHandler(Func<bool> value)
        {
            dragHandlers -= value;
        }


        void HandlePress(GameObject go, bool state)
        {
            if (state)
            {
                // Every handler in the chain runs, but only the last one's bool is returned and it
                // is discarded. The touched object and drag delta are not passed on.
                if (pressHandlers != null)
                {
                    pressHandlers();
                }
            }
            else
            {
                if (releaseHandlers != null)
                {
                    releaseHandlers();
                }
            }
        }

        void HandleDrag(GameObject go, Vector2 delta)
        {
            if (dragHandlers != null)
            {
                dragHandlers();
            }
        }
    }
}
