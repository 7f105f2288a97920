/*
 * Tests build items with the Scene helpers, tap them or call Pressed, and step the Engine frame by
 * frame. They then check the target ChangeSprite state, the slot written into the static
 * ShowEmily.state array, Animator state names and renderer flags. A check one frame before a
 * change and another after a single Frame pin each timing to that exact frame.
 */
using UnityEngine;
using Xunit;

public class DressTests : Scene
{
	[Fact]
	public void D1_a_tapped_item_sends_a_growing_clone_to_its_target_which_takes_its_state()
	{
		Cam();
		var target = States("Necklace", 8, new Vector3(0, 2));
		var effect = Make("Sparkle", new Vector3(0, -4));
		var dress = Hit(Add<SpriteRenderer>("Dress", new Vector3(-2, -3))).gameObject.AddComponent<Dressing>();
		// state is the value the target should take, gameObj is the target and collider is the
		// effect that gets cloned onto it, as the asserts below bear out.
		dress.state = 3;
		dress.gameObj = target.gameObject;
		dress.collider = effect;
		Tap(dress);
		var clone = GameObject.Find("Dress(Clone)");
		Engine.Frame(20);
		// Twenty frames on, the clone that started at y -3 is above -2 and wider than 1.5, so it
		// moves and grows over frames rather than jumping.
		Assert.True(clone.transform.position.y > -2 && clone.transform.localScale.x > 1.5f);
		Assert.Equal("Layer5", clone.GetComponent<SpriteRenderer>().sortingLayerName);
		Engine.Frame(60);
		// Eighty frames after the tap the clone is destroyed and so converts to false; the target
		// shows state 3 and a Sparkle clone sits exactly on it.
		Assert.False(clone);
		Assert.Equal(3, target.state);
		Assert.Equal(target.transform.position, GameObject.Find("Sparkle(Clone)").transform.position);

		var select = Hit(Add<SpriteRenderer>("Ring", new Vector3(2, -3))).gameObject.AddComponent<SelectItem>();
		select.state = 4;
		select.gameObj = target.gameObject;
		select.collider = effect;
		Tap(select);
		Engine.Frame(80);
		Assert.Equal(4, target.state);

		var chain = Add<SpriteRenderer>("Chain", new Vector3(2, 3)).gameObject.AddComponent<ChangeChain>();
		chain.state = 5;
		chain.gameObj = target.gameObject;
		chain.collider = effect;
		Engine.Frame();
		// ChangeChain is pressed by hand instead of tapped; slot 8 is written at once, while the
		// target only takes 5 after the next 60 frames.
		chain.Pressed();
		Assert.Equal(5, ShowEmily.state[8]);
		Engine.Frame(60);
		Assert.Equal(5, target.state);
		Assert.Null(GameObject.Find("Chain(Clone)"));
		Engine.Frame(100);
		Assert.Null(GameObject.Find("Sparkle(Clone)"));
	}

	[Fact]
	public void D2_pair_items_set_both_sides_and_Pressed_records_their_slots()
	{
		Cam();
		var right = States("Right");
		var left = States("Left");
		var earring = Hit(Add<ChangeEarring>("Earring", new Vector3(0, -3)));
		earring.state = 2;
		earring.changeEyeRight = right;
		earring.changeEyeLeft = left;
		Tap(earring);
		Assert.Equal(2, right.state);
		Assert.Equal(2, left.state);
		Assert.Equal(0, ShowEmily.state[0]);
		earring.Pressed();
		// The tap set both sides but wrote no slot; Pressed writes the pair, and the range 0..2
		// means slots 0 and 1, so the eyes below own 3 and 4 and the bound 6 and 7.
		Assert.Equal(new[] { 2, 2 }, ShowEmily.state[0..2]);
		Assert.Equal(2, left.status);

		var eyes = Add<ChangeEyes>("Eyes");
		eyes.state = 4;
		eyes.changeEyeRight = right;
		eyes.changeEyeLeft = left;
		eyes.Pressed();
		Assert.Equal(new[] { 4, 4 }, ShowEmily.state[3..5]);
		Assert.Equal(4, right.status);

		var bound = Add<ChangeEyeBound>("Bound");
		bound.state = 5;
		bound.changeEyeRight = right;
		bound.changeEyeLeft = left;
		bound.Pressed();
		Assert.Equal(new[] { 5, 5 }, ShowEmily.state[6..8]);
		Assert.Equal(5, left.state);
	}

	[Fact]
	public void D3_hair_plays_the_brush_then_changes_the_right_side_at_60_frames_and_the_left_at_140()
	{
		var brush = Add<Animator>("Choi");
		var box = Add<Renderer>("ChoiOnBox");
		var curly = Add<ChangeFair>("HairCurly");
		var hair = Add<ChangeFair>("Hair");
		hair.state = 3;
		curly.state = 5;
		hair.changeEyeRight = curly.changeEyeRight = States("HairRight");
		hair.changeEyeLeft = curly.changeEyeLeft = States("HairLeft");
		Engine.Frame();
		hair.Pressed();
		Assert.False(box.enabled);
		Assert.Equal("Choi", brush.stateName);
		// Counting from the press, 59 frames leave the right side at 0 and the 60th sets it; 79
		// more frames plus one, 140 in all, set the left side.
		Engine.Frame(59);
		Assert.Equal(0, hair.changeEyeRight.state);
		Engine.Frame();
		Assert.Equal(3, hair.changeEyeRight.state);
		Assert.Equal(3, ShowEmily.state[13]);
		Engine.Frame(79);
		Assert.Equal(0, hair.changeEyeLeft.state);
		Engine.Frame();
		Assert.Equal(3, hair.changeEyeLeft.state);
		Assert.Equal(3, ShowEmily.state[14]);

		// A later choice wins, though its object updates before the first one's.
		curly.Pressed();
		// 140 frames cover both delays, counted from curly's press.
		Engine.Frame(140);
		Assert.Equal(new[] { 5, 5 }, ShowEmily.state[13..15]);
		Assert.Equal(5, hair.changeEyeRight.state);
		Assert.Equal(5, hair.changeEyeLeft.state);
	}

	[Fact]
	public void D4_a_lipstick_draws_then_sets_the_lips_after_150_frames_and_resets_its_siblings()
	{
		Cam();
		var draw = Anim("DrawLip");
		var lips = States("Lips");
		var drawing = States("Drawing");
		ChangeLip Lipstick(string name, Vector3 at)
		{
			var stick = Hit(Add<Renderer>(name, at)).gameObject.AddComponent<ChangeLip>();
			stick.draw = draw;
			stick.changeLip = lips;
			stick.changeDraw = drawing;
			stick.animationName = "Draw" + name;
			return stick;
		}
		var red = Lipstick("Red", new Vector3(-1, -3));
		var pink = Lipstick("Pink", new Vector3(1, -3));
		red.state = 2;
		// Pink is the sibling; its check and count start away from their reset values, so the tap
		// visibly clears them to false and 0.
		red.gameObj = new[] { pink.gameObject };
		pink.check = true;
		pink.count = 40;

		Tap(red);
		Assert.Equal("DrawRed", draw.stateName);
		Assert.Equal(2, drawing.state);
		Assert.False(red.renderer.enabled);
		Assert.False(pink.check);
		Assert.Equal(0, pink.count);
		Engine.Frame(147);
		Assert.Equal(0, lips.state);
		Engine.Frame();
		Assert.Equal(2, lips.state);
		Assert.Equal(2, ShowEmily.state[5]);
		Assert.True(red.renderer.enabled);
	}

	[Fact]
	public void D5_an_eye_make_up_sets_the_right_eye_after_120_frames_and_the_left_at_280()
	{
		Cam();
		var item = Hit(Add<Renderer>("Shadow")).gameObject.AddComponent<ChangeSpriteOfAnimation>();
		item.state = 4;
		item.draw = Anim("DrawEyes");
		item.animationName = "DrawShadow";
		item.changeSprite = States("Drawing");
		item.changeEyeRight = States("EyeRight");
		item.changeEyeLeft = States("EyeLeft");
		item.gameObj = new GameObject[0];
		Tap(item);
		Assert.Equal("DrawShadow", item.draw.stateName);
		Assert.Equal(4, item.changeSprite.state);
		Assert.False(item.renderer.enabled);
		// The right eye holds 0 for 118 frames after the tap and takes 4 on the next frame; the
		// left waits 158 more frames plus one.
		Engine.Frame(118);
		Assert.Equal(0, item.changeEyeRight.state);
		Engine.Frame();
		Assert.Equal(4, item.changeEyeRight.state);
		Engine.Frame(158);
		Assert.Equal(0, item.changeEyeLeft.state);
		Engine.Frame();
		Assert.Equal(4, item.changeEyeLeft.state);
		Assert.True(item.renderer.enabled);
	}

	static ChangeSprite Animated(string name)
	{
		// A ChangeSprite at state 3 with an Animator, so the event scripts can be seen to reset
		// both the state to 0 and the animator to DrawNull.
		var look = States(name);
		look.state = 3;
		look.gameObject.AddComponent<Animator>();
		return look;
	}

	[Fact]
	public void D6_animation_events_play_DrawNull_and_reset_the_sprite()
	{
		var eyeBound = Animated("EyeBound");
		var lip = Animated("DrawLip");
		var brush = Animated("Choi");
		var box = Add<Renderer>("ChoiOnBox");
		box.enabled = false;
		var boundEvent = eyeBound.gameObject.AddComponent<ChangeAnimation>();
		var lipEvent = lip.gameObject.AddComponent<ChangeAnimationName>();
		var brushEvent = Add<ChangeAnimationChoi>("Events");
		Engine.Frame();

		boundEvent.changeState();
		lipEvent.changeAnimationState();
		brushEvent.updateAnimation();
		foreach (ChangeSprite look in new[] { eyeBound, lip, brush })
		{
			Assert.Equal("DrawNull", look.GetComponent<Animator>().stateName);
			Assert.Equal(0, look.state);
		}
		Assert.True(box.enabled);
	}

	[Fact]
	public void D7_sprites_follow_their_state_the_saved_choices_and_the_blink()
	{
		var look = States("Look", 3);
		look.state = 2;
		var show = Add<ShowEmily>("Emily");
		show.change = new[] { States("Earring"), States("Eyes") };
		ShowEmily.state[1] = 4;
		var eyes = Add<Eyes>("Blink");
		eyes.changeEyeRight = States("Right");
		eyes.changeEyeLeft = States("Left");
		eyes.changeEyeRight.status = 2;
		Engine.Frame();
		Assert.Same(look.sprites[2], look.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(4, show.change[1].state);

		// With the first frame counted, the right eye keeps its status 2 up to frame 149 and shows
		// 6 on frame 150. The left shows 6 by frame 165, and on frame 166 each eye returns to its
		// status (2 and 0). The next blink comes 165 frames later, on frame 315.
		Engine.Frame(148);
		Assert.Equal(2, eyes.changeEyeRight.state);
		Engine.Frame();
		Assert.Equal(6, eyes.changeEyeRight.state);
		Engine.Frame(15);
		Assert.Equal(6, eyes.changeEyeLeft.state);
		Engine.Frame();
		Assert.Equal(2, eyes.changeEyeRight.state);
		Assert.Equal(0, eyes.changeEyeLeft.state);
		Engine.Frame(149);
		Assert.Equal(6, eyes.changeEyeRight.state);
	}
}
