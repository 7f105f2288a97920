// The start: does what Unity and a player would do on the game's main path, through the game's own
// scripts and the engine stand-in, with blank placeholder art. Scenes are built here as Unity would
// load them; the pointer is pressed, moved and released frame by frame.
using System;
using UnityEngine;

static GameObject Make(string name, Vector3 position, GameObject parent = null)
{
	var go = new GameObject(name);
	go.transform.parent = parent?.transform;
	go.transform.position = position;
	return go;
}

static void Camera() => Make("Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();

static void Level() => Console.WriteLine("level loaded: " + Application.loadedLevelName);

static int Painted(Color[] pixels)
{
	int count = 0;
	foreach (Color c in pixels) if (c.a == 1) count++;
	return count;
}

// A tool the player drags: a collider, an animator, a child particle system.
static GameObject Tool(string name, Vector3 position)
{
	var tool = Make(name, position);
	tool.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
	tool.AddComponent<Animator>();
	Make(name + "Particles", position, tool).AddComponent<ParticleSystem>();
	return tool;
}

static void Drag(Vector3 from, Vector3 to, int steps)
{
	Engine.PressAndMove(from, to, steps);
	Engine.Release();
	Engine.Frame(60);
}

// 1. The menu: the Play button goes through Loading.
Camera();
Make("GameManager", Vector3.zero).AddComponent<GameManager>();
var play = Make("Play", new Vector3(0, -2));
play.AddComponent<BoxCollider2D>();
play.AddComponent<ChangeScreen>().nameScreen = "Play1";
Engine.Frame();
Engine.Press(new Vector3(0, -2));
Engine.Frame();
Engine.Release();
Engine.Frame();
Level();

// 2. The Loading scene: its animation ends by calling nextScreen.
var loading = Make("Loading", Vector3.zero).AddComponent<Loading>();
Engine.Frame();
loading.showFullBanner();
loading.nextScreen();
Engine.Frame();
Level();

// 3. The bathing scene: the face, a soap and a shower.
Camera();
var face = Make("Face", Vector3.zero);
face.AddComponent<SpriteRenderer>();
var suds = face.AddComponent<FillSoapSuds>();
var cover = new Texture2D(200, 200);
var white = new Color[200 * 200];
Array.Fill(white, Color.white);
cover.SetPixels(white);
suds.coverTex = cover;
suds.particle = Make("Bubbles", new Vector3(0, 0, 5));
var canErase = face.AddComponent<CanErase>();

var soap = Tool("Soap", new Vector3(-0.8f, 0.2f)).AddComponent<Soap>();
soap.fillColor = suds;
soap.animatorEyeLeft = Make("EyeLeft", Vector3.zero).AddComponent<Animator>();
soap.animatorEyeRight = Make("EyeRight", Vector3.zero).AddComponent<Animator>();
var shower = Tool("Shower", new Vector3(-0.4f, 0.2f)).AddComponent<Shower>();
shower.canErase = canErase;
shower.animatorEyeLeft = soap.animatorEyeLeft;
shower.animatorEyeRight = soap.animatorEyeRight;
Engine.Frame();

// 4. The soap across the face, then the shower along part of its path.
Drag(new Vector3(-0.8f, 0.2f), new Vector3(0.8f, 0.2f), 16);
Color[] soaped = FillColor.eraseTex.GetPixels();
Drag(new Vector3(-0.4f, 0.2f), new Vector3(0.2f, 0.2f), 6);
Color[] showered = FillColor.eraseTex.GetPixels();

// 5. What the scripts did to the face.
int washed = 0;
for (int i = 0; i < soaped.Length; i++)
	if (soaped[i].a == 1 && showered[i].a < 0.01f) washed++;
Console.WriteLine($"soap painted {Painted(soaped)} of {soaped.Length} face pixels");
Console.WriteLine($"shower washed {washed} of them, {Painted(showered)} still painted");
Console.WriteLine($"banner showing: {Admob.bannerShowing}, full-screen ads asked for: {Admob.interstitialsAsked}");
