// Stands in for the Unity engine's rendering, sound, camera, input and UI, which are not on this
// machine. Nothing is drawn or played: what would be seen or heard is printed as one line.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class TrailRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        public bool useWorldSpace;
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[0];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip);
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Console.WriteLine(gameObject.name + " animator: trigger " + name);
    }

    /// <summary>
    /// An orthographic camera on a 720 x 1280 pixel screen, whose height spans 10 units.
    /// </summary>
    public class Camera : Behaviour
    {
        const float orthographicSize = 5;
        const int pixelWidth = 720, pixelHeight = 1280;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float Unit => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * Unit, c.y + (p.y - pixelHeight / 2f) * Unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Unit + pixelWidth / 2f, (p.y - c.y) / Unit + pixelHeight / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y)), transform.forward);
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>
    /// The host sets the pointer for each frame; presses and releases are worked out between frames.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonHeld;
        /// <summary>
        /// The array is always empty, so touchCount is always 0. Unity reports each finger on a
        /// touch screen.
        /// </summary>
        static readonly Touch[] touches = new Touch[0];
        static bool held, wasHeld;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>
        /// The button argument is ignored: every button number reads the one held flag. Unity
        /// tracks buttons 0, 1 and 2 separately.
        /// </summary>
        public static bool GetMouseButton(int button) => held;

        public static bool GetMouseButtonDown(int button) => held && !wasHeld;

        public static bool GetMouseButtonUp(int button) => !held && wasHeld;

        internal static void NextFrame()
        {
            wasHeld = held;
            held = buttonHeld;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown;

        public string text { get => shown; set => shown = Engine.Show(this, shown, value); }
    }

    public class Image : Behaviour
    {
        Sprite shown;

        public Sprite sprite { get => shown; set => shown = Engine.Show(this, shown, value); }
    }
}
