/*
 * Lists every public, parameterless, void instance method on a GameObject's MonoBehaviours as
 * pairs of component and method name. A fixed set of Unity message names and setter- or
 * getter-style names is left out. The list is flat and built in component order, so the same
 * method name on two components gives two entries. A GameObject with no match gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game.Core
{
    public static class EventCallbackCollector
    {
        public static List<EventCallBackClass> CollectEventCallbacks(GameObject go)
        {
            List<EventCallBackClass> list = new List<EventCallBackClass>();
            var coms = go.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour com in coms)
            {
                // Unity's overloaded == reports a missing script or destroyed component as null,
                // so that slot is skipped before reflection.
                if (com == null)
                {
                    continue;
                }
                var type = com.GetType();

                // Inherited public methods are included too, so parameterless void methods from
                // MonoBehaviour itself, such as CancelInvoke or StopAllCoroutines, also appear in
                // the result.
                var typeMethod = type.GetMethods(BindingFlags.Public | BindingFlags.Instance);
                foreach (MethodInfo method in typeMethod)
                {
                    var paramArray = method.GetParameters();
                    // Property setters (set_X) always take a value, so this check already drops
                    // them.
                    if (paramArray.Length > 0)
                    {
                        continue;
                    }
                    if (method.ReturnType == typeof(void))
                    {
                        var methodName = method.Name;
                        //排除部分方法
                        if (methodName == "Update")
                        {
                            continue;
                        }
                        if (methodName == "LateUpdate")
                        {
                            continue;
                        }
                        if (methodName == "OnMouseDown")
                        {
                            continue;
                        }
                        if (methodName == "OnMouseUp")
                        {
                            continue;
                        }
                        if (methodName == "OnMouseDrag")
                        {
                            continue;
                        }
                        if (methodName == "OnMouseOver")
                        {
                            continue;
                        }
                        // The prefix checks are case-sensitive: a public void SetSpeed() is
                        // skipped, while a public void Fire() on the same component is listed.
                        if (methodName.StartsWith("Set"))
                        {
                            continue;
                        }
                        if (methodName.StartsWith("set"))
                        {
                            continue;
                        }
                        if (methodName.StartsWith("get"))
                        {
                            continue;
                        }
                        EventCallBackClass itemInfo = new EventCallBackClass();
                        itemInfo.monoBehaviour = com;
                        itemInfo.eventName = methodName;
                        list.Add(itemInfo);
                    }
                }
            }
            return list;
        }
    }
}
