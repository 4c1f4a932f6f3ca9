// Stand-in for Unity's rendering, animation, audio, camera and collider parts. Nothing is drawn,
// played or simulated here: each part only keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each renderer, animator, audio and texture part keeps its fields but draws, plays and
    /// uploads nothing, unlike Unity.
    /// </summary>
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height)
        {
            this.width = Math.Max(width, 0);
            this.height = Math.Max(height, 0);
        }
        /// <summary>
        /// Pixels written here are discarded, unlike Unity, which stores them for Apply to upload.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }
    public struct Bounds
    {
        public Vector3 size;
    }
    /// <summary>A sprite of the given pixel size at 100 pixels a unit (placeholders are 100 x 100).</summary>
    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
        float pixelsPerUnit = 100f;
        public Bounds bounds { get { return new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) }; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // The texture and pivot are ignored, unlike Unity, so the sprite carries only its rect
            // and pixels-per-unit.
            return new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit, name = "Created" };
        }
    }
    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }
    public class Shader : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material(Shader shader) { }
        public Material(Material source) { color = source.color; name = source.name; }
        public void SetFloat(string property, float value) { }
        public void SetTexture(string property, Texture value) { }
    }

    public class Renderer : Component
    {
        public Material material = new Material((Shader)null);
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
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
        public void Play(string stateName) { }
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
        public void SetFloat(string name, float value) { }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() { }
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
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
