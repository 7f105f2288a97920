using UnityEngine;
using Xunit;

// The stand-in is global state: one test at a time, each from a clean stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects that a scene would hold, with blank placeholder art.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
		GameManager.counter = 0;
		Loading.screenName = null;
		ShowEmily.state = new int[15];
		XoaKem.particleID = 0;
		paraGlobal.sound = true;
		Admob.bannerShowing = false;
		Admob.interstitialsAsked = 0;
	}

	/// <summary>The main camera, 6 x 10 world units on the 480 x 800 screen.</summary>
	protected static Camera Cam() => Make("Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();

	protected static GameObject Make(string name, Vector3 position = default, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = position;
		return go;
	}

	protected static T Add<T>(string name, Vector3 position = default, GameObject parent = null) where T : Component, new() =>
		Make(name, position, parent).AddComponent<T>();

	/// <summary>A pointer target: a collider of the given size on the component's object.</summary>
	protected static T Hit<T>(T c, float width = 1, float height = 1) where T : Component
	{
		c.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return c;
	}

	protected static Texture2D Tex(int width, int height, Color color)
	{
		var tex = new Texture2D(width, height);
		var pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = color;
		tex.SetPixels(pixels);
		return tex;
	}

	protected static Sprite Sprite(int width, int height, Color color) =>
		UnityEngine.Sprite.Create(Tex(width, height, color), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

	/// <summary>A ChangeSprite with count blank sprites on a SpriteRenderer.</summary>
	protected static ChangeSprite States(string name, int count = 8, Vector3 position = default)
	{
		var go = Make(name, position);
		go.AddComponent<SpriteRenderer>();
		var change = go.AddComponent<ChangeSprite>();
		change.sprites = new Sprite[count];
		for (int i = 0; i < count; i++) change.sprites[i] = Sprite(1, 1, Color.white);
		return change;
	}

	protected static Animator Anim(string name) => Add<Animator>(name);

	/// <summary>Runs a frame (the scene starts), then presses and releases the pointer on a point, one frame each.</summary>
	protected static void Tap(Vector3 at)
	{
		Engine.Frame();
		Engine.Press(at);
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	protected static void Tap(Component c) => Tap(c.transform.position);
}
