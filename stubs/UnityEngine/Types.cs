// Stand-in for the Unity engine: values, input, IMGUI, audio, physics and the other engine types
// that the game's scripts call, with only the members they use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public float sqrMagnitude { get { return Dot(this, this); } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
        /// <summary>
        /// A zero vector gives NaN components here, where Unity sets a too-short vector to zero.
        /// </summary>
        public void Normalize() { this = this * (1 / magnitude); }
        public override string ToString() { return $"({x + 0f:0.0}, {y + 0f:0.0}, {z + 0f:0.0})"; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The angles are kept exactly as given, while Unity builds a rotation and returns
        /// eulerAngles wrapped into 0 to 360.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Rect(Rect r) : this(r.x, r.y, r.width, r.height) { }
        public float xMax { get { return x + width; } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Clamp(float v, float min, float max) { return Math.Max(min, Math.Min(max, v)); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
        public static float InverseLerp(float a, float b, float v) { return a == b ? 0 : Clamp((v - a) / (b - a), 0, 1); }
        public static float DeltaAngle(float a, float b) { float d = ((b - a) % 360 + 360) % 360; return d > 180 ? d - 360 : d; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int d = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : d; }
        public static float GetFloat(string key, float d = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : d; }
        public static void SetInt(string key, int v) { values[key] = v; }
        public static void SetFloat(string key, float v) { values[key] = v; }
        /// <summary>
        /// Values stay in memory only, whereas Unity writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Report("open " + url); }

        public static void Quit()
        {
            Engine.Report("quit");
            Engine.bQuit = true;
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public enum KeyCode { Escape }

    // Input for one frame, set by the host: names of keys and buttons ("Escape", "Fire1", mouse
    // buttons "0" and "1") going down, held and up; the mouse position counts from the bottom.
    public static class Input
    {
        public static HashSet<string> down = new HashSet<string>(), held = new HashSet<string>(), up = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetButtonDown(string s) { return down.Contains(s); }
        public static bool GetMouseButtonDown(int i) { return down.Contains(i.ToString()); }
        public static bool GetMouseButton(int i) { return held.Contains(i.ToString()); }
        public static bool GetMouseButtonUp(int i) { return up.Contains(i.ToString()); }
        public static float GetAxis(string s) { return axes.TryGetValue(s, out float f) ? f : 0; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter, LowerCenter }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public TextAnchor alignment;
    }

    // What one IMGUI call drew, for the host to show.
    public class GUIControl
    {
        public string kind, text, style, texture;
        public Rect rect;
    }

    // A button is pressed when this frame's click lies inside it; the first one takes the click.
    public static class GUI
    {
        public static Color color = Color.white;
        public static List<GUIControl> controls = new List<GUIControl>();
        internal static bool bUsed;

        static bool Draw(string kind, Rect r, string text, GUIStyle style, Texture tex, bool bPressed)
        {
            controls.Add(new GUIControl { kind = kind, rect = r, text = text, style = style?.name, texture = tex?.name });
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            bPressed &= !bUsed && x >= r.x && x <= r.xMax && y >= r.y && y <= r.y + r.height;
            bUsed |= bPressed;
            return bPressed;
        }

        public static void Label(Rect r, string text, GUIStyle style) { Draw("label", r, text, style, null, false); }
        public static void DrawTexture(Rect r, Texture tex) { Draw("texture", r, null, null, tex, false); }
        /// <summary>
        /// The click counts as soon as the mouse goes down, while a Unity button reports a click
        /// when the mouse is released over it.
        /// </summary>
        public static bool Button(Rect r, string text, GUIStyle style) { return Draw("button", r, text, style, null, Input.GetMouseButtonDown(0)); }
        public static bool RepeatButton(Rect r, string text, GUIStyle style) { return Draw("button", r, text, style, null, Input.GetMouseButton(0)); }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { Engine.Report("sound " + clip?.name); }
    }

    public class Material : Object
    {
        public Texture mainTexture;

        /// <summary>
        /// The property name is ignored and every texture goes to mainTexture; Unity sets only the
        /// named property.
        /// </summary>
        public void SetTexture(string property, Texture tex) { mainTexture = tex; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    // A collider is a sphere of its radius at its object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CharacterController : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
        public bool isKinematic, useGravity, freezeRotation;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        // The nearest enabled collider on the ray, leaving out those that the ray starts in.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                Vector3 v = c.transform.position - origin;
                // The distance is the center's projection onto the ray, not the surface distance
                // Unity reports, and it is in true units only when direction has length 1, whereas
                // Unity normalizes the direction.
                float t = Vector3.Dot(v, direction), r2 = c.radius * c.radius;
                if (v.sqrMagnitude > r2 && t > 0 && v.sqrMagnitude - t * t <= r2 && t < hit.distance)
                {
                    hit = new RaycastHit { collider = c, distance = t };
                }
            }
            return hit.collider;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : UnityEngine.MonoBehaviour { }
    public class BloomOptimized : UnityEngine.MonoBehaviour { }
    public class ContrastStretch : UnityEngine.MonoBehaviour { }
    public class ScreenSpaceAmbientObscurance : UnityEngine.MonoBehaviour { }
    public class ScreenSpaceAmbientOcclusion : UnityEngine.MonoBehaviour { }
}
