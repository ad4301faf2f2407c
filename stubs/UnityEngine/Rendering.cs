// Stand-in for Unity's rendering, audio, animation and terrain types. Nothing is drawn or played:
// each type holds the values the scripts set, and Texture2D holds real pixels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object { }
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }
    public class Cubemap : Texture { }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        /// <summary>Unity's import setting; a texture that is not readable refuses GetPixels32.</summary>
        public bool isReadable { get; set; } = true;
        public Texture2D(int width, int height)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge pixel in this stub, whereas
        /// Unity clamps or repeats them according to the texture's wrap mode. GetPixelBilinear
        /// below samples through GetPixel, so it clamps as well.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public Color32[] GetPixels32()
        {
            if (!isReadable) throw new UnityException("Texture '" + name + "' is not readable, the texture memory can not be accessed from scripts.");
            return Array.ConvertAll(pixels, c => (Color32)c);
        }
        // u and v in 0..1, sampled between the four nearest pixel centres.
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
            float tx = fx - x0, ty = fy - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot argument is dropped here, while Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = Color.white;
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        // The renderer's own material, made on first use when none is set.
        public Material material
        {
            // Once sharedMaterial is set, this returns and changes that same material. Unity
            // instead clones a shared material on first access, so that changes stay on this
            // renderer.
            get { return sharedMaterial ?? (sharedMaterial = new Material { name = name + " (Instance)" }); }
            set { sharedMaterial = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public enum DepthTextureMode { None = 0, Depth = 1 }

    public class Camera : Behaviour
    {
        public float far = 1000f;
        public DepthTextureMode depthTextureMode;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public int cullingMask = -1;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static Texture customReflection;
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f);
        public static Rendering.AmbientMode ambientMode;
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
        public static Color ambientSkyColor;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public class Terrain : Behaviour
    {
        public enum MaterialType { BuiltInLegacyDiffuse = 1, Custom = 3 }
        public float basemapDistance;
        public float detailObjectDensity;
        public float detailObjectDistance;
        public MaterialType materialType;
        public Material materialTemplate;
        public bool drawTreesAndFoliage = true;
    }

    public class ParticleSystem : Component
    {
        public float startSpeed;
        public float startSize;
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
    }

    public class GUITexture : Behaviour { }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1 }
}
