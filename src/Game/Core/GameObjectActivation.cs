/*
 * Static wrappers that set a GameObject's own active flag or read whether it is active in the
 * hierarchy.
 */
using Localization;

namespace Game.Core
{
    public static class GameObjectActivation
    {
        internal static void SetActive(UnityEngine.GameObject gameObject, bool active) { gameObject.SetActive(active); }

        internal static bool IsActiveInHierarchy(UnityEngine.GameObject gameObject) { return gameObject.activeInHierarchy; }
    }
}
