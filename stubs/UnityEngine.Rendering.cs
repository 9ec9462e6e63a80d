/*
 * Stand-in for the game engine's rendering types (UnityEngine: Camera, Texture, RenderTexture,
 * Texture2D, Material, Renderer, MeshFilter, Mesh, Sprite). No renderer is rebuilt: cameras only
 * project points, textures hold blank pixels, and materials keep what is set on them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;

        /// <summary>The enabled camera on an active object tagged MainCamera, else null.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                {
                    Camera c = o.GetComponent<Camera>();
                    if (o.tag == "MainCamera" && o.activeInHierarchy && c && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>A perspective projection onto the screen, in pixels from the bottom left; z is
        /// the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            // Always sizes the projection from Screen, even when targetTexture is set; Unity
            // projects onto the camera's pixel rect, which is the target texture's size then.
            float focal = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            return new Vector3(Screen.width * 0.5f + p.x / p.z * focal, Screen.height * 0.5f + p.y / p.z * focal, p.z);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class RenderTexture : Texture
    {
        public static RenderTexture active;

        /// <summary>
        /// depth is ignored here; Unity uses it as the depth buffer's bit count.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public sealed class Texture2D : Texture
    {
        private readonly int channels;
        private readonly byte[] pixels;

        /// <summary>
        /// mipChain is ignored and every format but RGB24 gets four channels; Unity builds mipmap
        /// levels when mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            channels = format == TextureFormat.RGB24 ? 3 : 4;
            pixels = new byte[width * height * channels];
        }

        /// <summary>Copies a rectangle of the active render texture; with no renderer its pixels are blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
            {
                int from = (y * width + destX) * channels;
                Array.Clear(pixels, from, Math.Max(0, Math.Min(width - destX, (int)source.width)) * channels);
            }
        }

        /// <summary>
        /// Empty in this stub; Unity uploads the changed pixels to the graphics card here.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>The pixels as PNG file bytes (8-bit RGB or RGBA, one deflate stream).</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    z.Write(pixels, y * width * channels, width * channels);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            BigEndian(header, 0, (uint)width);
            BigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = (byte)(channels == 3 ? 2 : 6);
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            BigEndian(head, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            crc = Crc(crc, head, 4, 4);
            crc = Crc(crc, data, 0, data.Length);
            byte[] tail = new byte[4];
            BigEndian(tail, 0, crc ^ 0xFFFFFFFF);
            s.Write(tail, 0, 4);
        }

        private static uint Crc(uint crc, byte[] data, int start, int count)
        {
            for (int i = start; i < start + count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }

        private static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }
    }

    public sealed class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(string name)
        {
            this.name = name;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return textures.TryGetValue(name, out t) ? t : null;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            Vector2 v;
            return offsets.TryGetValue(name, out v) ? v : new Vector2(0, 0);
        }
    }

    public sealed class Renderer : Component
    {
        /// <summary>
        /// A plain field; Unity's Renderer.material hands out a copy of the shared material made
        /// for this renderer.
        /// </summary>
        public Material material;
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds;
    }

    public sealed class MeshFilter : Component
    {
        /// <summary>
        /// A plain field; Unity's MeshFilter.mesh copies the shared mesh for this filter on first
        /// access.
        /// </summary>
        public Mesh mesh;
    }

    public sealed class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
