// Stand-in for the engine's sound, animation, rendering, camera and legacy GUI components: state only, nothing drawn or heard.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Renderer : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            EngineHost.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary>The object's position is a fraction of the screen; the inset is placed from there in pixels.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            var place = transform.position;
            return new Rect(place.x * Screen.width + pixelInset.x, place.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }
}
