// Stand-in for Unity (which cannot run here): the engine's own components and assets, plain data without rendering or sound.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object
    {
        public float length;
    }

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
        private bool playing;
        private int startFrame;

        // A clip that doesn't loop ends once its length in seconds has passed, a frame being 1/60 s.
        public bool isPlaying => playing && (loop || clip == null || (Engine.frameCount - startFrame) / 60f < clip.length);

        public void Play()
        {
            playing = true;
            startFrame = Engine.frameCount;
        }

        public void Stop() => playing = false;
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

        /// <summary>
        /// Any Camera found, with no tag check; Unity's main camera is the first enabled one tagged
        /// MainCamera.
        /// </summary>
        public static Camera mainCamera => FindObjectOfType(typeof(Camera)) as Camera;
    }

    public class WaitForEndOfFrame { }
}
