/*
 * Fills its own rect with color except for a rectangular hole that follows an arrow RectTransform,
 * and lets pointer events through only where the arrow is. Each frame, Update calls DoUpdate,
 * which copies the arrow's anchored position and a 90% size into center and size and marks the
 * graphic dirty. The rebuild then runs OnPopulateMesh, which draws four quads around that hole.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideMask : MaskableGraphic, ICanvasRaycastFilter
{
    public RectTransform arrow;
    public Vector2 center = Vector2.zero;
    public Vector2 size = new Vector2(100, 100);

    public GuideMask()
    {
    }

    /// <summary>
    /// Keeps the previous arrow when the given transform has no RectTransform.
    /// </summary>
    public void SetArrow(Transform arrowRT)
    {
        if (arrowRT.GetComponent<RectTransform>() != null)
        {
            arrow = arrowRT.GetComponent<RectTransform>();
        }
    }

    public void DoUpdate()
    {
        if (arrow && (center != arrow.anchoredPosition || size != new Vector2(arrow.rect.width, arrow.rect.height)))
        {
            center = arrow.anchoredPosition;
            // The hole is 90% of the arrow's rect: an arrow of 100 by 60 gives a hole of 90 by 54.
            size = new Vector2(arrow.rect.width, arrow.rect.height) * 0.9f;
            SetAllDirty();
        }
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Returns false inside the arrow's full rect, not the shrunken hole, so clicks there reach
        // what lies below while the rest of the mask blocks them.
        return !RectTransformUtility.RectangleContainsScreenPoint(arrow, sp, eventCamera);
    }

    protected override void OnPopulateMesh(VertexHelper vbo)
    {
        Vector4 brect = new Vector4();
        // brect holds this rect's edges relative to its pivot: a rect of 200 by 100 with pivot
        // (0.5, 0.5) gives (-100, -50, 100, 50).
        brect.x = -rectTransform.pivot.x * rectTransform.rect.width;
        brect.y = -rectTransform.pivot.y * rectTransform.rect.height;
        brect.z = (1 - rectTransform.pivot.x) * rectTransform.rect.width;
        brect.w = (1 - rectTransform.pivot.y) * rectTransform.rect.height;

        Vector4 rect = new Vector4();
        // center is taken as a point in this graphic's local space: center (0, 0) with size (40,
        // 20) gives (-20, -10, 20, 10).
        rect.x = center.x - size.x / 2;
        rect.y = center.y - size.y / 2;
        rect.z = center.x + size.x * 0.5f;
        rect.w = center.y + size.y * 0.5f;

        // Sixteen vertices are added as four quads (0-3, 4-7, 8-11, 12-15) around the hole, two
        // triangles each.
        vbo.Clear();
        UIVertex vert = UIVertex.simpleVert;

        //0
        vert.position = new Vector2(brect.x, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //1
        vert.position = new Vector2(brect.x, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //2
        vert.position = new Vector2(rect.x, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //3
        vert.position = new Vector2(rect.x, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //4
        vert.position = new Vector2(rect.x, rect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //5
        vert.position = new Vector2(rect.x, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //6
        vert.position = new Vector2(rect.z, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //7
        vert.position = new Vector2(rect.z, rect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //8
        vert.position = new Vector2(rect.z, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //9
        vert.position = new Vector2(rect.z, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //10
        vert.position = new Vector2(brect.z, brect.w);
        vert.color = color;
        vbo.AddVert(vert);

        //11
        vert.position = new Vector2(brect.z, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //12
        vert.position = new Vector2(rect.x, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //13
        vert.position = new Vector2(rect.x, rect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //14
        vert.position = new Vector2(rect.z, rect.y);
        vert.color = color;
        vbo.AddVert(vert);

        //15
        vert.position = new Vector2(rect.z, brect.y);
        vert.color = color;
        vbo.AddVert(vert);

        // The quads are the left strip, top middle, right strip and bottom middle, each split into
        // triangles (i, i+1, i+2) and (i+2, i+3, i).
        for (int i = 0; i < 16; i += 4)
        {
            vbo.AddTriangle(i, i + 1, i + 2);
            vbo.AddTriangle(i + 2, i + 3, i);
        }
    }

    private void Update()
    {
        DoUpdate();
    }

}
