// The main menu scene ("MainMenu3") as it holds its objects: the camera rig with its three
// positions (main, online, credits), the mode buttons, the slides and settings pages, and the
// menu's effect and fitting scripts.
using UnityEngine;
using static Build;

static class MenuScene
{
	/// <summary>
	/// Builds the main menu: a camera rig, the MainMenu manager with its lights, music and swirling
	/// title, the mode buttons, the hidden Essentials pages, and the online and credits screens
	/// placed 14 units right and left of the main view.
	/// </summary>
	public static void Make()
	{
		GameObject rig = Obj("CamParent");
		MainMenuCamParent camParent = rig.Add<MainMenuCamParent>();
		// Index 0 is the main view at x 0, index 1 the online screen at x 14 and index 2 credits
		// at x -14, which match the x positions of the online and credits buttons built below.
		camParent.camPositionsX = new float[] { 0, 14, -14 };
		camParent.Dust = Obj("Dust").Add<ParticleSystem>();
		GameObject cam = MainCamera(rig);
		cam.Add<Animator>();
		cam.Add<FitDevice>();
		cam.Add<GenericCamFit>();

		GameObject manager = Obj("MenuManager");
		MainMenu menu = manager.Add<MainMenu>();
		menu.pivot = Obj("MenuPivot");
		menu.pivot.Clips(false, ("MenuPivot", 1.2f));
		menu.plane = Obj("Plane");
		menu.dust = Obj("DustBurst");
		menu.dust.Clips(false, ("DustBurst", 1));
		menu.music = Obj("MenuMusic").With<Animator>();
		menu.music.Audio(Sound("MenuMusic", 90)).loop = true;
		menu.whitePlane = Obj("WhitePlane");
		menu.TransitionMusic = Obj("TransitionMusic").With<TransitionMusic>();
		menu.TransitionMusic.Audio(Sound("TransitionMusic", 3)).playOnAwake = false;
		menu.fadeInObj = Obj("FadeIn").With<Animator>();
		menu.directLight = Obj("DirectLight").With<Light>();
		menu.spotlight = Obj("Spotlight").With<Light>().With<SpotlightPoint>();
		menu.fillLight = Obj("FillLight", 0, 0, null, false).With<Light>();
		menu.NonIpadFTF = Image("Face to face: pass the phone between turns");

		// The intro animation unlocks the buttons when it ends.
		menu.buttonSprites = Obj("ButtonSprites").With<Animator>().With<SpriteGroup>();
		// The event time equals the clip's 2.5-second length, so unlockButtons fires as the intro
		// ends.
		AnimationClip intro = menu.buttonSprites.Clips(true, ("MenuButtonsIntro", 2.5f)).clip;
		intro.AddEvent(new AnimationEvent { functionName = "unlockButtons", time = 2.5f });

		menu.title = Obj("Title", 0, 7);
		// The letter is built at y 40, far above the title at y 7, and handed to the swirler as
		// LetterFab.
		GameObject letter = Obj("TitleLetter", 0, 40);
		letter.Label();
		LetterSwirler swirler = menu.title.Add<LetterSwirler>();
		swirler.LetterFab = letter;
		swirler.CircleString = "WORDS ROUND";
		swirler.Radius = 1.5f;
		swirler.LetterSpacing = 0.8f;
		swirler.fadeIn = 4;
		swirler.Blend = 1;
		swirler.lastLetterAlpha = 1;
		Obj("Spiral").With<Spiral>();

		menu.Resize = Obj("Resize").With<ResizeTablet>(r => { r.phoneScale = Vector3.one; r.tabletScale = Vector3.one; });
		MenuButton(menu.Resize, "Face to Face", 3.5f, 1);
		MenuButton(menu.Resize, "Single Player", 2, 2);
		GameObject online = Obj("Online", 0, 0.5f, menu.Resize);
		// The SpriteRenderer must come before MenuButton, because Visual reuses an existing
		// renderer instead of adding a MeshRenderer.
		online.Add<SpriteRenderer>();
		MenuButton(online, 3);
		online.Add<FixDiffuseSprite>();
		online.Add<FadeOnline>();
		// Timed is menu button number 0. It also gets a GenericButton that sends launchTimelapse
		// to itself.
		GameObject timed = MenuButton(menu.Resize, "Timed", -1, 0);
		timed.Add<GenericButton>().functionToCall = "launchTimelapse";
		timed.GetComponent<GenericButton>().messageSelf = true;
		Button("Tutorial", -2.5f, -4, menu.Resize, "loadTutorial", true).Add<MainMenuButtonSet>();
		Button("Credits", 2.5f, -4, menu.Resize, "showCredits", true).Add<MainMenuButtonSet>();
		// With returns the object and Visual returns its Renderer, so .gameObject is needed before
		// SortingOrder can be added.
		Obj("Footer", 0, -8, menu.Resize).With<GenericResizeScript>().With<ObjectResize>().With<ViewportResize>().Visual().gameObject.Add<SortingOrder>();

		menu.Essentials = MakeEssentials(menu);

		GameObject onlineMenu = Obj("OnlineMenu").With<mainOnlineMenu>();
		// New Online Game hangs off the manager at x 14, while both back buttons hang off
		// OnlineMenu and call mainBack.
		Button("New Online Game", 14, 2, manager, "onlineSettings");
		Button("Online Back", 14, -6, onlineMenu, "mainBack");
		Obj("CreditsText", -14, 3).Label("Made by the game's developers");
		Button("Credits Back", -14, -6, onlineMenu, "mainBack");
	}

	/// <summary>
	/// Creates a named child at (0, y) and turns it into a menu button.
	/// </summary>
	static GameObject MenuButton(GameObject parent, string name, float y, int number)
	{
		GameObject b = Obj(name, 0, y, parent);
		MenuButton(b, number);
		return b;
	}

	/// <summary>
	/// Makes an existing object a visible 4 by 1.2 menu button that uses itself as its sprite
	/// object.
	/// </summary>
	static void MenuButton(GameObject b, int number)
	{
		b.Visual();
		b.Touchable(4, 1.2f);
		MenuButton mb = b.Add<MenuButton>();
		mb.buttonNum = number;
		mb.spriteObj = b;
	}

	// The slides and settings pages: Continue pages through the slides, then each mode's settings.
	static Essentials MakeEssentials(MainMenu menu)
	{
		// The page starts inactive at z 1, one unit further from the camera than the main buttons.
		GameObject page = Obj("Essentials", 0, 0, null, false);
		page.transform.localPosition = new Vector3(0, 0, 1);
		page.Visual();
		page.Audio().playOnAwake = false;
		Essentials e = page.Add<Essentials>();
		e.FaceToFaceSlides = new[] { Image("Face to face: swap the centre letter into your ring"), Image("Face to face: turn the key to spin, again to end the turn"), Image("Face to face: light your whole ring to win") };
		e.OnlineSlides = new[] { Image("Online: play your turn, then wait for your friend"), Image("Online: first to light the ring wins") };
		e.SinglePlayerSlides = new[] { Image("Single player: 17 turns to light the ring"), Image("Single player: tap Done when the ring is full") };
		e.TimelapseSlides = new[] { Image("Timed: light each ring before the clock runs out"), Image("Timed: each level is faster") };
		e.BlankSlide = Image("Blank page");
		e.pageAppear = Sound("PageAppear");
		e.pageTurn = Sound("PageTurn");
		e.ContinueButton = Button("Continue", 0, -7, page, "Continue");
		MenuButton(page, "Watch Tutorial", -8.5f, 5);
		// Each call makes a hidden subpage with one button per choice; the level page's Level One
		// button calls goLevelOne.
		e.difficultySettings = SettingsPage(e, "LevelPage", ("Level One", "goLevelOne"), ("Level Two", "goLevelTwo"), ("Level Three", "goLevelThree"));
		e.singlePlayerSettings = SettingsPage(e, "SinglePage", ("Beginner", "spBeginner"), ("Classic", "spClassic"), ("Timed Challenge", "spTimeChallenge"));
		e.timelapseSettings = SettingsPage(e, "TimedPage", ("Basic", "tlBasic"), ("Normal", "tlNormal"), ("Unabridged", "tlUnabridged"));
		e.Tutorial = SettingsPage(e, "TutorialPage", ("Face to Face Tutorial", "goFaceToFaceTutorial"), ("Timed Tutorial", "goTimelapseTutorial"));
		return e;
	}

	static GameObject SettingsPage(Essentials e, string name, params (string label, string function)[] choices)
	{
		// At local z -1 under the page at z 1, each subpage sits at world z 0, in front of its
		// parent.
		GameObject page = Obj(name, 0, 0, e.gameObject, false);
		page.transform.localPosition = new Vector3(0, 0, -1);
		GameSettings settings = page.Add<GameSettings>();
		settings.EScript = e;
		float y = 3;
		// Buttons are placed two units apart from y 3, so three choices land at 3, 1 and -1.
		foreach ((string label, string function) in choices) { Button(label, 0, y, page, function, false, 4, 1.2f); y -= 2; }
		// Dropping "Page" from the name gives labels such as "Level Back" and "Tutorial Back".
		settings.Back = Button(name.Replace("Page", "") + " Back", 0, -5, page, "goBack");
		return page;
	}
}
