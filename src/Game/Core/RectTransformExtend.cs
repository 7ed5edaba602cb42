/*
 * Stores position, size and stretch insets and applies them to its own RectTransform according to
 * anchorsType, once at Start when enableSet is on. The public methods apply values on demand
 * through the RectTransformLayout extension methods. The extensions write anchoredPosition,
 * offsetMin/offsetMax and sizes with the current anchors, so the pivot is kept. Each size and
 * offset is truncated to a whole number.
 */
using UnityEngine;
using Game.Core;
using SLua;
using UnityEngine.UI;

/// <summary>
/// RectTransform扩展 其中Pivot保持不变
/// </summary>
[CustomLuaClass]
public class RectTransformExtend : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by IsHasRectTransform and stays null until the first call that needs it.
    /// </summary>
    RectTransform rectTransform;

    /// <summary>
    /// 左
    /// </summary>
    public float stretchLeft;

    /// <summary>
    /// 上
    /// </summary>
    public float stretchTop;

    /// <summary>
    /// 右
    /// </summary>
    public float stretchRight;

    /// <summary>
    /// 下
    /// </summary>
    public float stretchBottom;

    /// <summary>
    /// 坐标 x,y
    /// </summary>
    public float posX, posY;

    /// <summary>
    /// 大小 width,hight
    /// </summary>
    public float width, hight;


    /// <summary>
    /// 是否敢执行
    /// </summary>
    public bool enableSet = true;


    /// <summary>
    /// 描点类型
    /// </summary>
    public AnchorsPreset anchorsType = AnchorsPreset.None;

    private void Start()
    {
        EnableStart();
    }

    /// <summary>
    /// enableSet is read only here, at Start; the public setters below ignore it.
    /// </summary>
    private void EnableStart()
    {
        if (enableSet)
        {
            Set();
        }
    }

    private void Set()
    {
        // The nine 锚点位置 presets use posX, posY, width and hight. Each stretch group uses one
        // stretch pair plus one position and one size. None or any other value leaves the
        // RectTransform untouched.
        switch (anchorsType)
        {
            case AnchorsPreset.锚点位置left:
            case AnchorsPreset.锚点位置leftTop:
            case AnchorsPreset.锚点位置leftBottom:
            case AnchorsPreset.锚点位置middle:
            case AnchorsPreset.锚点位置middleTop:
            case AnchorsPreset.锚点位置middleBottom:
            case AnchorsPreset.锚点位置right:
            case AnchorsPreset.锚点位置rightTop:
            case AnchorsPreset.锚点位置rightBottom:
                SetLeftMiddleRight(posX, posY, width, hight);
                break;
            case AnchorsPreset.靠左右拉伸:
            case AnchorsPreset.靠左右Bottom不拉伸:
            case AnchorsPreset.靠左右Top不拉伸:
                StretchLeftCenterRight();
                break;
            case AnchorsPreset.靠上下拉伸:
            case AnchorsPreset.靠上下Left不拉伸:
            case AnchorsPreset.靠上下Right不拉伸:
                StretchBottomMiddleTop();
                break;
            case AnchorsPreset.锚点位置拉伸:
                SetStretchStretch();
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// 锚点位置 位置与宽高
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    /// <param name="width"></param>
    /// <param name="hight"></param>
    public void SetLeftMiddleRight(float posX, float posY, float width, float hight)
    {
        if (!IsHasRectTransform) return;
        rectTransform.ApplyPositionAndSize(posX, posY, width, hight);
    }

    /// <summary>
    /// Only posX comes from the argument; posY, width and hight come from the stored fields.
    /// </summary>
    public void SetPosX(float posX)
    {
        if (!IsHasRectTransform) return;
        rectTransform.ApplyPositionAndSize(posX, posY, width, hight);
    }

    /// <summary>
    /// 设置为左右拉伸 中心固定 不受柱子拉伸
    /// </summary>
    public void StretchLeftCenterRight()
    {
        if (!IsHasRectTransform) return;
        rectTransform.ApplyHorizontalStretch(posX, stretchTop, width, stretchBottom);
    }
    /// <summary>
    /// 设置为顶部拉伸 顶部固定 不受柱子拉伸
    /// </summary>
    public void StretchBottomMiddleTop()
    {
        if (!IsHasRectTransform) return;
        rectTransform.ApplyVerticalStretch(stretchLeft, stretchRight, posY, hight);
    }

    public void SetStretchStretch()
    {
        if (!IsHasRectTransform) return;
        // The stored stretch values are passed as they are, as in the overload below.
        rectTransform.ApplyFullStretch(stretchLeft, stretchBottom, stretchRight, stretchTop);
    }

    /// <summary>
    /// 设置为上下左右 拉伸
    /// </summary>
    /// <param name="left"></param>
    /// <param name="bottom"></param>
    /// <param name="right"></param>
    /// <param name="top"></param>
    public void SetStretchStretch(float left, float bottom, float right, float top)
    {
        if (!IsHasRectTransform) return;
        // ApplyFullStretch negates right and top itself, so callers pass plain inset distances.
        rectTransform.ApplyFullStretch(left, bottom, right, top);
    }

    /// <summary>
    /// 设置高宽  设置坐标
    /// </summary>
    /// <param name="widthHight"></param>
    /// <param name="pos"></param>
    public void SetWidthHight(Vector2 widthHight, Vector3 pos)
    {
        if (!IsHasRectTransform) return;
        rectTransform.SetPositionAndSize(widthHight, pos);
    }

    /// <summary>
    ///  设置高宽  不设置坐标
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public void SetWidthHeight(float width, float height)
    {
        if (!IsHasRectTransform) return;
        rectTransform.ApplySize(width, height);
    }



    /// <summary>
    /// Looks up the RectTransform on first use and caches it. Every setter returns without change
    /// when none is found.
    /// </summary>
    bool IsHasRectTransform
    {
        get
        {
            if (rectTransform == null)
            {
                rectTransform = gameObject.GetComponent<RectTransform>();
            }
            if (rectTransform == null)
            {
                return false;
            }
            return true;
        }
    }
}

namespace Game.Core
{
    [CustomLuaClass]
    public static class RectTransformLayout
    {
        /// <summary>
        /// Position is set first and size afterwards with the current anchors, which keeps the
        /// pivot where anchoredPosition put it. Sizes are cut to int, so width 120.8 becomes 120
        /// and -3.9 becomes -3.
        /// </summary>
        public static void ApplyPositionAndSize(this RectTransform rect, float posX, float posY, float width, float height)
        {

            rect.anchoredPosition = new Vector2(posX, posY);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (int)width);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (int)height);
        }

        /// <summary>
        /// Sets the bottom and top insets, with stretchTop negated into offsetMax.y (stretchTop 10
        /// gives -10), then moves the x position and sets the width.
        /// </summary>
        public static void ApplyHorizontalStretch(this RectTransform rect, float posX, float stretchTop, float width, float stretchBottom)
        {
            rect.offsetMin = new Vector2((int)rect.offsetMin.x, (int)stretchBottom);
            rect.offsetMax = new Vector2((int)rect.offsetMax.y, -(int)stretchTop);
            rect.anchoredPosition = new Vector2(posX, rect.anchoredPosition.y);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (int)width);
        }

        /// <summary>
        /// stretchLeft 8 and stretchRight 8 give offsetMin.x 8 and offsetMax.x -8. The current
        /// vertical offsets are kept, then the y position and height are set.
        /// </summary>
        public static void ApplyVerticalStretch(this RectTransform rect, float stretchLeft, float stretchRight, float posY, float hight)
        {
            rect.offsetMin = new Vector2((int)stretchLeft, rect.offsetMin.y);
            rect.offsetMax = new Vector2(-(int)stretchRight, rect.offsetMax.y);
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, posY);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (int)hight);
        }

        /// <summary>
        /// For example, left 10, bottom 20, right 30 and top 40 give offsetMin (10, 20) and
        /// offsetMax (-30, -40), an inset of that many units from each anchor edge.
        /// </summary>
        public static void ApplyFullStretch(this RectTransform rect, float stretchLeft, float stretchBottom, float stretchRight, float stretchTop)
        {
            rect.offsetMin = new Vector2((int)stretchLeft, (int)stretchBottom);
            rect.offsetMax = new Vector2(-(int)stretchRight, -(int)stretchTop);
        }


        /// <summary>
        /// pos is a Vector3, so assigning it to anchoredPosition drops z.
        /// </summary>
        public static void SetPositionAndSize(this RectTransform rect, Vector2 widthHight, Vector3 pos)
        {
            rect.anchoredPosition = pos;
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (int)widthHight.x);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (int)widthHight.y);
        }

        /// <summary>
        /// Changes only the size along both axes and leaves anchoredPosition as it is.
        /// </summary>
        public static void ApplySize(this RectTransform rect, float widthHight, float hight)
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (int)widthHight);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (int)hight);

        }

    }
}
