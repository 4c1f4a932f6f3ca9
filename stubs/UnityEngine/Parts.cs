// Stand-in for Unity's rendering, animation, audio, camera and collider parts. Nothing is drawn,
// played or simulated here: each part only keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height)
        {
            this.width = Math.Max(width, 0);
            this.height = Math.Max(height, 0);
            pixels = new Color[this.width * this.height];
        }
        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void Apply() { }
    }
    public struct Bounds
    {
        public Vector3 size;
    }
    /// <summary>A sprite of the given pixel size at 100 pixels a unit (placeholders are 100 x 100).</summary>
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect = new Rect(0, 0, 100, 100);
        public float pixelsPerUnit = 100f;
        public Bounds bounds { get { return new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) }; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = "Created" };
        }
    }
    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
        public void SetFloat(string property, float value) { properties[property] = value; }
        public float GetFloat(string property) { return properties.TryGetValue(property, out object v) ? (float)v : 0f; }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public void SetTexture(string property, Texture value) { properties[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material((Shader)null);
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public SpriteMaskInteraction maskInteraction;
    }
    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public int positionCount
        {
            get { return points.Count; }
            set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points.Clear(); points.AddRange(positions); }
    }
    public class SpriteMask : Renderer { public Sprite sprite; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string CurrentState { get; private set; }
        public float speed = 1f;
        public void Play(string stateName) { CurrentState = stateName; }
        public void Play(string stateName, int layer) { CurrentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop, isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = p - transform.position;
            float scale = Screen.height / (2f * orthographicSize);
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float scale = Screen.height / (2f * orthographicSize);
            return transform.position + new Vector3((s.x - Screen.width / 2f) / scale, (s.y - Screen.height / 2f) / scale, 0);
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;
    }
}
