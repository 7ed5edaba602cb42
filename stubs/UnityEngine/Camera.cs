// Engine stand-in (Unity is not rebuilt): cameras. Nothing is rendered; a camera keeps what the
// game sets, and its projection between the screen and the world is computed for real (looking
// along its forward axis, perspective or orthographic, over the screen's pixels).
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Depth = 3,
    }

    public class Camera : Behaviour
    {
        private float m_Aspect = -1f;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        [field: SerializeField]
        public float fieldOfView { get; set; } = 60f;
        [field: SerializeField]
        public float nearClipPlane { get; set; } = 0.3f;
        [field: SerializeField]
        public bool orthographic { get; set; }
        [field: SerializeField]
        public float orthographicSize { get; set; } = 5f;
        [field: SerializeField]
        public float depth { get; set; }
        [field: SerializeField]
        public int cullingMask { get; set; } = -1;
        [field: SerializeField]
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>Width over height of the screen unless set.</summary>
        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (float)pixelWidth / pixelHeight; }
            set { m_Aspect = value; }
        }

        /// <summary>x, y in pixels; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeightAt(local.z);
            float halfWidth = halfHeight * aspect;
            return new Vector3((local.x / halfWidth * 0.5f + 0.5f) * pixelWidth, (local.y / halfHeight * 0.5f + 0.5f) * pixelHeight, local.z);
        }

        /// <summary>position.z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x / pixelWidth - 0.5f) * 2f * halfWidth, (position.y / pixelHeight - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>From the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic)
            {
                return new Ray(near, transform.forward);
            }
            return new Ray(near, near - transform.position);
        }

        private float HalfHeightAt(float distance)
        {
            return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
        }
    }
}
