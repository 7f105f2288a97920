/*
 * Exercises the game's drag-and-tap tool components in a simulated scene. Each test builds objects
 * through the Scene helpers, wires every reference the component under test reads, and then drives
 * frames and pointer input through Engine. It then checks positions, animation states, particles,
 * sprite states and renderer flags. Every test calls Cam() before building anything.
 */
using UnityEngine;
using Xunit;

public class ToolTests : Scene
{
	/// <summary>
	/// Makes a named object at the given point and gives its transform a size-by-size square
	/// through Hit; size defaults to 1.
	/// </summary>
	static GameObject Box(string name, Vector3 at, float size = 1)
	{
		var go = Make(name, at);
		Hit(go.transform, size, size);
		return go;
	}

	[Fact]
	public void T1_the_remover_drags_only_after_a_pick_and_plays_the_picked_particles_over_Bot()
	{
		Cam();
		var pick = Hit(Add<TouchItem>("Cream", new Vector3(2, -3)));
		pick.ID = 1;
		pick.nameAnimation = "CreamScale";
		pick.cottonScale = Anim("Cotton");
		var remover = Hit(Add<XoaKem>("Remover", new Vector3(-2, -3)), 0.4f, 0.4f);
		remover.gameObject.AddComponent<Animator>();
		remover.touch = new[] { pick };
		remover.particle = new[] { Add<ParticleSystem>("Foam"), Add<ParticleSystem>("Cream") };
		remover.sprite = States("Face");
		remover.animatorEyeLeft = Anim("EyeLeft");
		remover.animatorEyeRight = Anim("EyeRight");
		Box("Bot", new Vector3(0, 1));
		Engine.Frame();

		// No item has been picked yet, so this drag must leave the remover at its start point
		// (-2,-3) even though the pointer ends on Bot.
		Engine.PressAndMove(new Vector3(-2, -3), new Vector3(0, 1), 4);
		Assert.Equal(new Vector3(-2, -3), remover.transform.position);
		Engine.Release();
		// The tap stores the pick's ID 1 in the static XoaKem.particleID and plays nameAnimation
		// on cottonScale.
		Tap(pick);
		Assert.Equal(1, XoaKem.particleID);
		Assert.Equal("CreamScale", pick.cottonScale.stateName);

		// After the pick, the drag onto Bot plays only particle index 1, matching particleID 1,
		// and sets the face sprite to state 1.
		Engine.PressAndMove(new Vector3(-2, -3), new Vector3(0, 1), 4);
		Engine.Frame();
		Assert.True(remover.particle[1].isPlaying);
		Assert.False(remover.particle[0].isPlaying);
		Assert.Equal(1, remover.sprite.state);
		// Dragged on, the eyes go on closing instead of starting again.
		float closing = remover.animatorEyeLeft.playedAt;
		// Moving off Bot to (0,-2) stops the picked particle.
		Engine.Move(new Vector3(0, -2));
		Engine.Frame();
		Assert.False(remover.particle[1].isPlaying);
		Assert.Equal(closing, remover.animatorEyeLeft.playedAt);

		Engine.Release();
		// After release and 60 frames, the remover is back at its start, the pick's check is
		// cleared and the face is back at state 0.
		Engine.Frame(60);
		Assert.Equal(new Vector3(-2, -3), remover.transform.position);
		Assert.False(pick.check);
		Assert.Equal(0, remover.sprite.state);
	}

	[Fact]
	public void T2_touching_soi2_makes_the_second_hair_slide_away_and_the_tweezers_return()
	{
		Cam();
		var tweezers = Hit(Add<Nhip>("Nhip", new Vector3(-2, 3)), 0.4f, 0.4f);
		tweezers.game = new[] { Make("Hair1", new Vector3(1, -0.5f)), Make("Hair2", new Vector3(0, -0.95f)) };
		Box("soi2", new Vector3(0, 3), 0.4f);
		Engine.Frame();
		// Releasing the tweezers on soi2 starts game[1] sliding down from y -0.95, so two frames
		// later it is already below -0.96.
		Engine.PressAndMove(new Vector3(-2, 3), new Vector3(0, 3), 4);
		Engine.Release();
		Engine.Frame(2);
		Assert.True(tweezers.game[1].transform.position.y < -0.96f);
		Engine.Frame(10);
		// The comparison with null relies on Unity's equality for destroyed objects, so the second
		// hair has been destroyed, while the first keeps y -0.5.
		Assert.True(tweezers.game[1] == null);
		Assert.Equal(-0.5f, tweezers.game[0].transform.position.y);
		Assert.Equal(new Vector3(-2, 3), tweezers.transform.position);
	}

	static DuaChuot Pad(string name, Vector3 at)
	{
		// Each pad is a SpriteRenderer object with a 0.3 square and a DuaChuot whose change states
		// are named after the pad.
		var pad = Hit(Add<SpriteRenderer>(name, at), 0.3f, 0.3f).gameObject.AddComponent<DuaChuot>();
		pad.change = States(name + "Look");
		return pad;
	}

	[Fact]
	public void T3_eye_pads_snap_onto_a_free_eye_spawn_copies_there_and_hide_while_the_tools_are_away()
	{
		Cam();
		Box("LeftEye", new Vector3(-1, 0), 0.5f);
		Box("RightEye", new Vector3(1, 0), 0.5f);
		var tools = Make("Tools", new Vector3(25, 0));
		var pad = Pad("Dua", new Vector3(-2, -4));
		var partner = Pad("Dua2", new Vector3(2, -4));
		pad.dua = partner;
		partner.dua = pad;
		var mat = Hit(Add<DuaTrenMat>("Mat", new Vector3(0, 3)), 0.3f, 0.3f);
		mat.change = States("MatLook");
		mat.duaChuot = pad.gameObject;
		mat.dua = partner;
		// While partner.onStayLeft is true, the mat is not snapped, so it stays where the drag
		// left it.
		partner.onStayLeft = true;
		Engine.Frame();

		Engine.PressAndMove(new Vector3(0, 3), new Vector3(-0.9f, 0.1f), 4);
		Engine.Frame();
		Assert.Equal(new Vector3(-0.9f, 0.1f), mat.transform.position);
		// Clearing the flag lets the mat snap to the left eye's centre (-1,0) within two frames,
		// and a Dua copy is spawned there.
		partner.onStayLeft = false;
		Engine.Frame(2);
		Assert.Equal(new Vector3(-1, 0), mat.transform.position);
		var copy = GameObject.Find("Dua(Clone)");
		Assert.Equal(new Vector3(-1, 0), copy.transform.position);
		// After the rename, Find returns null, which shows that only one copy was spawned.
		copy.name = "Dua1";
		Assert.Null(GameObject.Find("Dua(Clone)"));
		Assert.True(copy.GetComponent<Renderer>().enabled);

		// Moving Tools from x 25 to the origin hides the copy's renderer.
		tools.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.False(copy.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void T4_the_pressed_cell_turns_red_and_follows_the_pointer_until_release()
	{
		Cam();
		var cells = new[] { Hit(Add<Renderer>("Cell1", new Vector3(-1, 0))), Hit(Add<Renderer>("Cell2", new Vector3(1, 0))) };
		cells[1].material.color = Color.red;
		Add<RaycastChoiceItem>("Grid").cell = new[] { cells[0].gameObject, cells[1].gameObject };
		// The first frame sets every cell to white, including Cell2, which was made red above.
		Engine.Frame();
		Assert.Equal(Color.white, cells[1].material.color);

		// The press at (-1,0.2) picks Cell1 with offset (0,0.2), so the pointer at (0,2.2) puts
		// the cell at (0,2).
		Engine.PressAndMove(new Vector3(-1, 0.2f), new Vector3(0, 2.2f), 2);
		Assert.Equal(Color.red, cells[0].material.color);
		Assert.Equal(Color.white, cells[1].material.color);
		Assert.Equal(new Vector3(0, 2), cells[0].transform.position);
		Engine.Release();
		Engine.Frame();
		// After release, pointer moves no longer drag the cell.
		Engine.Move(new Vector3(2, -2));
		Engine.Frame();
		Assert.Equal(new Vector3(0, 2), cells[0].transform.position);
	}

	[Fact]
	public void T5_the_chosen_item_shows_its_parts_and_the_others_hide_theirs()
	{
		Cam();
		var headAnimator = Add<Animator>("HeadAnimator", default, Make("Head"));
		// The head starts at animator state 3 and sprite state 2, so the reset to 0 on a tap can
		// be seen.
		headAnimator.SetInteger("state", 3);
		var headSprite = States("HeadSprite");
		headSprite.state = 2;
		ChooseItem Choice(string name, Vector3 at)
		{
			var choice = Hit(Add<ChooseItem>(name, at));
			choice.change = States(name + "Look");
			choice.sprite = headSprite;
			// Each choice gets a child renderer named name+"Part", which the asserts find by name.
			Add<Renderer>(name + "Part", at, choice.gameObject);
			return choice;
		}
		var lips = Choice("Lips", new Vector3(-1, 0));
		var eyes = Choice("Eyes", new Vector3(1, 0));
		lips.choose = new[] { eyes };
		eyes.choose = new[] { lips };

		Tap(lips);
		Assert.Equal(1, lips.change.state);
		Assert.True(GameObject.Find("LipsPart").renderer.enabled);
		Assert.Equal(0, headAnimator.GetInteger("state"));
		Assert.Equal(0, headSprite.state);
		// Choosing eyes turns lips back to state 0 and removes LipsPart from the scene.
		Tap(eyes);
		Assert.Equal(0, lips.change.state);
		Assert.Null(GameObject.Find("LipsPart"));
	}

	[Fact]
	public void T6_Capture_hides_the_tools_empties_the_pool_and_OK_brings_the_tools_back()
	{
		Cam();
		var capture = Hit(Add<Capture>("Snap"));
		var toolbar = Make("Toolbar", new Vector3(0, 3));
		capture.objectsHide = new[] { toolbar };
		capture.objectPool = Make("Pool");
		var drop = Make("Drop1", default, capture.objectPool);
		Make("Drop2", default, capture.objectPool);
		Tap(capture);
		Assert.Equal(Vector3.zero, toolbar.transform.localScale);
		// Assert.False on drop relies on Unity's destroyed-object equality, so the tap destroyed
		// the pool's children.
		Assert.False(drop);
		Assert.Empty(capture.objectPool.transform);
		// OK restores the hidden objects to scale one.
		capture.OK();
		Assert.Equal(Vector3.one, toolbar.transform.localScale);
	}
}
