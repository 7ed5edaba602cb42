/*
 * Draws a colored overlay over this graphic's rect with a rectangular hole over a target
 * RectTransform, and lets clicks through only inside that target. Each frame, DoUpdate copies the
 * target's position and 90% of its size into center and size and marks the graphic dirty.
 * OnPopulateMesh then builds four quads around the hole.
 */
using UnityEngine;
using UnityEngine.UI;

[SLua.CustomLuaClass]
public class GuideHighlightMask: MaskableGraphic, ICanvasRaycastFilter
{
	public RectTransform arrow;
	
	//	把目标节点传过来   
	public void SetArrow(Transform arrowRT)
	{
		// If the transform has no RectTransform, the previous target is kept.
		if(arrowRT.GetComponent<RectTransform>() != null)
		{
			arrow = arrowRT.GetComponent<RectTransform>();
		}
	}
	
	/// <summary>
	/// center and size describe the hole in this graphic's mesh coordinates; these defaults apply
	/// until a target is set.
	/// </summary>
	public Vector2 center = Vector2.zero;
	public Vector2 size = new Vector2(100, 100);
	
	public void DoUpdate()
	{
		if (!arrow)
			return;   
		if (arrow && (center != arrow.anchoredPosition || size != arrow.sizeDelta))
		{
			center = arrow.anchoredPosition;
			//超出箭头范围
			size = new Vector2(arrow.rect.width, arrow.rect.height)*0.9f;   //箭头缩放比例
			// Marking the graphic dirty makes the UI rebuild the mesh through OnPopulateMesh.
			SetAllDirty();
		}
	}
	//范围过滤
	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		// Without a target the whole mask blocks raycasts; points over the target return false so
		// they reach the UI beneath.
		if (!arrow)
			return true;
		return !RectTransformUtility.RectangleContainsScreenPoint(arrow, sp, eventCamera);
	}
	//画出阴影
	protected override void OnPopulateMesh(VertexHelper vbo)
    {
        // rois is this rect as (left, bottom, right, top) around the pivot; width 1000 with pivot
        // 0.5 spans -500 to 500.
        Vector4 rois = new Vector4(-rectTransform.pivot.x * rectTransform.rect.width, -rectTransform.pivot.y * rectTransform.rect.height, (1 - rectTransform.pivot.x) * rectTransform.rect.width, (1 - rectTransform.pivot.y) * rectTransform.rect.height);
		// rectTo is the hole in the same (left, bottom, right, top) layout.
		Vector4 rectTo = new Vector4(center.x - size.x / 2, center.y - size.y / 2, center.x + size.x * 0.5f, center.y + size.y * 0.5f);
		
		
		vbo.Clear();

        // The sixteen vertices form four quads: a full-height left strip, a strip above the hole,
        // a full-height right strip, and a strip below it.
        UIVertex vert = UIVertex.simpleVert;
        vert.position = new Vector2(rois.x, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rois.x, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rectTo.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rectTo.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rois.z, rois.w);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rois.z, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.x, rectTo.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rectTo.y);
        vert.color = color;
        vbo.AddVert(vert);

        vert.position = new Vector2(rectTo.z, rois.y);
        vert.color = color;
        vbo.AddVert(vert);

        // Each group of four vertices becomes two triangles, eight in all.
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
