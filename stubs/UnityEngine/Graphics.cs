// Stand-in for the Unity renderer and its assets (UnityEngine): cameras, renderers and materials, textures
// whose pixels are kept (and encoded to real PNG files), the immediate-mode GUI, and Resources. Nothing is
// drawn: GUI keeps what the current frame drew, so a host or test can read the screen. The art is missing,
// so every Resources.Load gives a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Component
	{
		// The camera that the host marks as main
		public static Camera main { get; set; }
		public static Camera mainCamera { get { return main; } }
		public float fieldOfView = 60;
		public RenderTexture targetTexture;
		/// <summary>
		/// Empty in this stub. Unity renders the camera's view into targetTexture.
		/// </summary>
		public void Render() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { mTextures[name] = value; }
		Texture GetTexture(string lName) { Texture lTexture; return mTextures.TryGetValue(lName, out lTexture) ? lTexture : null; }

		internal Material Copy()
		{
			Material lCopy = new Material { name = name };
			foreach (KeyValuePair<string, Texture> lPair in mTextures) lCopy.mTextures[lPair.Key] = lPair.Value;
			return lCopy;
		}
	}

	// As in Unity, material and materials give this renderer its own copies; the shared ones are set as they are
	public class Renderer : Component
	{
		Material[] mMaterials = { new Material() };
		readonly HashSet<Material> mOwn = new HashSet<Material>();
		public bool enabled = true;

		public Material material { get { return materials[0]; } set { sharedMaterial = value; } }
		public Material sharedMaterial { get { return mMaterials[0]; } set { mMaterials[0] = value; } }
		public Material[] sharedMaterials { get { return (Material[])mMaterials.Clone(); } set { mMaterials = (Material[])value.Clone(); } }
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < mMaterials.Length; i++)
					if (!mOwn.Contains(mMaterials[i])) { mMaterials[i] = mMaterials[i].Copy(); mOwn.Add(mMaterials[i]); }
				return (Material[])mMaterials.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Texture2D : Texture
	{
		Color[] mPixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			Resize(width, height);
		}

		public Color[] GetPixels() { return (Color[])mPixels.Clone(); }
		public void SetPixels(Color[] colors) { mPixels = (Color[])colors.Clone(); }
		public void Apply() { }

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			mPixels = new Color[width * height];
			return true;
		}

		// An RGBA PNG, top row first (the pixels are kept bottom row first, as in Unity)
		public byte[] EncodeToPNG()
		{
			MemoryStream lRaw = new MemoryStream();
			using (ZLibStream lZip = new ZLibStream(lRaw, CompressionLevel.Optimal, true))
			{
				for (int y = height - 1; y >= 0; y--)
				{
					lZip.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color c = mPixels[x + y * width];
						lZip.Write(new[] { Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a) }, 0, 4);
					}
				}
			}
			MemoryStream lPng = new MemoryStream();
			lPng.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] lHeader = new byte[13];
			BigEndian(lHeader, 0, (uint)width);
			BigEndian(lHeader, 4, (uint)height);
			lHeader[8] = 8;
			lHeader[9] = 6;
			Chunk(lPng, "IHDR", lHeader);
			Chunk(lPng, "IDAT", lRaw.ToArray());
			Chunk(lPng, "IEND", new byte[0]);
			return lPng.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Math.Clamp(f, 0, 1) * 255); }

		static void BigEndian(byte[] lBytes, int lAt, uint lValue)
		{
			for (int i = 0; i < 4; i++) lBytes[lAt + i] = (byte)(lValue >> (24 - 8 * i));
		}

		static void Chunk(Stream lPng, string lType, byte[] lData)
		{
			byte[] lBody = new byte[4 + lData.Length];
			for (int i = 0; i < 4; i++) lBody[i] = (byte)lType[i];
			lData.CopyTo(lBody, 4);
			byte[] lWord = new byte[4];
			BigEndian(lWord, 0, (uint)lData.Length);
			lPng.Write(lWord, 0, 4);
			lPng.Write(lBody, 0, lBody.Length);
			uint lCrc = 0xFFFFFFFF;
			foreach (byte b in lBody)
			{
				lCrc ^= b;
				for (int k = 0; k < 8; k++) lCrc = (lCrc & 1) != 0 ? 0xEDB88320 ^ (lCrc >> 1) : lCrc >> 1;
			}
			BigEndian(lWord, 0, ~lCrc);
			lPng.Write(lWord, 0, 4);
		}
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		// What the current frame drew: a texture (and its name) or a text, where
		public static readonly List<(Rect rect, Texture texture, string text)> drawn = new List<(Rect, Texture, string)>();
		static Vector2 sScrollOffset;

		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.Scale(new Vector3(1, 1, 1));

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			drawn.Add((position, image, image.name));
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add((position, null, text));
		}

		// True when the tap ends inside the button
		public static bool Button(Rect position, string text)
		{
			drawn.Add((position, null, text));
			// The pointer is tested as it stands. Unity first maps it through GUI.matrix, and it
			// also requires that the press began on the same button; neither is done here.
			Vector2 p = Engine.pointer;
			p.x -= sScrollOffset.x;
			p.y -= sScrollOffset.y;
			return Input.GetMouseButtonUp(0) && p.x >= position.xMin && p.x < position.xMax && p.y >= position.yMin && p.y < position.yMax;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			drawn.Add((position, null, "ScrollView"));
			// The scroll position is returned unchanged and viewRect is ignored. Unity lets
			// dragging or the wheel move it and clips the contents to position.
			sScrollOffset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			sScrollOffset = Vector2.zero;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Empty here, unlike Unity, which rotates GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Texture2D));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			// Every clip lasts one second here, whatever the path; Unity's length comes from the
			// audio asset.
			Object lAsset = systemTypeInstance == typeof(AudioClip) ? new AudioClip(1f) : (Object)new Texture2D(16, 16, TextureFormat.ARGB32, false);
			lAsset.name = path;
			return lAsset;
		}
	}
}
