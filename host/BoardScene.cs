// The game boards as their scenes hold them: the MasterScript object with its inspector values,
// one or two players' rings of slots and balls, key, undo, texts, the win scene's objects, and the
// in-game menu on its own layer.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

enum Board { FaceToFace, Classic, Beginner, Online, Tutorial, Timed }

/// <summary>
/// Builds one board scene in code and returns its MasterScript. Make calls the private builders in
/// a fixed order, and MakeMenu must run before MakeSinglePlayer because MakeSinglePlayer looks up
/// the InGameMenu object by name.
/// </summary>
static class BoardScene
{
	public const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	/// <summary>
	/// Make repeats each letter index this many times in m.pool. The counts add up to 63, so a
	/// fresh board holds 63 balls.
	/// </summary>
	static readonly int[] Freqs = { 5, 1, 2, 2, 6, 1, 2, 2, 5, 1, 1, 3, 2, 4, 4, 2, 1, 4, 4, 4, 2, 1, 1, 1, 1, 1 };
	static readonly int[] Values = { 1, 3, 3, 2, 1, 4, 2, 4, 1, 8, 5, 1, 3, 1, 1, 3, 10, 1, 1, 1, 1, 4, 4, 8, 4, 10, 0 };
	static readonly int[] Intervals = { 0, 2, -2, 1, 3, -1, 2, -3, 4, 1, -2, 2, -1, 1, 0, 3, -4, 1, 2, -1, 3, -2, 1, -3, 2, 4 };
	/// <summary>
	/// Make clones this into m.pointVals, and MakeMenu prints it from index 2 onward.
	/// </summary>
	static readonly int[] PointValues = { 0, 0, 30, 60, 100, 150, 210, 280, 360, 450, 550, 660, 780 };
	/// <summary>
	/// Gold is player 0's entry in playerColors and also the bar's scored colour; Blue is player
	/// 1's.
	/// </summary>
	static readonly Color Gold = Rgb(1, 0.8f, 0.3f), Blue = Rgb(0.3f, 0.6f, 1);

	/// <summary>
	/// Creates every object the chosen board needs and wires references to them into the
	/// MasterScript it returns; the extras for each kind of board come last.
	/// </summary>
	public static MasterScript Make(Board board)
	{
		// Only these three boards get one ring. Tutorial counts as two players because Scenes
		// drives its second ring with a TutorialOpponent.
		bool single = board == Board.Classic || board == Board.Beginner || board == Board.Timed;
		int players = single ? 1 : 2;

		GameObject pivot = Obj("Pivot").Clips(false, ("CameraPivot", 2), ("CameraPivotBack", 2)).gameObject;
		GameObject cam = MainCamera(pivot);
		// Mask 1 is layer 0 alone, so objects on MenuLayer (8) stay out of this camera.
		// TouchConvert gets the same mask, and guiFader later holds the masks 1 and 256.
		cam.GetComponent<Camera>().cullingMask = 1;
		cam.GetComponent<TouchConvert>().layerMask = 1;
		Animator camSpin = cam.Add<Animator>();

		GameObject masterObj = Obj("MasterScript");
		MasterScript m = masterObj.Add<MasterScript>();
		masterObj.Add<wordCheck>();
		masterObj.Add<SinglePlayerGC>();
		masterObj.Add<PlatformServices>();

		m.letterStrings = Letters.Select(c => c.ToString()).ToArray();
		m.letterMats = Letters.Select(c => new Material("Letter " + c)).ToArray();
		// The static tables are cloned so that a MasterScript editing its arrays leaves them
		// intact for the next Make call.
		m.letterFreqs = (int[])Freqs.Clone();
		m.letterVals = (int[])Values.Clone();
		m.intervals = (int[])Intervals.Clone();
		// Each letter index is repeated Freqs times in alphabetical order, so the pool starts
		// 0,0,0,0,0 (five A), then 1, then 2,2, and ends with a single 25, for 63 entries.
		m.pool = Enumerable.Range(0, 26).SelectMany(l => Enumerable.Repeat(l, Freqs[l])).ToArray();
		// poolPicked has one flag per pool entry, and ballsLeft starts at the full pool size of
		// 63.
		m.poolPicked = new bool[m.pool.Length];
		m.ballsLeft = m.pool.Length;
		m.pointVals = (int[])PointValues.Clone();
		m.playerColors = new[] { Gold, Blue };
		m.singlePlayer = single;
		m.timeChallenge = board == Board.Timed;
		m.online = board == Board.Online;
		m.tutorial = board == Board.Tutorial;
		// Beginner gets 25 turns and every other board 17, including the two-player boards.
		m.turnsLeft = board == Board.Beginner ? 25 : 17;
		m.CamSpin = camSpin;
		m.Pivot = pivot;
		m.ballDragOffset = new Vector3(0, 0.6f, 0);
		m.auroraCol = Rgb(0.3f, 1, 0.6f, 0.8f);
		m.sunriseFlamePos = new Vector3(0, 6, 2);
		m.sunriseFlameCol = Rgb(1, 0.7f, 0.4f);
		m.sunriseMoonPos = new Vector3(-4, 8, 2);
		m.sunriseMoonCol = Rgb(1, 0.9f, 0.7f);
		m.sunriseBacklightCol = Rgb(1, 0.6f, 0.3f, 0.8f);
		m.sunriseAmbiCol = Rgb(0.6f, 0.5f, 0.4f);
		// Each public AudioClip field of MasterScript gets a blank half-second clip named after
		// the field, so no sound field is left null.
		foreach (var f in typeof(MasterScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(m, Sound(f.Name));
		m.winMat = new Material("Win");
		m.stormyMat = new Material("Storm");
		m.sunriseMat = new Material("Sunrise");

		GameObject rings = Obj("Rings");
		rings.Clips(false, ("RingsSwitchSides", 1.5f), ("RingsSwitchSidesBack", 1.5f));
		rings.Audio().playOnAwake = false;
		// Add returns the Rings component, so ring2 is set on it directly, and the next line
		// fetches the same component for ring3. Both rings are children of Rings.
		rings.Add<Rings>().ring2 = Obj("Ring2", 0, 0, rings);
		rings.GetComponent<Rings>().ring3 = Obj("Ring3", 0, 0, rings);
		m.rings = rings;
		m.innerRing = Obj("InnerRing");
		m.pickupPlane = Obj("PickupPlane");
		m.pickupPlane.transform.position = new Vector3(0, 0, -2.5f);

		// One centre ball serves every player. Each central slot built in MakePlayer names it as
		// currentBall, but the ball's own currentSlot is set only to player 0's centre.
		GameObject centreBall = MakeBall("CentreBall", 0);
		m.Players = new GameObject[players];
		for (int p = 0; p < players; p++)
			m.Players[p] = MakePlayer(p, players == 1 ? -1.5f : (p == 0 ? -4.6f : 4.6f), centreBall, board);
		m.centralSlot = m.Players[0].GetComponent<PlayerScript>().centralSlot;
		centreBall.GetComponent<BallScript>().currentSlot = m.centralSlot;

		m.Timer = Obj("Timer");
		m.Timer.Add<TimerScript>();
		m.Timer.Clips(false, ("ProtoTimer", 60), ("ProtoTimerBack", 60));

		// Undo sits lower on two-player boards (-7.8 against -5.5) and starts fully transparent
		// but still touchable.
		m.UndoObj = Obj("Undo", -3.8f, players == 1 ? -5.5f : -7.8f);
		m.UndoObj.Visual().material.color = Rgb(1, 1, 1, 0);
		m.UndoObj.Touchable();
		m.UndoObj.Audio().playOnAwake = false;
		m.UndoObj.Add<UndoScript>();

		// The word display sits between the two rings at y 0, or above the single ring at 3.6.
		m.textDisplay = Obj("WordDisplay", 0, players == 1 ? 3.6f : 0);
		m.textDisplay.Label();
		m.textDisplay.Add<textBox>().Glow = Obj("WordGlow", 0, 0, m.textDisplay);
		m.textDisplay.GetComponent<textBox>().Glow.Visual();
		m.textDisplay.GetComponent<textBox>().glowColor = Rgb(1, 1, 1, 0.26f);
		// Obj's last argument is the active flag. The turns counter is switched off on Timed
		// boards, and GamePoints is switched on only there.
		m.numDisplay = Obj("TurnsLeft", 3.8f, 8.4f, null, board != Board.Timed);
		m.numDisplay.Label();
		m.pointsDisplay = Obj("Points", -3.8f, 8.4f);
		m.pointsDisplay.Label("0");
		m.pointsDisplay.Add<pointsScript>();
		m.gamePoints = Obj("GamePoints", -3.8f, 7.4f, null, board == Board.Timed);
		m.gamePoints.Label("0");
		m.gamePoints.Add<pointsScript>();
		m.backlight = Obj("Backlight").With<Light>();
		m.flareObj = Obj("Flare").With<LensFlare>(f => f.enabled = false);
		m.flareObj.Clips(false, ("Flare", 2.5f));
		m.fadeToWhite = Obj("WhiteFade");
		m.fadeToWhite.Visual(1, false);
		m.fadeToWhite.Clips(false, ("WhiteFadeIn", 1), ("WhiteFadeOut", 1));
		m.auroraObj = Obj("Aurora");
		m.auroraObj.Visual(2, false);
		m.Moon = Obj("Moon", 0, 0, null, false);
		m.moonLight = Obj("MoonLight").With<Light>();
		m.backDrop = Obj("Backdrop");
		m.backDrop.Visual();
		m.flame = Obj("Flame").With<Light>().With<flicker>();
		m.Rain = Obj("Rain", 0, 0, null, false);
		m.sunriseBirds = Obj("SunriseBirds", 0, 0, null, false);
		m.sunriseSun = Obj("SunriseSun", 0, 0, null, false);
		m.SunriseFlare = Obj("SunriseFlare", 0, 0, null, false);
		m.musicObj = Obj("Music").With<Animator>();
		// At 44100 Hz mono, the 120-second music clip holds 5,292,000 samples.
		m.musicObj.Audio(Sound("Music", 120)).loop = true;
		m.ambiObj = Obj("Ambience").With<Animator>();
		m.ambiObj.Audio(Sound("Ambience", 60)).loop = true;

		GameObject winButtons = Obj("WinButtons").With<RestartScript>();
		m.newGameObj = Button("NewGame", -2.5f, -8, winButtons, "Restart");
		m.GotoMainMenuObj = Button("ToMainMenu", 2.5f, -8, winButtons, "toMainMenu");
		// Both win buttons start hidden and untouchable: their renderer and collider are off,
		// while the objects themselves stay active.
		foreach (GameObject b in new[] { m.newGameObj, m.GotoMainMenuObj })
		{
			b.GetComponent<Renderer>().enabled = false;
			b.GetComponent<Collider>().enabled = false;
		}
		// The online variant takes the same spot as NewGame but starts inactive.
		m.onlineNewGameObj = Button("OnlineNewGame", -2.5f, -8, winButtons, "Newgame");
		m.onlineNewGameObj.SetActive(false);
		m.winWordsText = Obj("WinWords", 0, 6.5f, null, false).Label();
		m.winWordsText.gameObject.Add<RescaleWords>().goalWidth = 8;

		m.popupObj = Obj("Popup", 0, 2).With<Animator>();
		m.popupObj.Label();
		m.popupObj.Audio().playOnAwake = false;

		// This must run before MakeSinglePlayer, which finds the InGameMenu made here by name;
		// GameObject.Find sees only active objects, and InGameMenu stays active.
		MakeMenu(m, board);

		// The turn icon sits at the centre of a single board, or 1.2 below centre between two
		// rings.
		GameObject turnIcon = Obj("TurnIcon", 0, players == 1 ? 0 : -1.2f);
		TurnIndicator ti = turnIcon.Add<TurnIndicator>();
		ti.Blue = Obj("Blue", 0, 0, turnIcon);
		ti.Gold = Obj("Gold", 0, 0, turnIcon);
		foreach (GameObject marker in new[] { ti.Blue, ti.Gold })
		{
			marker.Visual();
			Obj(marker.name + "Particles", 0, 0, marker).Visual();
		}
		ti.BlueOffset = 2;
		ti.GoldOffset = -2;
		m.turnIcon = ti;

		// Single-player boards get the done, lose and score objects. FaceToFace and Online get the
		// bar, and Online adds its own pages. Tutorial gets none of these.
		if (single) MakeSinglePlayer(m, board);
		if (board == Board.FaceToFace || board == Board.Online) MakeBar(m);
		if (board == Board.Online) MakeOnline(m);
		return m;
	}

	/// <summary>
	/// Every ball has two materials, a Light and a BallScript tagged with its owner; the shared
	/// centre ball is tagged 0.
	/// </summary>
	static GameObject MakeBall(string name, int playerNum)
	{
		GameObject ball = Obj(name);
		ball.Visual(2);
		ball.Add<Light>();
		ball.Add<BallScript>().playerNum = playerNum;
		return ball;
	}

	/// <summary>
	/// Builds one player's centre slot, ten ring slots each holding a new ball, the key and the
	/// swap arm, all laid out around (0, centreY).
	/// </summary>
	static GameObject MakePlayer(int p, float centreY, GameObject centreBall, Board board)
	{
		GameObject player = Obj("P" + p);
		PlayerScript ps = player.Add<PlayerScript>();
		// The centre slot has no parent, so its local position is its world position. Its
		// 1.4-square collider is a little larger than the ring slots' 1.3.
		GameObject centre = Obj($"P{p}.centre", 0, centreY);
		centre.Touchable(1.4f, 1.4f);
		centre.Audio().playOnAwake = false;
		SlotScript cs = centre.Add<SlotScript>();
		cs.playerNum = p;
		cs.currentBall = centreBall;
		ps.centralSlot = centre;
		for (int i = 0; i < 10; i++)
		{
			// Slot numbers run counter-clockwise from the top.
			float a = (90 + 36 * i) * Mathf.Deg2Rad;
			// At radius 2.7, slot 0 (90°) is at (0, centreY + 2.7). Slot 1 (126°) is at about
			// (-1.59, centreY + 2.18), and slot 5 (270°) is straight below at (0, centreY - 2.7).
			GameObject slot = Obj($"P{p}.s{i}", 2.7f * Mathf.Cos(a), centreY + 2.7f * Mathf.Sin(a));
			slot.Touchable(1.3f, 1.3f);
			slot.Audio().playOnAwake = false;
			SlotScript ss = slot.Add<SlotScript>();
			ss.playerNum = p;
			ss.currentBall = MakeBall($"P{p}.ball{i}", p);
			ss.currentBall.GetComponent<BallScript>().currentSlot = slot;
			// The slot is unparented, so its position is its world position and the ball starts
			// exactly on it.
			ss.currentBall.transform.position = slot.transform.position;
			ps.slots[i] = slot;
		}
		// The key holder sits 3.8 right of and 3.2 below the ring centre. The key is at the
		// holder's origin, so the holder's KeyTurn clip moves or turns the key with it.
		GameObject holder = Obj($"P{p}.keyHolder", 3.8f, centreY - 3.2f);
		holder.Clips(false, ("KeyTurn", 0.5f), ("KeyDeactivate", 0.5f));
		GameObject key = Obj($"P{p}.key", 0, 0, holder);
		key.Visual();
		key.Touchable();
		key.Audio().playOnAwake = false;
		key.Add<KeyScript>().playerNum = p;
		ps.Key = key;
		ps.c1 = Obj($"P{p}.switch", 0, centreY);
		// The swap turns an arm from the centre to the slot and flips it, so its two ends trade places.
		ps.c2 = Obj($"P{p}.switch2", 0, 1.35f, ps.c1);
		// With c2 at 1.35 above c1, end 1 lands on c1 (the centre) and end 2 lands 2.7 above it,
		// which is slot 0 at the ring's 2.7 radius.
		ps.switchTarg1 = Obj($"P{p}.switchEnd1", 0, -1.35f, ps.c2);
		ps.switchTarg2 = Obj($"P{p}.switchEnd2", 0, 1.35f, ps.c2);
		// The swap script lives on c1 and is handed c2, the arm it turns.
		switchScript sw = ps.c1.Add<switchScript>();
		sw.playerNum = p;
		sw.c2 = ps.c2;
		return player;
	}

	// The menu button, the in-game menu on its own layer, and the online menu page.
	static void MakeMenu(MasterScript m, Board board)
	{
		GameObject fader = Obj("Fader").With<Animator>();
		guiFader gf = fader.Add<guiFader>();
		// gameMask 1 is layer 0, and menuMask 1 << 8 = 256 is MenuLayer alone, the layer the whole
		// in-game menu is built on.
		gf.gameMask = 1;
		gf.menuMask = 1 << MenuLayer;
		m.fadeFromBlack = fader;
		// The menu button is a child of the fader, which is on layer 0, so the game camera shows
		// it.
		m.menuButton = Button("MenuButton", 4.6f, 9.2f, fader, "transitionToMenu", false, 1.2f, 1.2f);
		m.menuButton.Add<menu>();

		GameObject inGame = Obj("InGameMenu");
		// The layer is set before any child is made, because Obj copies a parent's layer only when
		// the child is created; everything built under InGameMenu therefore lands on layer 8.
		inGame.layer = MenuLayer;
		// Continue hangs off the fader on layer 0, so its layer has to be moved to 8 by hand.
		Button("Continue", 0, 6, fader, "transitionToMenu").layer = MenuLayer;
		InGameButtons igb = inGame.Add<InGameButtons>();
		// Resources.Load gives null when no "help" asset exists, and the as-cast gives null for
		// any other asset type.
		igb.helpText = Resources.Load("help") as TextAsset;
		igb.rulesText = Resources.Load("rules") as TextAsset;
		Button("Help", 0, 4, inGame, "showHelp");
		Button("Rules", 0, 2.5f, inGame, "showRules");
		Button("Settings", 0, 1, inGame, "showSettings");
		Button("Main Menu", 0, -0.5f, inGame, "MainMenu");
		Button("Bug Report", 0, -2, inGame, "bugReport");
		GameObject panel = Obj("MenuPanel", 0, 0, inGame);
		// InGameButtons and BackInGame share this single Animator on the panel.
		igb.Movable = panel.Add<Animator>();
		panel.Add<BackInGame>().moveAnimator = igb.Movable;
		Button("PanelBack", 0, -7, panel, "goBack");
		// The text, settings and point-value pages start inactive, four or five units below the
		// panel centre.
		igb.textObj = Obj("MenuText", 0, -4, panel, false).Label();
		igb.gameSettingsPage = Obj("SettingsPage", 0, -4, panel, false);
		igb.gameSettingsPage.Label("Sound and music");
		igb.pointValImage = Obj("PointValues", 0, -5, panel, false);
		// Skipping the first two values and numbering from 3 gives "3:30 4:60 5:100" and so on,
		// ending with "13:780".
		igb.pointValImage.Label(string.Join(" ", PointValues.Skip(2).Select((v, i) => $"{i + 3}:{v}")));
	}

	static void MakeSinglePlayer(MasterScript m, Board board)
	{
		// Label returns the TextMesh, so .gameObject is needed to store the object. It starts
		// inactive at y 5.2.
		m.loseText = Obj("LoseText", 0, 5.2f, null, false).Label("OUT OF TURNS").gameObject;
		GameObject doneHolder = Obj("DoneHolder", 0, 5.2f);
		doneHolder.Clips(false, ("ScaleIn", 0.4f));
		// The Timed board names this object WinButton, and every other single-player board names
		// it Done; both get IAmDone.
		GameObject done = Obj(board == Board.Timed ? "WinButton" : "Done", 0, 0, doneHolder);
		done.Visual(1, false);
		// Done starts unseen with its 2.4 by 1 collider off, inside a holder whose ScaleIn clip
		// can grow it in.
		done.Touchable(2.4f, 1, false);
		Obj("DoneLabel", 0, 0, done).Visual(1, false);
		m.SPWinButton = done.Add<IAmDone>();
		// As a child of the inactive lose text, Try Again stays hidden until the text is shown. It
		// sends restartGame to itself, where singlePlayerTryAgain is attached.
		GameObject tryAgain = Button("Try Again", 0, -1.2f, m.loseText, "restartGame", true);
		tryAgain.Add<singlePlayerTryAgain>();

		// The in-game menu of single player holds the local high scores and the leaderboard button.
		InGameButtons menu = GameObject.Find("InGameMenu").GetComponent<InGameButtons>();
		// Created under InGameMenu, the scores object inherits MenuLayer and appears only through
		// the menu camera mask.
		GameObject scores = Obj("HighScores", 0, -4, menu.gameObject);
		m.MyHighScores = scores.Add<MyHighScores>();
		m.MyHighScores.highScoreText = Obj("HighScoreText", 0, 0, scores).Label().gameObject;
		menu.highScoreObj = m.MyHighScores.highScoreText.GetComponent<TextMesh>();
		Button("High Scores", 0, -3.5f, menu.gameObject, "showHighScores");
		m.adObj = Obj("Ad", 0, 0, null, false);
		m.adObj.Visual();
		// The Timed board stops here and gets no leaderboard, score or share buttons.
		if (board == Board.Timed) return;

		m.gameCenterButton = Obj("GameCenter", -4.4f, -7.4f);
		Button("Leaderboard", 0, 0, m.gameCenterButton, "showGooglePlay", true, 1.2f, 1.2f).Add<GameCenterButton>();
		// Both game-service buttons call showGooglePlay on themselves; only this one adds
		// GameCenterButton1 with showAch set.
		Button("Achievements", 0, -1.4f, m.gameCenterButton, "showGooglePlay", true, 1.2f, 1.2f).Add<GameCenterButton1>().showAch = true;
		GameObject scoresButton = Obj("My Scores", 4.4f, -7.4f);
		scoresButton.Visual();
		scoresButton.Touchable(1.2f, 1.2f);
		scoresButton.Add<showHighScores>();

		// The share row sits at the bottom (y -9.2). Social reads the points and word TextMeshes
		// built in Make, so those must exist before this runs.
		m.Share = Obj("Share", 0, -9.2f);
		Social social = m.Share.Add<Social>();
		social.Post = m.Share.Add<Poster>();
		social.pointsDisplay = m.pointsDisplay.GetComponent<TextMesh>();
		social.WordDisplay = m.textDisplay.GetComponent<TextMesh>();
		social.twitter = Button("Twitter", -3, 0, m.Share, "Twitter", false, 1.2f, 1);
		social.facebook = Button("Facebook", -1.5f, 0, m.Share, "Facebook", false, 1.2f, 1);
		social.mail = Button("Mail", 0, 0, m.Share, "Mail", false, 1.2f, 1);
		// This button messages itself and carries its own GetWordsJS and PlatformServices.
		GameObject shareWords = Button("Share Words", 2, 0, m.Share, "GetWords", true, 1.6f, 1);
		shareWords.Add<GetWordsJS>();
		shareWords.Add<PlatformServices>();
	}

	/// <summary>
	/// Builds the two-player bar at y 8.2 from two caps, three sections and three glow pieces; Part
	/// makes each one a visible child of the bar.
	/// </summary>
	static void MakeBar(MasterScript m)
	{
		GameObject bar = Obj("Bar", 0, 8.2f);
		BarScript b = bar.Add<BarScript>();
		GameObject Part(string name) { GameObject part = Obj(name, 0, 0, bar); part.Visual(); return part; }
		b.cap1 = Part("Cap1");
		b.section1 = Part("Scored");
		b.section2 = Part("Selected");
		b.section3 = Part("Remaining");
		b.cap2 = Part("Cap2");
		b.glowCap1 = Part("GlowCap1");
		b.glowSection = Part("GlowSection");
		b.glowCap2 = Part("GlowCap2");
		// The points text sits 3 left of the bar centre and the goal text 3 right.
		b.pointsText = Obj("BarPoints", -3, 0, bar).Label("0").gameObject;
		b.goalText = Obj("Goal", 3, 0, bar).Label().gameObject;
		b.scoreColor = Gold;
		b.selectColor = Rgb(0.7f, 0.7f, 0.7f);
		b.blankColor = Rgb(0.2f, 0.2f, 0.2f);
		m.BScript = b;
	}

	static void MakeOnline(MasterScript m)
	{
		// The online game's menu screen: a page between the rings with continue and main menu.
		m.menuPopUpObj = Obj("ContinuePage", 0, 0);
		m.menuPopUpObj.Visual(1, false);
		// The page starts with its renderer and its 6 by 2.4 collider off.
		m.menuPopUpObj.Touchable(6, 2.4f, false);
		m.menuPopUpObj.Clips(false, ("ContinuePageAnim", 0.5f));
		string[] names = { "PageContinue", "PageMainMenu" };
		for (int i = 0; i < 2; i++)
		{
			GameObject button = Obj(names[i], 0, 0, m.menuPopUpObj);
			// The buttons sit 1.5 either side of the page centre and one unit nearer the camera at
			// z -10.
			button.transform.localPosition = new Vector3(i == 0 ? -1.5f : 1.5f, 0, -1);
			button.Touchable(2.8f, 1);
			// buttonNum is 1 for PageContinue and 2 for PageMainMenu.
			button.Add<inGameMenu>().buttonNum = i + 1;
		}
		m.MenuScript = Obj("MenuScreen").Add<NewInGameMenu>();

		// The player name at the top calls viewMain on itself.
		m.playerText = Button("PlayerText", 0, 9.2f, null, "viewMain", true);
		m.playerText.Add<playerTextScript>();
		Obj("PlayerTextShadow", 0, 0, m.playerText).Visual();
		// Peek sits at the top left, hidden and with its collider off.
		m.peekScript = Obj("Peek", -4.6f, 9.2f).Add<Peek>();
		m.peekScript.gameObject.Visual(1, false);
		m.peekScript.gameObject.Touchable(1.2f, 1.2f, false);
	}
}
