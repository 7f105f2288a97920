// Stand-in for Unity's engine (UnityEngine): the built-in components and assets that the game's
// scripts use. No renderer, no sound: they keep the values that the scripts set, and textures hold
// real pixels. Not Unity's code; only the members that src/ calls.
using System;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material materialInstance;

		public Material material => materialInstance ?? (materialInstance = new Material());
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	/// <summary>Real pixels, row by row from the bottom-left corner, as Unity lays them out.</summary>
	public class Texture2D : Object
	{
		readonly Color[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>Coordinates outside the texture are clamped to its edge.</summary>
		public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
		}

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(Color[] colors) => SetPixels(0, 0, width, height, colors, 0);

		/// <summary>A block of blockWidth x blockHeight from (x, y); index row * blockWidth + column. Out of range throws.</summary>
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			var block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		void CheckBlock(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
		}

		/// <summary>Nothing to upload: there is no renderer.</summary>
		public void Apply() { }

		/// <summary>There is no rendered screen to read, so the texture stays as it is.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	/// <summary>Orthographic: orthographicSize is half the visible height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float depth;
		float? fixedAspect;

		public float aspect
		{
			get => fixedAspect ?? (float)Screen.width / Screen.height;
			set => fixedAspect = value;
		}

		/// <summary>The first camera.</summary>
		public static Camera main => FindObjectOfType<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), direction = new Vector3(0, 0, 1) };
	}

	/// <summary>Remembers the state last played and its integer parameters.</summary>
	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int>();

		/// <summary>Host-side: the state last played, and the game time it last started from its beginning.</summary>
		public string stateName { get; private set; }
		public float playedAt { get; private set; }

		/// <summary>As in Unity, without a time a state that is already playing goes on.</summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (float.IsNegativeInfinity(normalizedTime) && stateName == this.stateName) return;
			this.stateName = stateName;
			playedAt = Time.time;
		}
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public Color startColor = Color.white;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>There is no sound: plays nothing.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Collider2D : Behaviour { }

	/// <summary>A world box: position + offset, size times scale.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		Vector2 Center => (Vector2)transform.position + offset;
		Vector2 Half => new Vector2(Math.Abs(size.x * transform.lossyScale.x) / 2, Math.Abs(size.y * transform.lossyScale.y) / 2);

		internal bool Holds(Vector2 p) => Math.Abs(p.x - Center.x) <= Half.x && Math.Abs(p.y - Center.y) <= Half.y;

		internal bool Overlaps(BoxCollider2D other) =>
			Math.Abs(Center.x - other.Center.x) < Half.x + other.Half.x && Math.Abs(Center.y - other.Center.y) < Half.y + other.Half.y;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics2D
	{
		/// <summary>Only the zero-direction case that src/ uses: the collider holding the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
			new RaycastHit2D { collider = Engine.ColliderAt(origin) };
	}
}
