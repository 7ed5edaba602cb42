/*
 * Keeps one process-wide table from integer event ids to multicast callbacks, so every listener on
 * an id gets the same data object when Dispatch runs. Initialize creates the table and must run
 * before the other methods. Until then they fail inside their try blocks and only log an error.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Callbacks;
    using App;

    public class EventDispatcher
    {
        public static readonly EventDispatcher Instance = new EventDispatcher();
        private Dictionary<int, EventCallback> handlers;

        private EventDispatcher()
        {
        }

        public void Initialize()
        {
            this.handlers = new Dictionary<int, EventCallback>();
        }

        public void Clear()
        {
        }

        public void Shutdown()
        {
        }

        /// <summary>
        /// Subscribing the same callback twice adds it twice, so it runs twice per dispatch.
        /// </summary>
        public void Subscribe(int eventId, EventCallback callback)
        {
            try
            {
                if (this.handlers.ContainsKey(eventId))
                {
                    this.handlers[eventId] = (EventCallback) Delegate.Combine(this.handlers[eventId], callback);
                }
                else
                {
                    this.handlers.Add(eventId, callback);
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(string.Format(Localization.StringTable.hxy(), eventId, exception.Message));
            }
        }

        public void Unsubscribe(int eventId, EventCallback callback)
        {
            try
            {
                if (this.handlers.ContainsKey(eventId))
                {
                    // Removing the last callback leaves the id in the table with a null value,
                    // which Dispatch skips.
                    this.handlers[eventId] = (EventCallback) Delegate.Remove(this.handlers[eventId], callback);
                }
                else
                {
                    Debug.Log(string.Format(Localization.StringTable.hxz(), eventId));
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(string.Format(Localization.StringTable.hya(), eventId, exception.Message));
            }
        }

        public void Dispatch(int eventId, object data)
        {
            try
            {
                if (this.handlers.ContainsKey(eventId) && (this.handlers[eventId] != null))
                {
                    // If one listener throws, the remaining listeners for this dispatch do not
                    // run, and the exception is logged.
                    this.handlers[eventId](data);
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(string.Format(Localization.StringTable.hyb(), eventId, exception.Message));
            }
        }
    }
}
