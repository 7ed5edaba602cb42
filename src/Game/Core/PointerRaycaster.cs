/*
 * Checks whether a screen point is over UI by raycasting through the current EventSystem, reusing
 * one PointerEventData and one result list across calls. The event data is rebuilt only when
 * EventSystem.current changes. Every query clears the shared list first, so a later call
 * overwrites earlier hits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.Core
{
    public class PointerRaycaster
    {
        private EventSystem eventSystem;
        private PointerEventData eventData;

        public static readonly PointerRaycaster Instance = new PointerRaycaster();

        List<RaycastResult> results = new List<RaycastResult>();

        private bool IsUI(int id)
        {
            EventSystem system = UnityEngine.EventSystems.EventSystem.current;
            // True only when the EventSystem has a selected object and the given pointer id is
            // over a UI object.
            return system.currentSelectedGameObject != null && system.IsPointerOverGameObject(id);
        }

        public bool HasMouseUiHit()
        {
            EventSystem eventSystem = UnityEngine.EventSystems.EventSystem.current;
            if (eventSystem == null)
            {
                Debug.Log("场景上没有EventSystem");
                return false;
            }
            if (this.eventSystem != eventSystem)
            {
                this.eventData = new PointerEventData(eventSystem);
                this.eventSystem = eventSystem;
            }
            // Only x and y of the mouse position are used. RaycastAll queries every active
            // raycaster, so a hit from any of them counts.
            this.eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            this.results.Clear();
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(this.eventData, this.results);
            return this.results.Count > 0;
        }

        private bool IsUI(Canvas canvas, Vector2 point)
        {
            EventSystem eventSystem = UnityEngine.EventSystems.EventSystem.current;
            if (eventSystem == null)
            {
                Debug.Log("场景上没有EventSystem");
                return false;
            }
            if (canvas == null)
            {
                Debug.Log("canvas不能为空Event");
                return false;
            }
            if (this.eventSystem != eventSystem)
            {
                this.eventData = new PointerEventData(eventSystem);
                this.eventSystem = eventSystem;
            }
            this.eventData.position = point;

            // Only this canvas's GraphicRaycaster is queried, with point in screen coordinates.
            GraphicRaycaster gr = canvas.gameObject.GetComponent<GraphicRaycaster>();
            this.results.Clear();
            gr.Raycast(this.eventData, results);
            return this.results.Count > 0;
        }



    }
}
