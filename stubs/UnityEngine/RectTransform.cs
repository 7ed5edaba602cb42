// Engine stand-in (Unity is not rebuilt): UI rectangles and canvases.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Component
    {
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
