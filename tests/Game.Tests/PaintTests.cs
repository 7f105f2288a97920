using UnityEngine;
using Xunit;

public class PaintTests : Scene
{
	static bool Red(Color c) => c.r == 1 && c.g == 0 && c.a == 1;
	static bool Washed(Color c) => c.a == 0.002f;

	/// <summary>The face: FillSoapSuds and CanErase on one sprite, as the bathing scene joins them.</summary>
	static FillSoapSuds Face(int size, Color cover)
	{
		var fill = Add<SpriteRenderer>("Face").gameObject.AddComponent<FillSoapSuds>();
		fill.coverTex = Tex(size, size, cover);
		fill.particle = Make("Suds");
		fill.gameObject.AddComponent<CanErase>();
		return fill;
	}

	/// <summary>A tool the pointer can hold, with its animator and a child particle system.</summary>
	static T Tool<T>(string name, Vector3 at, float size = 0.4f) where T : MonoBehaviour, new()
	{
		var tool = Hit(Add<T>(name, at), size, size);
		tool.gameObject.AddComponent<Animator>();
		Add<ParticleSystem>("Particles", at, tool.gameObject);
		return tool;
	}

	static Soap SoapOn(FillSoapSuds face, Vector3 at)
	{
		var soap = Tool<Soap>("Soap", at);
		soap.fillColor = face;
		soap.animatorEyeLeft = Anim("EyeLeft");
		soap.animatorEyeRight = Anim("EyeRight");
		return soap;
	}

	static void Release(int frames = 1)
	{
		Engine.Release();
		Engine.Frame(frames);
	}

	[Fact]
	public void B1_soap_paints_the_cover_along_its_path_plays_bubbles_on_contact_and_glides_home()
	{
		Cam();
		var face = Face(200, Color.red);
		var soap = SoapOn(face, new Vector3(-0.5f, 0));
		Hit(Make("Cheek").transform, 0.2f, 0.2f);
		var bubbles = soap.GetComponentInChildren<ParticleSystem>();
		Engine.Frame();
		Engine.PressAndMove(new Vector3(-0.5f, 0), Vector3.zero, 5);
		Assert.Equal("EyeLeftClose", soap.animatorEyeLeft.stateName);
		Assert.True(bubbles.isPlaying);
		// Dragged on, the eyes go on closing instead of starting again.
		float closing = soap.animatorEyeLeft.playedAt;
		Engine.Move(new Vector3(0.5f, 0));
		Engine.Frame();
		Assert.Equal(closing, soap.animatorEyeLeft.playedAt);
		Release();
		Assert.Equal("EyeRightAction", soap.animatorEyeRight.stateName);

		// The pointer went from pixel (35, 85) to (135, 85): painted within 31 px, nowhere else,
		// not even in the corner (5, 55) of the box round the press.
		Texture2D painted = FillColor.eraseTex;
		Assert.Same(painted, face.GetComponent<SpriteRenderer>().sprite.texture);
		Assert.True(Red(painted.GetPixel(85, 85)) && Red(painted.GetPixel(160, 85)) && Red(painted.GetPixel(85, 114)));
		Assert.True(Washed(painted.GetPixel(85, 130)) && Washed(painted.GetPixel(175, 85)) && Washed(painted.GetPixel(20, 20)));
		Assert.True(Washed(painted.GetPixel(5, 55)));

		Engine.Frame(60);
		Assert.Equal(new Vector3(-0.5f, 0), soap.transform.position);
		Assert.False(bubbles.isPlaying);
		Assert.True(Washed(painted.GetPixel(85, 130)));
	}

	[Fact]
	public void B1_FillSoapSuds_finishes_once_every_sample_shows_the_opaque_cover()
	{
		Cam();
		var face = Face(50, Color.red);
		Tap(SoapOn(face, new Vector3(0.15f, 0.15f)));
		Assert.True(Red(FillColor.eraseTex.GetPixel(45, 45)));
		Assert.Null(face.GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(GameObject.Find("Suds(Clone)"));
	}

	static Shower ShowerOn(FillSoapSuds face, Vector3 at)
	{
		var shower = Tool<Shower>("Shower", at);
		shower.canErase = face.GetComponent<CanErase>();
		shower.animatorEyeLeft = Anim("EyeLeft");
		shower.animatorEyeRight = Anim("EyeRight");
		return shower;
	}

	[Fact]
	public void B2_shower_washes_the_painted_face_along_its_path_and_glides_home()
	{
		Cam();
		var face = Face(200, Color.red);
		var soap = SoapOn(face, new Vector3(-0.5f, 0));
		var shower = ShowerOn(face, new Vector3(-0.2f, 0, -1));
		Engine.Frame();
		Engine.PressAndMove(new Vector3(-0.5f, 0), new Vector3(0.5f, 0), 10);
		Release(60);

		Engine.PressAndMove(new Vector3(-0.2f, 0), new Vector3(0.2f, 0), 4);
		var spray = shower.GetComponentInChildren<ParticleSystem>();
		Assert.True(spray.isPlaying);
		Assert.Equal("EyeLeftClose", shower.animatorEyeLeft.stateName);
		Release();
		Assert.False(spray.isPlaying);
		Assert.Equal("EyeLeftAction", shower.animatorEyeLeft.stateName);

		// Washed within 51 px of pixels (55, 75) -> (95, 75); the rest of the band stays.
		Assert.True(Washed(FillColor.eraseTex.GetPixel(75, 75)) && Washed(FillColor.eraseTex.GetPixel(130, 100)));
		Assert.True(Red(FillColor.eraseTex.GetPixel(160, 85)));
		Assert.NotNull(face.GetComponent<SpriteRenderer>().sprite);
		Engine.Frame(30);
		Assert.Equal(new Vector3(-0.2f, 0, -1), shower.transform.position);
		// Dragged on fast, the eyes go on closing instead of starting again each frame.
		Engine.PressAndMove(new Vector3(-0.2f, 0), new Vector3(0, 0), 1);
		float closing = shower.animatorEyeLeft.playedAt;
		Engine.Move(new Vector3(0.2f, 0));
		Engine.Frame();
		Assert.Equal(closing, shower.animatorEyeLeft.playedAt);
	}

	[Fact]
	public void B2_CanErase_drops_the_face_sprite_when_every_sample_counts_as_clear()
	{
		Cam();
		var face = Face(50, Color.red);
		var shower = ShowerOn(face, new Vector3(2.5f, 4.5f));
		Engine.Frame();
		// Painted everywhere, without the soap's own finish.
		FillColor.eraseTex.SetPixels(face.coverTex.GetPixels());
		Tap(shower);
		Assert.Null(face.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void B3_a_held_tool_washes_and_sends_the_other_tools_home()
	{
		Cam();
		var face = Face(50, Color.red);
		Tap(SoapOn(face, new Vector3(0.15f, 0.15f)));
		var cloth = Hit(Add<MoveThing>("Cloth", new Vector3(2, -3)));
		var sponge = Hit(Add<MoveThing>("Sponge", new Vector3(0.4f, 0.4f)), 0.2f, 0.2f);
		sponge.erase = cloth.erase = face.GetComponent<CanErase>();
		sponge.moveThing = new[] { cloth };
		Engine.Frame();
		cloth.transform.position = new Vector3(1, -3);

		Tap(sponge);
		Assert.True(Washed(FillColor.eraseTex.GetPixel(45, 45)));
		Assert.True(Red(FillColor.eraseTex.GetPixel(3, 3)));
		Engine.Frame(10);
		Assert.Equal(new Vector3(2, -3), cloth.transform.position);
	}

	/// <summary>The mask overlay: ScanMatna and CanErase2 on one square sprite, and the brush that reveals it.</summary>
	static ChoiQuet Mask(Color cover, int size = 30)
	{
		Cam();
		var mask = Add<SpriteRenderer>("Mask").gameObject.AddComponent<ScanMatna>();
		mask.coverTex = Tex(size, size, cover);
		mask.gameObject.AddComponent<CanErase2>();
		var brush = Tool<ChoiQuet>("Choi", new Vector3(-0.1f, -0.4f), 0.2f);
		brush.fillColor = mask;
		brush.change1 = States("Cheek1");
		brush.change2 = States("Cheek2");
		return brush;
	}

	static Shower2 Shower2On(ChoiQuet brush, Vector3 at)
	{
		var shower = Tool<Shower2>("Shower2", at, 0.2f);
		shower.canErase = brush.fillColor.GetComponent<CanErase2>();
		shower.animatorEyeLeft = Anim("EyeLeft");
		shower.animatorEyeRight = Anim("EyeRight");
		return shower;
	}

	[Fact]
	public void B4_Shower2_washes_the_revealed_mask_along_its_path_and_returns_to_where_it_was_pressed()
	{
		var brush = Mask(Color.red, 200);
		brush.transform.position = new Vector3(-0.5f, -0.8f);
		var at = new Vector3(0.395f, 0.455f);
		var shower = Shower2On(brush, at);
		Tap(brush);
		// The brush revealed pixels within 21 px of (60, 60).
		Assert.True(Red(ScanMatna.eraseTex.GetPixel(60, 60)) && Red(ScanMatna.eraseTex.GetPixel(75, 70)));

		// Washed within 31 px of (94, 81) -> (94, 85); (60, 60) lies on the line towards
		// (-76, -19), 170 and 100 px off the press, and stays.
		Engine.PressAndMove(at, at + new Vector3(0, 0.05f), 2);
		Release();
		Assert.True(Washed(ScanMatna.eraseTex.GetPixel(75, 70)));
		Assert.True(Red(ScanMatna.eraseTex.GetPixel(60, 60)));
		Assert.NotNull(brush.fillColor.GetComponent<SpriteRenderer>().sprite);
		Engine.Frame(10);
		Assert.Equal(at, shower.transform.position);
		// Dragged fast, the eyes close and go on closing instead of starting again each frame.
		Engine.PressAndMove(at, at + new Vector3(0.2f, 0), 1);
		Assert.Equal("EyeLeftClose", shower.animatorEyeLeft.stateName);
		float closing = shower.animatorEyeLeft.playedAt;
		Engine.Move(at + new Vector3(0.4f, 0));
		Engine.Frame();
		Assert.Equal(closing, shower.animatorEyeLeft.playedAt);
	}

	[Fact]
	public void B4_CanErase2_drops_the_mask_sprite_when_every_sample_counts_as_clear()
	{
		var brush = Mask(Color.red);
		var shower = Shower2On(brush, new Vector3(2.5f, 4.5f));
		Engine.Frame();
		// Revealed everywhere, without the overlay's own finish.
		ScanMatna.eraseTex.SetPixels(brush.fillColor.coverTex.GetPixels());
		Tap(shower);
		Assert.Null(brush.fillColor.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void B5_the_brush_reveals_the_cover_along_its_path_animates_while_moved_and_drops_the_overlay_at_clear()
	{
		var brush = Mask(Color.red);
		var home = new Vector3(0.045f, -0.255f);
		brush.transform.position = home;
		Engine.Frame();

		// The revealed point stays at pixel (29, 29) for two frames, then goes to (14, 14);
		// (2, 7) and the box's corner (9, 9), over 21 px from it, stay hidden.
		Engine.Press(home);
		Engine.Frame(2);
		Assert.True(Washed(ScanMatna.eraseTex.GetPixel(2, 7)));
		Assert.True(Washed(ScanMatna.eraseTex.GetPixel(9, 9)));
		Assert.True(Red(ScanMatna.eraseTex.GetPixel(27, 27)));
		Assert.NotNull(brush.fillColor.GetComponent<SpriteRenderer>().sprite);
		for (int i = 1; i <= 3; i++)
		{
			Engine.Move(home - new Vector3(0.05f, 0.05f) * i);
			Engine.Frame();
		}
		Assert.True(Red(ScanMatna.eraseTex.GetPixel(14, 14)));
		Assert.Null(brush.fillColor.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("ChoiQuet", brush.GetComponent<Animator>().stateName);
		// Held on past 0.2 units, the brushing goes on instead of starting again.
		float started = brush.GetComponent<Animator>().playedAt;
		Engine.Frame();
		Assert.Equal(started, brush.GetComponent<Animator>().playedAt);
		Assert.Equal(1, brush.change1.state);
		Release(30);
		Assert.Equal(0, brush.change2.state);
		Assert.Equal(home, brush.transform.position);
		Assert.Equal("Empty", brush.GetComponent<Animator>().stateName);
		// Under a parent off the origin, it comes back to where it was pressed.
		brush.transform.SetParent(Make("Bar", new Vector3(1, 1)).transform);
		Engine.PressAndMove(home, home + new Vector3(0.3f, 0), 1);
		Release(30);
		Assert.Equal(home, brush.transform.position);
	}

	/// <summary>Two red layers of the given size, and the hand that wipes both.</summary>
	static Tay Hand(int size)
	{
		Cam();
		var layers = new Eraseable[2];
		for (int i = 0; i < 2; i++)
		{
			layers[i] = Add<SpriteRenderer>("Layer" + i).gameObject.AddComponent<Eraseable>();
			layers[i].GetComponent<SpriteRenderer>().sprite = Sprite(size, size, Color.red);
			layers[i].coverTex = Tex(size, size, Color.white);
		}
		var hand = Tool<Tay>("Tay", new Vector3(0.65f, -0.65f), 0.2f);
		hand.eraseable1 = layers[0];
		hand.eraseable2 = layers[1];
		hand.change1 = States("Wet1");
		hand.change2 = States("Wet2");
		return hand;
	}

	[Fact]
	public void B6_the_hand_wipes_copies_of_both_layers_and_returns()
	{
		var hand = Hand(100);
		var layers = new[] { hand.eraseable1, hand.eraseable2 };
		Texture2D original = layers[0].GetComponent<SpriteRenderer>().sprite.texture;
		Engine.Frame();

		// The wiped point goes from pixel (50, 50) to (80, 50) and stays there a frame; (80, 15)
		// and the box's corner (89, 59), over 11 px from the stroke, stay red.
		// Dragged on, the wiping animation goes on instead of starting again.
		Vector3 home = hand.transform.position;
		Engine.PressAndMove(home, home + new Vector3(0.15f, 0), 1);
		float wiping = hand.myAnimator.playedAt;
		Engine.Move(home + new Vector3(0.3f, 0));
		Engine.Frame();
		Assert.Equal(wiping, hand.myAnimator.playedAt);
		Engine.Frame();
		Assert.Equal(1, hand.change1.state);
		Release();
		Assert.Equal(0, hand.change2.state);
		foreach (Eraseable layer in layers)
		{
			Texture2D copy = layer.GetComponent<SpriteRenderer>().sprite.texture;
			Assert.NotSame(original, copy);
			Assert.Equal(new Color(1, 1, 1, 0.002f), copy.GetPixel(65, 50));
			Assert.True(Red(copy.GetPixel(65, 80)) && Red(copy.GetPixel(89, 59)) && Red(copy.GetPixel(80, 15)));
		}
		Assert.True(Red(original.GetPixel(65, 50)));
		Engine.Frame(30);
		Assert.Equal(new Vector3(0.65f, -0.65f), hand.transform.position);
		Assert.Equal("Empty", hand.myAnimator.stateName);
	}

	[Fact]
	public void B6_a_layer_is_dropped_once_every_sample_is_wiped()
	{
		var hand = Hand(10);
		Tap(hand);
		Assert.Null(hand.eraseable1.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(hand.eraseable2.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void B7_water_fills_down_ten_rows_a_step_and_drains_only_with_checkOut()
	{
		var water = Add<SpriteRenderer>("Water");
		water.sprite = Sprite(4, 20, Color.red);
		var fill = water.gameObject.AddComponent<CanEraseableOut>();
		Engine.Frame();
		Texture2D shown = water.sprite.texture;
		Assert.Equal(0.002f, shown.GetPixel(0, 19).a);

		fill.downWater();
		Assert.Equal(1, shown.GetPixel(0, 10).a);
		Assert.Equal(0.002f, shown.GetPixel(0, 9).a);
		Engine.Frame(2);
		Assert.Equal(1, shown.GetPixel(3, 0).a);

		fill.removeWater();
		Engine.Frame(3);
		Assert.Equal(1, shown.GetPixel(0, 19).a);

		fill.checkOut = true;
		fill.removeWater();
		Assert.Equal(0, shown.GetPixel(0, 10).a);
		Assert.Equal(1, shown.GetPixel(0, 9).a);
		Engine.Frame(2);
		Assert.Equal(0, shown.GetPixel(0, 0).a);
		fill.downWater();
		Engine.Frame(3);
		Assert.Equal(0, shown.GetPixel(0, 19).a);
	}
}
