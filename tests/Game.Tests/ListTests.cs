/*
 * Tests of the item lists and the tool bar: items are laid out along their group, a tap presses
 * the item under it, and a dragged group eases back over frames into its box or onto a tool slot.
 */
using UnityEngine;
using Xunit;

public class ListTests : Scene
{
	/// <summary>
	/// Shared by every earring in one test and cleared by the constructor, which xUnit runs for
	/// each test, so no ChangeSprite carries over from another test.
	/// </summary>
	static ChangeSprite right, left;

	/// <summary>An item of a list, pressed through ItemsPress; Pressed records its state in ShowEmily.</summary>
	static T Item<T>(int state, GameObject group) where T : ItemsPress, new()
	{
		var render = Add<SpriteRenderer>("Item" + state, group.transform.position, group);
		render.sprite = Sprite(100, 100, Color.white);
		var item = render.gameObject.AddComponent<T>();
		item.id = state;
		return item;
	}

	static ChangeEarring Earring(int state, GameObject group)
	{
		var item = Item<ChangeEarring>(state, group);
		item.state = state;
		item.changeEyeRight = right ??= States("Right");
		item.changeEyeLeft = left ??= States("Left");
		return item;
	}

	public ListTests() { right = left = null; }

	[Fact]
	public void L1_Init_shows_tool_group_1_a_tap_presses_its_item_and_a_drag_springs_back_into_the_box()
	{
		var list = Hit(Add<GM_Instante>("Tools", new Vector3(0, -4)), 6, 1);
		list.camera = Cam();
		list.init = true;
		var group1 = Make("Group1", new Vector3(0, -4), list.gameObject);
		var items = new[] { Earring(1, group1), Earring(2, group1), Earring(3, group1) };
		Earring(4, Make("Group2", new Vector3(0, -4), list.gameObject));
		Add<Init>("Init");
		Engine.Frame(35);
		// 35 frames after Init only the first group is active, with its items at x 0.7, 2.1 and
		// 3.5, 1.4 apart.
		Assert.False(GameObject.Find("Group2"));
		Assert.Equal(new[] { 0.7f, 2.1f, 3.5f }, System.Array.ConvertAll(items, i => (float)System.Math.Round(i.getPos().x, 3)));

		Tap(new Vector3(2.1f, -4));
		Assert.Equal(2, ShowEmily.state[0]);

		// Dragging 2.5 units moves the group with the pointer; 40 frames after release it has
		// settled at x 1.
		Engine.PressAndMove(new Vector3(0, -4), new Vector3(2.5f, -4), 5);
		Assert.Equal(2.5f, group1.transform.position.x, 3);
		Engine.Release();
		Engine.Frame(40);
		Assert.Equal(1, group1.transform.position.x, 3);

		var second = Add<GM_Instante>("Tools2");
		Engine.Frame();
		Assert.False(second);
		Assert.Same(list, GM_Instante.current);
	}

	[Fact]
	public void L2_a_tab_shows_its_group_alone_lays_it_out_sets_the_box_slides_it_in_and_taps_press_items()
	{
		var scroll = Hit(Add<GMContainer_Scroll_Type_One>("Scroll", new Vector3(2, 0)), 1, 6);
		scroll.camera = Cam();
		scroll.type = GM_AbtractCamera.SCROLLTYPE.VERTICAL;
		scroll.init = true;
		scroll.lengthOfScroll = 1;
		var groups = new GameObject[3];
		for (int i = 0; i < 3; i++) groups[i] = Make("Group" + (i + 1), new Vector3(2, 0), scroll.gameObject);
		var eyes = new[] { Item<ChangeEyes>(1, groups[1]), Item<ChangeEyes>(2, groups[1]) };
		foreach (ChangeEyes item in eyes)
		{
			item.state = item.id;
			item.changeEyeRight = item.changeEyeLeft = States("Eye");
		}
		Tap(Hit(Add<ShowEyes>("EyesTab", new Vector3(-2, 3))));
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(groups, g => g.activeSelf));
		// The tab shows only the second group, sets the box to -0.6..0.6 and places the group
		// above y 9, from where it slides to y 0 within 40 frames; its two items then sit 1.2
		// apart at 0.6 and -0.6.
		Assert.Equal(-0.6f, scroll.minBox, 4);
		Assert.Equal(0.6f, scroll.maxBox, 4);
		Assert.True(groups[1].transform.position.y > 9);

		Engine.Frame(40);
		Assert.Equal(new Vector3(2, 0), groups[1].transform.position);
		Assert.Equal(new Vector3(2, 0.6f), eyes[0].getPos());
		Assert.Equal(new Vector3(2, -0.6f), eyes[1].getPos());
		Tap(new Vector3(2, -0.6f));
		Assert.Equal(2, ShowEmily.state[3]);
	}

	[Fact]
	public void L3_GM_Earring_lays_out_the_first_groups_active_items_and_presses_the_one_within_half_a_unit()
	{
		var list = Hit(Add<GM_Earring>("Earrings", new Vector3(-2, -3)), 6, 1);
		list.camera = Cam();
		list.init = true;
		var group = Make("Group", new Vector3(-2, -3), list.gameObject);
		list.target = group.transform;
		var first = Earring(1, group);
		Earring(2, group).gameObject.SetActive(false);
		var third = Earring(3, group);
		var other = Earring(4, Make("Other", new Vector3(-2, -3), list.gameObject));
		Engine.Frame();
		// The inactive second item is skipped, so the first and third sit 1.4 apart at -1.3 and
		// 0.1, while the other group's item stays at its group's x of -2.
		Assert.Equal(-1.3f, first.getPos().x, 4);
		Assert.Equal(0.1f, third.getPos().x, 4);
		Assert.Equal(-2, other.getPos().x);

		Tap(new Vector3(0.3f, -3));
		Assert.Equal(3, ShowEmily.state[0]);
		ShowEmily.state[0] = 0;
		// x -0.6 is 0.7 from both laid-out items and x -2 lies on the item that was not laid out,
		// so neither tap presses, while 0.3 was 0.2 from the third.
		Tap(new Vector3(-0.6f, -3));
		Tap(new Vector3(-2, -3));
		Assert.Equal(0, ShowEmily.state[0]);
	}

	[Fact]
	public void L4_the_tool_bar_settles_on_the_first_tool_and_a_swipe_steps_one_tool_clamped_at_the_end()
	{
		Cam();
		var bar = Hit(Add<ToolController1>("Bar", new Vector3(0, -4)), 12, 1);
		for (int i = 0; i < 3; i++) Make("Tool" + i, new Vector3(2 * i + 1, -4), bar.gameObject);
		// The tools stand at x 1, 3 and 5, so the bar settling at -1 puts the first tool at 0.
		// Each 1.5 swipe then settles after 61 frames on -3, -5 and again -5: one tool per swipe
		// and no further than the last.
		Engine.Frame(13 + 61);
		Assert.Equal(new Vector3(-1, -4), bar.transform.position);

		float from = -1;
		foreach (float slot in new[] { -3f, -5f, -5f })
		{
			Engine.PressAndMove(new Vector3(0, -4), new Vector3(-1.5f, -4), 3);
			Assert.Equal(from - 1.5f, bar.transform.position.x, 3);
			Engine.Release();
			Engine.Frame(30);
			Assert.NotEqual(slot, bar.transform.position.x);
			Engine.Frame(31);
			Assert.Equal(new Vector3(from = slot, -4), bar.transform.position);
		}
	}
}
