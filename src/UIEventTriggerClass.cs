/*
 * A serializable pairing of one trigger event type with its list of callback entries.
 */
using System.Collections.Generic;
using System;
using Game.Core;

[Serializable]
public class UIEventTriggerClass
{
    public TriggerEventType uiEventType;
    public List<EventCallBackClass> eventTriggerList = new List<EventCallBackClass>();
}
