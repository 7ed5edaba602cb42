// Engine stand-in (Unity is not rebuilt): one vertex of a UI mesh.
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;

        /// <summary>A white vertex at the origin facing the viewer.</summary>
        public static UIVertex simpleVert
        {
            get
            {
                UIVertex vert = new UIVertex();
                vert.normal = Vector3.back;
                vert.color = new Color32(255, 255, 255, 255);
                return vert;
            }
        }
    }
}
