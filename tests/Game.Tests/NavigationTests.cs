/*
 * Tests of the navigation, dialog, link and sound buttons: most build a tappable button with a
 * camera, tap it and check the level Application reports as loaded, quit requests, opened
 * addresses, Admob counters, GameManager state or the listener volume.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : Scene
{
	static T Button<T>(string name) where T : Component, new()
	{
		Cam();
		return Hit(Add<T>(name));
	}

	[Fact]
	public void N1_ChangeScreen_goes_through_Loading_four_times_then_straight_and_Menu_always_straight()
	{
		for (int i = 1; i <= 5; i++)
		{
			var play = Button<ChangeScreen>("Play");
			play.nameScreen = "Play1";
			Tap(play);
			Assert.Equal("Play1", Loading.screenName);
			// The first four taps go through the Loading level and the fifth loads Play1 directly,
			// with GameManager.counter stopping at 4.
			Assert.Equal(i <= 4 ? "Loading" : "Play1", Application.loadedLevelName);
		}
		Assert.Equal(4, GameManager.counter);

		GameManager.counter = 0;
		var menu = Button<ChangeScreen>("Menu");
		menu.nameScreen = "Menu";
		Tap(menu);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Menu loads straight away and leaves the counter at 0.
		Assert.Equal(0, GameManager.counter);
	}

	[Fact]
	public void N2_N11_Loading_hides_the_banner_ShowBanner_showed_asks_one_full_ad_and_goes_on()
	{
		Add<ShowBanner>("Banner");
		Engine.Frame();
		Assert.True(Admob.bannerShowing);

		var loading = Add<Loading>("Loading");
		Loading.screenName = "Play1";
		Engine.Frame();
		// ShowBanner's first frame shows the banner and Loading's first frame hides it; nextScreen
		// then loads the saved screenName on the following frame.
		Assert.False(Admob.bannerShowing);
		loading.showFullBanner();
		Assert.Equal(1, Admob.interstitialsAsked);
		loading.nextScreen();
		Engine.Frame();
		Assert.Equal("Play1", Application.loadedLevelName);
	}

	[Fact]
	public void N3_GameManager_survives_alone_and_loadScreen_goes_through_Loading_to_its_scene()
	{
		var first = Add<GameManager>("GameManager");
		var second = Add<GameManager>("GameManager");
		GameManager.loadScreen("Play1");
		Engine.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(first);
		// The second GameManager is destroyed while the first survives the level load.
		Assert.False(second);

		Add<Loading>("Loading").nextScreen();
		Engine.Frame();
		Assert.Equal("Play1", Application.loadedLevelName);

		first.HomeDialog = Make("HomeDialog");
		first.showHomeDialog();
		// The first dialog clone is renamed so that a second one would still be found; none is, so
		// the second call adds no dialog.
		GameObject.Find("HomeDialog(Clone)").name = "shown";
		first.showHomeDialog();
		Assert.Null(GameObject.Find("HomeDialog(Clone)"));
	}

	[Fact]
	public void N4_scene_buttons_load_their_scene_and_destroy_the_kept_object()
	{
		var next = Button<next>("Next");
		next.screenName = "Play2";
		Tap(next);
		Assert.Equal("Play2", Application.loadedLevelName);

		var music = Make("Music");
		Object.DontDestroyOnLoad(music);
		var unnamed = Button<nextScene>("NoName");
		unnamed.gameObj = music;
		Tap(unnamed);
		// Without nameLever the tap loads nothing new, and music, kept by DontDestroyOnLoad, stays
		// alive.
		Assert.Equal("Play2", Application.loadedLevelName);
		Assert.True(music);

		var scene = Button<nextScene>("NextScene");
		scene.gameObj = music;
		scene.nameLever = "Play3";
		scene.autoPlay = false;
		scene.next();
		Engine.Frame();
		// With autoPlay false, calling next and running a frame neither loads nor destroys
		// anything; only the tap loads Play3 and destroys the kept music.
		Assert.True(music);
		Tap(scene);
		Assert.Equal("Play3", Application.loadedLevelName);
		Assert.False(music);

		var kept = Make("Kept");
		Object.DontDestroyOnLoad(kept);
		Button<DestroyWhenPlay>("Play").game = kept;
		Tap(Vector3.zero);
		Assert.Equal("Play1", Application.loadedLevelName);
		// Kept survives loads through DontDestroyOnLoad, so its absence shows that DestroyWhenPlay
		// destroyed it itself.
		Assert.False(kept);
	}

	[Fact]
	public void N5_Escape_and_the_quit_button_quit()
	{
		Add<BackToExit>("Back");
		Engine.Frame();
		Assert.False(Application.quitAsked);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Application.quitAsked);

		Engine.Reset();
		Tap(Button<QuitButton>("Quit"));
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void N6_Exit_hides_the_object_sends_the_camera_back_and_shows_the_gui()
	{
		var exit = Button<Exit>("Exit");
		exit.gameObj = Make("Dialog");
		exit.gui = Add<Renderer>("Gui").gameObject;
		exit.gui.renderer.enabled = false;
		exit.camera = Camera.main;
		Tap(exit);
		Assert.False(exit.gameObj.activeSelf);
		Assert.Equal(-6, exit.camera.depth);
		Assert.True(exit.gui.renderer.enabled);
	}

	[Fact]
	public void N7_Home_clears_every_choice()
	{
		ShowEmily.state[5] = 3;
		ShowEmily.state[14] = 2;
		Tap(Button<Home>("Home"));
		Assert.All(ShowEmily.state, s => Assert.Equal(0, s));
	}

	[Fact]
	public void N8_More_alternates_its_animations_and_Close_plays_the_In_ones()
	{
		var more = Button<More>("More");
		more.animators = new[] { Anim("A"), Anim("B") };
		more.name = new[] { "Games", "Rate" };
		Tap(more);
		// The taps alternate: the first plays each animator's name, the second the name plus In,
		// and the third the plain names again; Close plays the In states.
		Assert.Equal("Rate", more.animators[1].stateName);
		Tap(more);
		Assert.Equal("GamesIn", more.animators[0].stateName);
		Assert.Equal("RateIn", more.animators[1].stateName);
		Tap(more);
		Assert.Equal("Games", more.animators[0].stateName);

		var close = Hit(Add<Close>("Close", new Vector3(2, 2)));
		close.animators = more.animators;
		close.name = more.name;
		Tap(close);
		Assert.Equal("GamesIn", more.animators[0].stateName);
	}

	[Fact]
	public void N9_link_buttons_open_their_address_and_OpenUrl_only_on_release()
	{
		Tap(Button<More1>("More1"));
		Assert.Contains("developer", Application.urlOpened);
		Engine.Reset();
		Tap(Button<Rating>("Rating"));
		Assert.Contains("details", Application.urlOpened);
		Engine.Reset();
		var moreGame = Button<MoreGame>("MoreGame");
		Tap(moreGame);
		Assert.Equal(moreGame.myURL, Application.urlOpened);

		Engine.Reset();
		var look = Hit(States("Site"));
		var open = look.gameObject.AddComponent<OpenUrl>();
		Cam();
		Engine.Frame();
		Engine.Press(Vector3.zero);
		Engine.Frame();
		// Pressing alone shows state 1 and opens nothing; the address opens only on release, when
		// the state goes back to 0.
		Assert.Equal(1, look.state);
		Assert.Null(Application.urlOpened);
		Engine.Release();
		Engine.Frame();
		Assert.Equal(open.myURL, Application.urlOpened);
		Assert.Equal(0, look.state);
	}

	[Fact]
	public void N10_sound_buttons_flip_sound_icon_and_volume()
	{
		var sound = Button<Sound>("Sound");
		var render = sound.gameObject.AddComponent<SpriteRenderer>();
		sound.sprite = new[] { Sprite(1, 1, Color.white), Sprite(1, 1, Color.red) };
		Engine.Frame();
		Assert.Same(sound.sprite[0], render.sprite);
		Tap(sound);
		Assert.False(paraGlobal.sound);
		Assert.Same(sound.sprite[1], render.sprite);
		// One tap turns sound off, shows the second sprite and sets the listener volume to 0.
		Assert.Equal(0, AudioListener.volume);

		var manager = Hit(States("SoundManager", 2, new Vector3(2, 0))).gameObject.AddComponent<SoundManager>();
		var onOff = Hit(States("OnOff", 2, new Vector3(-2, 0))).gameObject.AddComponent<OnOffAudio>();
		Tap(manager);
		Assert.Equal(1, manager.GetComponent<ChangeSprite>().state);
		// Tapping SoundManager flips only its own ChangeSprite to 1.
		Assert.Equal(0, onOff.GetComponent<ChangeSprite>().state);
		Tap(onOff);
		Assert.Equal(1, onOff.GetComponent<ChangeSprite>().state);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void N12_text_sizes_follow_the_screen_width_and_the_camera_takes_its_aspect()
	{
		var auto = Add<GUIText>("Auto");
		auto.gameObject.AddComponent<AutoScaleGuitext>();
		var scaled = Add<GUIText>("Scaled");
		scaled.gameObject.AddComponent<ScaleGuiText>();
		Cam();
		Add<CamareAutoFull>("Fit").myAspect = 0.75f;
		Screen.width = 1600;
		Engine.Frame();
		// With Screen.width at 1600, the two scripts give sizes 44 and 60 after one frame, and the
		// camera takes myAspect 0.75.
		Assert.Equal(44, auto.fontSize);
		Assert.Equal(60, scaled.fontSize);
		Assert.Equal(0.75f, Camera.main.aspect);
	}

	[Fact]
	public void N13_DontDestroy_keeps_its_object_with_its_children_across_LoadLevel()
	{
		var kept = Add<DontDestroy>("Music").gameObject;
		var child = Make("Track", default, kept);
		var other = Make("Background");
		Application.LoadLevel("Play1");
		Engine.Frame();
		Assert.True(kept);
		Assert.True(child);
		// Kept and its child survive the load of Play1 as one root, while the unkept Background is
		// destroyed.
		Assert.False(other);
	}
}
