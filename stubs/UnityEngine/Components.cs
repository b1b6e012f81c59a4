// Stand-in for Unity (which cannot run here): the engine's own components and assets, plain data without rendering or sound.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        // The inset, placed at the transform's position in screen proportions, contains the point.
        public bool HitTest(Vector2 screenPosition)
        {
            float left = transform.position.x * Screen.width + pixelInset.x;
            float bottom = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
                && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
        }
    }

    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera mainCamera => FindObjectOfType(typeof(Camera)) as Camera;
    }

    public class WaitForEndOfFrame { }
}
