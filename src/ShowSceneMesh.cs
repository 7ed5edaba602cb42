/*
 * Because of ExecuteInEditMode, Awake also runs in the editor. It subscribes ShowObject to the
 * static SideEvents.OnLeftSide event and records the transform's direct children. OnDestroy
 * removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using Callbacks;

/// <summary>
///     显示mesh场景
/// </summary>
[ExecuteInEditMode]
public class ShowSceneMesh : MonoBehaviour
{
    private bool isLeft; //only in judge side

    private Transform tr;

    private List<Transform> childList = new List<Transform>();
    private bool showLeft;

    private void Awake()
    {
        // Paired with the removal in OnDestroy, so the static event does not keep calling a
        // destroyed component.
        Game.Core.SideEvents.OnLeftSide += ShowObject;
        tr = transform;
        var psNum = tr.childCount;
        childList.Clear();
        for (var j = 0; j < psNum; j++)
        {
            var child = tr.GetChild(j);
            // Unity's bool conversion also treats a destroyed child as false.
            if (!(child) || child == null)
            {
                continue;
            }

            childList.Add(child);
        }
    }

    private void OnDestroy()
    {
        Game.Core.SideEvents.OnLeftSide -= ShowObject;
    }

    private void ShowObject(int playerID, Vector3 basePosition)
    {
        if (childList.Count <= 0)
        {
            return;
        }
    }

    private void Show(GameObject go)
    {
        if (!(go))
        {
            return;
        }

        go.SetActive(true);
    }
}
