// Stand-in for Unity's built-in components (UnityEngine): 2D colliders, renderers, sprites, audio,
// particles, animation and the camera. Nothing is drawn or heard: each keeps the state that the
// scripts set, for the host to read. Collider sizes and offsets are scene data that the host sets.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }

        // The collider's rectangle in world space: position plus offset, size times scale.
        internal void Bounds(out float minX, out float minY, out float maxX, out float maxY)
        {
            Vector3 scale = transform.lossyScale, position = transform.position;
            float cx = position.x + offset.x * scale.x, cy = position.y + offset.y * scale.y;
            float hw = System.Math.Abs(size.x * scale.x) / 2, hh = System.Math.Abs(size.y * scale.y) / 2;
            minX = cx - hw; maxX = cx + hw; minY = cy - hh; maxY = cy + hh;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
    }

    public class Sprite : Object { }

    public class RuntimeAnimatorController : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
    }

    // A plain fixed mapping: one world unit per screen pixel, the screen's origin at the world's
    // origin, and the depth measured from the camera's z.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (!go.destroyed && go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (!(camera is null) && camera.enabled) return camera;
                    }
                return null;
            }
        }

        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float orthographicSize { get; set; } = 5;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, transform.position.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, position.z - transform.position.z);
        }
    }
}
