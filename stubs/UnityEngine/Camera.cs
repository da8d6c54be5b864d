// Stand-in for UnityEngine's Camera: plain settings and a plain perspective/orthographic viewport mapping.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.s_GameObjects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy || !go.IsLive) continue;
                    foreach (Component c in go.m_Components)
                    {
                        Camera cam = c as Camera;
                        if (cam != null && cam.enabled && !cam.m_Destroyed) return cam;
                    }
                }
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * l.z;
            // The width follows the screen's aspect only, whereas Unity's Camera uses its own
            // aspect and viewport rect, which this stub neither has nor applies.
            float w = h * Screen.width / Screen.height;
            if (h == 0f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(0.5f + l.x / (2f * w), 0.5f + l.y / (2f * h), l.z);
        }
    }
}
