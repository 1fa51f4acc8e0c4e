// Stand-in for Unity's Camera: keeps its settings and maps screen, viewport and world points; renders nothing.
// An orthographic camera over the whole screen; its rotation is ignored.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

        // The first enabled camera tagged "MainCamera" on an active object, as in Unity; null when there is none.
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType(typeof(Camera)))
                    if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        private float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float u = UnitsPerPixel;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * u, p.y + (position.y - Screen.height / 2f) * u, p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float u = UnitsPerPixel;
            return new Vector3((position.x - p.x) / u + Screen.width / 2f, (position.y - p.y) / u + Screen.height / 2f, position.z - p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        // The aspect is always worked out from the screen and rect, so there is nothing to reset.
        public void ResetAspect() { }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }
}
