// Stand-in for the Unity engine's rendering types (Renderer, SpriteRenderer, Sprite, Texture, Texture2D,
// TextureFormat, RenderTexture, RectTransform; Unity 4.x/5.0 API). Nothing is drawn: they hold their values.
using System.IO;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    /// Public parameterless constructors let Resources give blank placeholders of these types.
    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
    }

    public class Texture2D : Texture
    {
        public Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public TextureFormat format { get; private set; }

        /// Would copy pixels of the active render target; no frame is ever drawn here, so there is nothing to copy.
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        /// The bytes of a JPEG file of this size: the start, JFIF and frame (size) headers and the end marker,
        /// without image data.
        public byte[] EncodeToJPG(int quality)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 0xFF, 0xD8 }, 0, 2);
            ms.Write(new byte[] { 0xFF, 0xE0, 0x00, 0x10, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0x00,
                                  0x01, 0x01, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 }, 0, 18);
            ms.Write(new byte[] { 0xFF, 0xC0, 0x00, 0x11, 0x08, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 0x03,
                                  0x01, 0x22, 0x00, 0x02, 0x11, 0x01, 0x03, 0x11, 0x01 }, 0, 19);
            ms.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
            return ms.ToArray();
        }

        public byte[] EncodeToJPG() { return EncodeToJPG(75); }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        /// The render target ReadPixels reads from (null: the screen).
        public static RenderTexture active { get; set; }
    }

    /// A Transform of a UI element; the game only reads the Transform members.
    public class RectTransform : Transform
    {
    }
}
