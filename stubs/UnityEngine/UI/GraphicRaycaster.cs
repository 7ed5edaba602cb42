// Engine stand-in (Unity is not rebuilt): hits a screen point against the graphics of its canvas
// that are raycast targets, contain the point and are not turned away by a raycast filter; the
// later a graphic is drawn, the higher its depth.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override Camera eventCamera
        {
            get
            {
                Canvas canvas = GetComponent<Canvas>();
                return canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Camera camera = eventCamera;
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                Graphic graphic = graphics[i];
                if (!graphic.raycastTarget
                    || !RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, eventData.position, camera)
                    || !graphic.Raycast(eventData.position, camera))
                {
                    continue;
                }
                RaycastResult result = new RaycastResult();
                result.gameObject = graphic.gameObject;
                result.module = this;
                result.depth = i;
                result.index = resultAppendList.Count;
                result.screenPosition = eventData.position;
                result.worldPosition = graphic.transform.position;
                resultAppendList.Add(result);
            }
        }
    }
}
