// The scene list, in the order the scripts' LoadLevel calls number them.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static class Scenes
{
	/// <summary>
	/// The list position is the scene number: Boot 0, FaceToFace 1, SinglePlayer 2, Online 3,
	/// MainMenu3 4, FaceToFaceTutorial 5, SinglePlayerBeginner 6, Timed 7, TimedTutorial 8, Slides
	/// 9. Reordering entries changes which scene each number loads.
	/// </summary>
	public static void Register()
	{
		// Clearing first means a second Register call rebuilds the list instead of appending
		// duplicate entries.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("Boot", Boot));
		Engine.Scenes.Add(("FaceToFace", () => BoardScene.Make(Board.FaceToFace)));
		Engine.Scenes.Add(("SinglePlayer", () => BoardScene.Make(Board.Classic)));
		Engine.Scenes.Add(("Online", () => BoardScene.Make(Board.Online)));
		Engine.Scenes.Add(("MainMenu3", MenuScene.Make));
		Engine.Scenes.Add(("FaceToFaceTutorial", FaceToFaceTutorial));
		Engine.Scenes.Add(("SinglePlayerBeginner", () => BoardScene.Make(Board.Beginner)));
		Engine.Scenes.Add(("Timed", Timed));
		Engine.Scenes.Add(("TimedTutorial", TimedTutorial));
		Engine.Scenes.Add(("Slides", Slides));
	}

	// The first scene: the Manager that lives through every later scene.
	static void Boot()
	{
		GameObject manager = Obj("Manager");
		manager.Add<GameManager>();
		manager.Add<TurnBasedMaster>();
		manager.Add<GenerateSwirl>().commonWords = Resources.Load("swirls") as TextAsset;
		manager.Add<PlatformServices>();
	}

	static void FaceToFaceTutorial()
	{
		MasterScript m = BoardScene.Make(Board.Tutorial);
		m.tutSpinLetter = 4;
		PlayerScript player = m.Players[0].GetComponent<PlayerScript>(), opponent = m.Players[1].GetComponent<PlayerScript>();
		GameObject hand = Obj("Hand", 0, -6);
		hand.Visual().material.mainTexture = Image("Hand hint");
		hand.Clips(false, ("HandSwipe", 1.5f), ("HandSwap", 1.5f), ("HandSpin", 1.5f));
		hand.Add<Hand>().currentAnimation = "";
		// The interactive player and the scripted opponent each get the board, their own
		// PlayerScript and the other one's, wired in mirror image.
		TutorialInteract tut = m.Players[0].Add<TutorialInteract>();
		tut.Master = m.gameObject;
		tut.MScript = m;
		tut.PScript = player;
		tut.OScript = opponent;
		// The centre stays hidden until the player's first word the other way reveals it.
		player.centralSlot.GetComponent<Collider>().enabled = false;
		GameObject centreBall = player.centralSlot.GetComponent<SlotScript>().currentBall;
		centreBall.GetComponent<Renderer>().enabled = false;
		centreBall.GetComponent<Light>().enabled = false;
		// Ten letters, one for each of the ring's ten slots.
		tut.initString = "RATSWORDIN";
		tut.initCenterString = "E";
		tut.spinString = "P";
		tut.handObj = hand;
		tut.handAnim = "HandSwap";
		// Ten pages. The fields below pick pages by index into this array: for example, oopsSwap 4
		// is "Oops: spin before you swap" and ChangeBottomToOnDone 9 is "Watch your friend's
		// turn".
		tut.textures = new[] { Image("Swipe a word around your ring"), Image("Now swipe a word the other way round"), Image("All words go one way: that word turned the direction"),
			Image("Spin, swap, then end your turn"), Image("Oops: spin before you swap"), Image("Turn the key to spin a new centre letter"), Image("Oops: one spin a turn"),
			Image("Drag the centre letter onto the first letter of your ring"), Image("Turn the key again to end your turn"), Image("Watch your friend's turn") };
		// The middle text starts on page 0, the top text on page 3, and the hidden bottom text on
		// page 5.
		tut.tutText = Obj("TutorialText", 0, 0.2f);
		tut.tutText.Visual().material.mainTexture = tut.textures[0];
		tut.tutText.Clips(false, ("TextChange", 0.5f));
		tut.topText = Obj("TopText", 0, 8);
		tut.topText.Visual().material.mainTexture = tut.textures[3];
		tut.bottomText = Obj("BottomText", 0, -9.2f);
		tut.bottomText.Visual(1, false).material.mainTexture = tut.textures[5];
		tut.bottomText.Clips(false, ("BottomTextIn", 0.5f));
		tut.textChangeSound = Sound("TextChange");
		tut.nextLevel = "Slides";
		tut.textOnSwap = true;
		tut.oopsSwap = 4;
		tut.rightSwap = 0;
		tut.textOnSpin = true;
		tut.oopsSpin = 6;
		tut.changeBottomOnSpin = true;
		tut.changeBottomTo = 7;
		tut.changeTopTextOnSwap = true;
		tut.ChangeTopTo = 8;
		tut.hideBottomOnSwap = true;
		tut.changeBottomTextOnDone = true;
		tut.ChangeBottomToOnDone = 9;
		TutorialOpponent opp = m.Players[1].Add<TutorialOpponent>();
		opp.Master = m.gameObject;
		opp.MScript = m;
		opp.PScript = opponent;
		opp.OScript = player;
		// The opponent's ring also gets ten letters, with the same centre letter as the player.
		opp.initString = "LOVEMATCHS";
		opp.initCenterString = "E";
		opp.spinString = "T";
		opp.ballToSwitch = 2;
		float x = -3;
		foreach (string nav in new[] { "TutPrev", "TutAgain", "TutMenu" })
		{
			GameObject b = Obj(nav, x, -9.2f);
			b.Visual();
			b.Touchable(1.4f, 0.8f);
			// With x at -3, 0 and 3, x / 3 + 1 gives button indexes 0, 1 and 2 for Prev, Again and
			// Menu.
			b.Add<TutNav>().buttonIndex = (int)(x / 3 + 1);
			x += 3;
		}
	}

	// The timed mode: one ring filled from the ten-letter list, against the clock.
	static void Timed()
	{
		MasterScript m = BoardScene.Make(Board.Timed);
		PlayerScript player = m.Players[0].GetComponent<PlayerScript>();
		FillSwirl fill = m.Players[0].Add<FillSwirl>();
		m.Players[0].Add<GenerateSwirl>().commonWords = Resources.Load("swirls") as TextAsset;
		m.fillSwirl = fill;
		fill.swirlList = "swirls";
		fill.pointsS = m.gamePoints.GetComponent<pointsScript>();
		// Counts the non-blank lines of the swirls text. If no swirls TextAsset can be loaded, the
		// cast gives null and reading .text throws.
		int words = (Resources.Load("swirls") as TextAsset).text.Split('\n').Count(l => l.Trim() != "");
		for (int level = 0; level < fill.levelList.Length; level++)
			fill.levelList[level] = new Vector3(0, words, Mathf.Max(15, 62 - 3 * level));
		// Dividing by 43 and by 21 makes the first colour exactly the start colour and the last
		// exactly the end colour, giving 44 ring colours and 22 timer colours.
		fill.colors = Enumerable.Range(0, 44).Select(i => Color.Lerp(Rgb(0.2f, 1, 0.5f), Rgb(1, 0.2f, 0.6f), i / 43f)).ToArray();
		fill.timerColors = Enumerable.Range(0, 22).Select(i => Color.Lerp(Rgb(0.4f, 0.8f, 1), Rgb(1, 0.3f, 0.3f), i / 21f)).ToArray();
		m.auroraObj.Add<AuroraColorShift>();
		fill.colorShift = m.auroraObj.GetComponent<AuroraColorShift>();
		// With returns the object and Visual its Renderer, so the chain goes back to the object to
		// fetch RotateTexture.
		fill.starsRot = Obj("Stars").With<RotateTexture>().Visual().gameObject.GetComponent<RotateTexture>();
		GameObject clouds = Obj("Clouds").With<RotateTexture>();
		clouds.Visual();
		// The clouds carry both texture scripts, but only MoveTexture is handed to the fill, with
		// an offset of 0.02 along x.
		fill.cloudsMove = clouds.Add<MoveTexture>();
		fill.cloudsMove.textureOffset = new Vector2(0.02f, 0);
		fill.pitchBend = m.musicObj.Add<musicPitchBend>();
		GameObject chime = Obj("Chime");
		chime.Audio().playOnAwake = false;
		fill.chimePitchBend = chime.Add<musicPitchBend>();
		fill.chimeClip = Sound("Chime");

		// The clock and its fill share the top-right spot (3.8, 7.4), level with GamePoints on the
		// left.
		GameObject clock = Obj("Clock", 3.8f, 7.4f);
		TimerObj timer = clock.Add<TimerObj>();
		timer.playerScript = player;
		GameObject ticker = Obj("Ticker");
		// The tick is a looping 10-second clip.
		timer.ticker = ticker.Audio(Sound("Tick", 10));
		timer.ticker.loop = true;
		// Image here is the UnityEngine.UI component type, not Build's Image helper.
		timer.timerObj2 = Obj("ClockFill", 3.8f, 7.4f).With<Image>().With<timer2>();
		timer.textObj = Obj("LevelNum", 0, 7.4f).With<Text>().With<LevelNum>();
		timer.ticket = Obj("Ticket", 0, 5.6f).With<GuiShowHide>();
		// HURRY is built with its renderer off.
		timer.ticket.Label("HURRY", false);
		fill.timer = timer;
		fill.timeScript = timer.timerObj2.GetComponent<timer2>();
		fill.textObj = timer.textObj.GetComponent<Text>();
		m.timerImage = timer.timerObj2;

		// Done stays on screen: tapped with the ring full it deals the next level at once.
		GameObject done = Obj("Done", 3.8f, 3.6f);
		// Unlike the board's own hidden WinButton, this Done is visible and touchable from the
		// start.
		done.Visual();
		done.Touchable(2.4f, 1);
		Obj("DoneLabel", 0, 0, done).Visual();
		done.Add<IAmDone>();
	}

	// The timed mode's tutorial pages: dragged sideways, they settle on the page nearest the centre.
	static void TimedTutorial()
	{
		MainCamera();
		GameObject pages = Obj("Pages");
		TutorialScroll scroll = pages.Add<TutorialScroll>();
		string[] texts = { "Light the whole ring before the clock runs out", "Swipe words one way round", "A full ring deals the next level", "Each level is faster" };
		for (int i = 0; i < texts.Length; i++)
		{
			// Pages are 12 units apart at x 0, 12, 24 and 36, each with a pageCent marker at its
			// origin.
			GameObject page = Obj("Page" + i, i * 12, 0, pages);
			page.Visual().material.mainTexture = Image(texts[i]);
			page.Add<Animator>();
			Obj("pageCent", 0, 0, page);
		}
		// The top page is the first one at x 0, and the bottom page is the last one at x 36.
		scroll.topPage = pages.transform.GetChild(0).gameObject;
		scroll.bottomPage = pages.transform.GetChild(texts.Length - 1).gameObject;
		GameObject dots = Obj("Dots", 0, -7);
		// One dot per page, centred under the view at x -1.5, -0.5, 0.5 and 1.5.
		for (int i = 0; i < texts.Length; i++) Obj("Dot" + i, i - 1.5f, 0, dots).Visual();
		scroll.dotObj = dots.Add<Dots>();
		GameObject back = Obj("Return", -4.4f, 9);
		// The position is set again to move the button to z -1, in front of the pages at z 0.
		back.transform.localPosition = new Vector3(-4.4f, 9, -1);
		back.Visual();
		back.Touchable(1.6f, 1);
		back.Add<ReturnToButton>().scrollObj = pages;
	}

	// Slides of the rules; the last one leads to a face-to-face game.
	static void Slides()
	{
		MainCamera();
		GameObject slides = Obj("Slides");
		// The 11 by 20 collider covers the slide area, so a touch anywhere on it reaches the
		// Tutorial script.
		slides.Touchable(11, 20);
		Tutorial tutorial = slides.Add<Tutorial>();
		tutorial.slides = new Texture[] { Image("Slide 1: each player has a ring of ten letters"), Image("Slide 2: swap the centre letter into your ring"), Image("Slide 3: turn the key to spin"),
			Image("Slide 4: swipe words around your ring"), Image("Slide 5: all words go the same way round"), Image("Slide 6: light the whole ring to win") };
		// The slide surface starts showing slide 1.
		slides.Visual().material.mainTexture = tutorial.slides[0];
		GameObject back = Obj("SlideBack", -4.4f, -9);
		back.transform.localPosition = new Vector3(-4.4f, -9, -1);
		back.Visual();
		back.Touchable(1.6f, 1);
		back.Add<TutorialBack>().slideObj = slides;
	}
}
