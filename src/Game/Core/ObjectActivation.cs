/*
 * Sets a GameObject and each of its descendants to one active state, reusing a single static
 * Transform list for the child search.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Game.Core
{
    public static class ObjectActivation
    {
        private static List<Transform> transformBuffer = new List<Transform>();

        internal static void SetActiveRecursively(GameObject target, bool active)
        {
            if (null == target)
            {
                return;
            }

            target.SetActive(active);
            SetChildrenActive(target, active);
        }

        internal static bool IsActiveSelf(GameObject target)
        {
            return target.activeSelf;
        }

        /// <summary>
        /// With true, GetComponentsInChildren also returns inactive children and the target's own
        /// Transform, so the target is set a second time. The buffer is emptied afterwards so it
        /// keeps no Transform references between calls.
        /// </summary>
        private static void SetChildrenActive(GameObject target, bool active)
        {
            transformBuffer.Clear();
            target.GetComponentsInChildren<Transform>(true, transformBuffer);
            for (int i = 0; i < transformBuffer.Count; i++)
            {
                transformBuffer[i].gameObject.SetActive(active);
            }

            transformBuffer.Clear();
        }
    }
}
