// Stand-in for the Unity engine's assets and plain components: textures, sprites, camera,
// animator, audio, canvas. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        /// <summary>
        /// Does nothing here; Unity copies pixels from RenderTexture.active into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>The target that ReadPixels reads.</summary>
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }

        /// <summary>The rect's size in units of 100 pixels.</summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100, rect.height / 100, 0));

        /// <summary>
        /// The pivot is ignored, so bounds stay centred on zero, whereas Unity shifts a sprite's
        /// bounds by its pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = string.Empty };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public float aspect => (float)Screen.width / Screen.height;
    }

    /// <summary>Parameters kept, no clips.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private readonly HashSet<string> triggers = new HashSet<string>();

        /// <summary>Raised when an integer parameter changes; the player plays the clips' events from it.</summary>
        public static event System.Action<Animator, string, int> integerChanged;

        public void SetTrigger(string name) => triggers.Add(name);

        /// <summary>
        /// Answers only for triggers, and a trigger once set stays set. Unity also reads bool
        /// parameters set by SetBool, and clears a trigger when a transition uses it.
        /// </summary>
        public bool GetBool(string name) => triggers.Contains(name);

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

        public void SetInteger(string name, int value)
        {
            int old = GetInteger(name);
            integers[name] = value;
            if (old != value)
            {
                integerChanged?.Invoke(this, name, value);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public void Stop()
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    /// <summary>A screen-space canvas: the world point is the screen point.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = screenPoint;
            return true;
        }

        /// <summary>The screen point less the rect's position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
