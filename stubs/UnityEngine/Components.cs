// Stand-in for the Unity engine (UnityEngine): the components and assets the scripts use. Nothing is drawn or heard:
// renderers, text, audio and particles keep their values; the camera converts between screen and world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Reflection;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public enum FontStyle { Normal }

    public struct CharacterInfo
    {
        public int advance;
    }

    // The stand-in font is dynamic, as the game's fonts are: a glyph has its info only once it was requested at that
    // size and style. Every glyph has the same advance: half its size.
    public class Font : Object
    {
        public int fontSize = 32;
        readonly HashSet<(char, int, FontStyle)> requested = new HashSet<(char, int, FontStyle)>();

        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal)
        {
            foreach (char ch in characters)
            {
                requested.Add((ch, Size(size), style));
            }
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            info = new CharacterInfo { advance = Size(size) / 2 };
            return requested.Contains((ch, Size(size), style));
        }

        // A size of 0 is the font's own.
        int Size(int size) => size > 0 ? size : fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1f;
        public int fontSize;
        public FontStyle fontStyle;
        public Font font = new Font();
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;

        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        float rate;

        public EmissionModule emission => new EmissionModule { system = this };

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public MinMaxCurve rateOverTime { get => new MinMaxCurve(system.rate); set => system.rate = value.constant; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
    }

    // Orthographic, on a fixed 1080 x 1920 screen.
    public class Camera : Behaviour
    {
        public const int pixelWidth = 1080, pixelHeight = 1920;
        public float orthographicSize = 5f;

        public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unit + pixelWidth / 2f, (p.y - c.y) / unit + pixelHeight / 2f, p.z - c.z);
        }
    }

    // Public fields (and [SerializeField] ones) of plain types, lists and [Serializable] classes, as Unity's does;
    // engine objects are left out. Hands the work on to System.Text.Json.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static FieldInfo[] Fields(Type type) => type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && f.DeclaringType.Assembly != typeof(Object).Assembly
                && !typeof(Object).IsAssignableFrom(f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType)).ToArray();

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            var node = new JsonObject();
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                // Nested values go wholly to System.Text.Json, which writes their public
                // properties and skips private [SerializeField] fields, unlike Unity.
                node[f.Name] = JsonSerializer.SerializeToNode(f.GetValue(obj), f.FieldType, options);
            }
            return node.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
        }

        public static void FromJsonOverwrite(string json, object obj)
        {
            JsonObject node = JsonNode.Parse(json).AsObject();
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (node.TryGetPropertyValue(f.Name, out JsonNode value))
                {
                    f.SetValue(obj, value.Deserialize(f.FieldType, options));
                }
            }
        }
    }
}
