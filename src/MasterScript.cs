using UnityEngine;
using System;

[System.Serializable]
public class MasterScript : MonoBehaviour
{
	
	public Material[] letterMats=new Material[26];
	public string[] letterStrings=new string[26];
	public int[] letterFreqs =new int[26];
	public int[] letterVals=new int[27];
	public int[] intervals=new int[26];
	public int[] pool=new int[63];
	public bool[] poolPicked=new bool[63];
	public int ballsLeft = 63;			//How many balls are left in the bag
	public int turnsLeft = 17;			//For single player, shows of all the turns left
	public int playersTurn;

	public GameObject rings;
	public GameObject innerRing;
	public bool ringsMoving;		//Use this to check if the rings are spinning in order to prevent any sound issues.
	public GameObject centralSlot;
	public GameObject centralBall;
	public int lastSpin;

	public GameObject[] Players=new GameObject[2];
	public int User;		//For online gameplay mostly (anytime a User becomes the opponent, or an output)
	public Color[] playerColors=new Color[2];

	public AudioClip pullBall;
	public AudioClip putBall;
	public AudioClip grabBall;
	public AudioClip dropBall;
	public AudioClip keyTwist;
	public AudioClip glassRing;
	public AudioClip musicBox;
	public AudioClip spinSound;
	public AudioClip nextTurnSound;
	public AudioClip reverseSound;
	public AudioClip fireworksSound;
	public AudioClip undoSound;
	public AudioClip flareSound;
	public AudioClip popUpSound;
	public AudioClip achieveSound;
	public AudioClip winLoop;
	public AudioClip loseLoop;
	public GameObject musicObj;
	public GameObject ambiObj;

	public bool gameWon;			//Checks to see if the game was won or not
	public int gameWinner;			//Checks to see who won the game
	public Material winMat;
	public Vector3 ballDragOffset;	//This is all code for dragging the balls
	public Vector3 planepos=new Vector3(0, 0, -2.5f);
	public GameObject Pivot;
	public GameObject pickupPlane;
	public GameObject UndoObj;
	public GameObject Timer;		//A script attached to an empty gameObject with a timer.cs assigned to it
	public GameObject textDisplay;
	public GameObject numDisplay;
	public GameObject pointsDisplay;	//This is for single player, not point game mode
	public GameObject gamePoints;
	public GameObject backlight;
	public Color backlightTarget;	//Used for a plunger effect on theb light
	public int selectionSteps;	//For Compilation. We do not need this anymore, but we're leaving it in just in case
	public bool singlePlayer;	//To see if singlePlayer or online is activated. Should never both be active
	public bool timeChallenge;
	public bool online;
	public bool eachDoneBefore;		//This one was useful code, done the same way for both online and single player, to jump to levels after finishing one
	public string opponentId;
	public int lastReceivedMove;
	public byte[] localMData=new byte[200];
	public byte[] localWinData=new byte[200];
	
	public GameObject flareObj;
	public GameObject fadeToWhite;
	public GameObject auroraObj;
	public Color auroraCol;
	public bool doneFade;
	public GameObject newGameObj;
	public GameObject onlineNewGameObj;
	public GameObject GotoMainMenuObj;
	public GameObject menuButton;
	public bool ballReverse;
	public bool tutorial;
	
	public GameObject fadeFromBlack;
	public int tutSpinLetter;
	public int MDataLength = 200;	//The maximum amount of letters that can come through.
	public int totalTurns;
	public bool forceLock;
	public int beforeSpin;			//Checks the player's status before a spin is completed with the undo arrow. 0 means it is a new turn, 1 means it is after a turn has been started but before it is completed, and 2 means the turn has been completed, at which point the viewcontroller should appear.
	public GameObject playerText;
	public GameObject menuPopUpObj;
	public GameObject timerImage;
	public bool dontFlipScreen;
	public SinglePlayerGC SScript;
	public GameObject loseText;
	public bool firstTwoSeconds = true; //This is reset to false two seconds after starting to allow an autmomatic, silent rotation to the other side
	public IAmDone SPWinButton;		//The interactable object that allows a return to the menu (plus silence music)
	public NewInGameMenu MenuScript;
	public int levelToGo;				//Knows the target level after a delay from a simple "fadeToLevel" call used in level maps
	public GameObject popupObj;
	public bool popupBlock; //Makes sure there is only ever one popup going on at a time.
	public GameManager Manager;		//Used to control information sharing between levels, such as turn based online game manager
	public TurnBasedMaster TBScript;
	public string curseListName;
	public bool ensureCleanNow;
	public bool opponentUndecided;
	public Peek peekScript;	//Used to make the peek object appear successfully after each time

	public MyHighScores MyHighScores;

	//this is for player placement
	public Animator CamSpin;
	public int[] pointVals=new int[13];	//How many points is the player rewarded? 
	public bool userWon = true;

	public Material stormyMat;
	public Material sunriseMat;
	public GameObject moonLight;
	public GameObject backDrop;
	public GameObject flame;
	public GameObject Rain;
	public bool loadingWonGame;

	public GameObject Share;

	public bool sunrise;
	public Vector3 sunriseFlamePos;
	public Color sunriseFlameCol;
	public Vector3 sunriseMoonPos;
	public Color sunriseMoonCol;
	public Color sunriseBacklightCol;
	public Color sunriseAmbiCol;

	public AudioClip sunriseMusic; 
	public GameObject sunriseBirds;
	public GameObject sunriseSun;
	public GameObject gameCenterButton;
	public GameObject gameCenterButton2;

	public bool flipForWin; 
	public int playLevel = 0;
	public bool pointsMode = false;
	public int pointGoal;
	public BarScript BScript;
	public TextMesh winWordsText;
	public bool forceWinString; //Used in Beta Ending 2
	public string stringToForce; //Used in Beta Ending 2
	public bool loadWordsOld; 
	public bool loadWordsNew = false;
	public GameObject Moon; //This is a GameObject parent of the Moon "backdrop" and the moonlight
	public GameObject SunriseFlare;
	public TurnIndicator turnIcon;
	public FillSwirl fillSwirl;

	public int[] mScale=new int[]{ 2, 2, 1, 2, 2, 2, 1 };

	public GameObject adObj;

	public Material[] swirlMats=new Material[2];
	public AudioSource somber;

	void Awake() {

		// Runs before any Start, so each PlayerScript knows its index before other components use
		// it. Every Players slot must be assigned, or this throws.
		for (int i = 0; i < this.Players.Length; i++) {
			(this.Players[i].GetComponent(typeof(PlayerScript)) as PlayerScript).playerNum = i;
		}

	}

	void OnEnable() {

		// The first check is delayed two seconds, matching twoSeconds, so the opening camera pose
		// is not overridden at once. Checks then repeat every half second until the component is
		// disabled.
		InvokeRepeating("updateOrientation", 2f, 0.5f);	//Run it every other half second for better device frequency (and to save memory);

	}

	void OnDisable() {

		// This also cancels every pending Invoke on this object, such as popupReady or
		// showMenuButton. A popup that is pending when the component is disabled would otherwise
		// leave popupBlock stuck on true.
		CancelInvoke();

	}

	public virtual void updateOrientation()
	{
		// The absolute dot product of gravity with the z axis is close to 1 when the device lies
		// flat, whichever face is up. It backs up FaceUp, which the OS may not report.
		float gravityZ=Mathf.Abs(Vector3.Dot(Input.gyro.gravity, new Vector3(0, 0, 1)));

		// Single player never flips the camera here, so the singlePlayer test inside the nested
		// branch below can never be true.
		if (!singlePlayer)
		if ((Input.deviceOrientation==DeviceOrientation.FaceUp || gravityZ>0.98f) && !dontFlipScreen)
		{

			if (playersTurn==0) {
				// When the device is flat, the view faces the player whose turn it is. flipForWin
				// inverts this so the win scene is seen from the other side.
				if (!flipForWin || singlePlayer)
					CamSpin.SetBool("Upside-Down", false);
				else
					CamSpin.SetBool("Upside-Down", true);
			}


			if (playersTurn==1)
			{
				if (!flipForWin)
					CamSpin.SetBool("Upside-Down", true);
				else
					CamSpin.SetBool("Upside-Down", false);
			}

		}
		else
		{
			// Held upright, the real orientation wins over whose turn it is. Other orientations,
			// such as landscape, leave the animator as it was.
			if (Input.deviceOrientation==DeviceOrientation.Portrait) CamSpin.SetBool("Upside-Down", false);
			if (Input.deviceOrientation==DeviceOrientation.PortraitUpsideDown) CamSpin.SetBool("Upside-Down", true);
		}

	}




	void Start () 	// Use this for initialization
	{
		if(flareObj) flareObj.GetComponent<LensFlare>().enabled=false;
		if (singlePlayer) {
			numDisplay.GetComponent<TextMesh>().text = turnsLeft.ToString();
			SScript = GetComponent<SinglePlayerGC>();
		}
		Invoke("twoSeconds", 2f);

		// The Manager object carries over from earlier scenes. Without it, such as when a level is
		// opened directly, playLevel stays as set in the inspector.
		if(GameObject.Find("Manager")) {
			Manager = GameObject.Find("Manager").GetComponent(typeof(GameManager)) as GameManager;

			TBScript = GameObject.Find("Manager").GetComponent(typeof(TurnBasedMaster)) as TurnBasedMaster;
			dontFlipScreen = false;

			if(!singlePlayer)
				this.setPlayLevel(tutorial ? 0 : this.Manager.pointsLevel);
		}

		// Delayed so both players have dealt their balls before checking for banned words.
		Invoke("ensureClean", 0.15f);

		if (!singlePlayer) {
			// In two-player mode, the camera is forced to match a device already held upside down.
			// Otherwise updateOrientation would not correct it until its first run two seconds in.
			if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown) {
				CamSpin.SetTrigger ("ForceFlip");
				CamSpin.SetBool ("Upside-Down", true);
			}
		}

		float gravityZ=Mathf.Abs(Vector3.Dot(Input.gyro.gravity, new Vector3(0, 0, 1)));

		if (turnIcon && Input.deviceOrientation!=DeviceOrientation.FaceUp && gravityZ<=0.86f)
			turnIcon.Invoke("flashText", 4.2f);

		if (online)
			Invoke("OnLoadGame", 0.1f);

		if (timeChallenge)
			fadeFromBlack.GetComponent<Animator>().SetBool("ForceBlack", true);

	}

	public virtual void onlineWin()
	{
		if(userWon) Players[0].GetComponent<PlayerScript>().winGame();
		else Players[1].GetComponent<PlayerScript>().winGame();
	}

	public virtual void Update () //Happens once every frame
	{
		//If the rings aren't spinning, they aren't moving anymore.
		if (!rings.GetComponent<Animation>().isPlaying) 
			ringsMoving = false;

		centralBall = centralSlot.GetComponent<SlotScript>().currentBall;

		backlight.GetComponent<Light>().color = Color.Lerp(backlight.GetComponent<Light>().color, backlightTarget, Time.deltaTime * 4);
		backlight.GetComponent<Light>().intensity = Mathf.Lerp(backlight.GetComponent<Light>().intensity, backlightTarget.a * 1.3f, Time.deltaTime * 4);
		
		// Waits for the flare animation to finish. doneFade makes this block run only once per
		// win.
		if (gameWon && !doneFade && !flareObj.GetComponent<Animation>().isPlaying) {
			if (!tutorial)
			{

				flareObj.GetComponent<LensFlare>().enabled = false;
				
				// userWon chooses the scene: the aurora or sunrise on a win, the storm and rain on
				// a loss.
				if(userWon) {
					if (!sunrise) {
						auroraObj.GetComponent<Renderer>().enabled = true;
						backlightTarget = auroraCol;
						Moon.SetActive(true);
					}
					else
					{
						if(online) peekScript.gameObject.GetComponent<Renderer>().material.color=Color.white;
						flame.GetComponent<flicker>().enabled=false;
						flame.transform.localPosition=sunriseFlamePos;
						flame.GetComponent<Light>().color = sunriseFlameCol;
						moonLight.transform.localPosition = sunriseMoonPos;
						moonLight.GetComponent<Light>().color=sunriseMoonCol;
						backlightTarget = sunriseBacklightCol;
						RenderSettings.ambientLight=sunriseAmbiCol;
						backDrop.GetComponent<Renderer>().material=sunriseMat;
						textDisplay.GetComponent<textBox>().Glow.SetActive(false);
						sunriseBirds.SetActive(true);
						SunriseFlare.SetActive(true);
						this.Players[0].GetComponent<PlayerScript>().justUnHighlight();
						this.sunriseSun.SetActive(true);
					}
				} else {
					flame.GetComponent<flicker>().enabled=false;
					flame.GetComponent<Light>().color = new Color(0.74f, 0.74f, 0.74f, 1);
					moonLight.SetActive(false);
					RenderSettings.fog = true;
					RenderSettings.fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
					RenderSettings.ambientLight = new Color(0.27f, 0.27f, 0.28f, 1);
					backDrop.GetComponent<Renderer>().material = stormyMat;
					backlight.GetComponent<Light>().enabled = false;
					
					if (singlePlayer) {
						textDisplay.GetComponent<textBox>().Glow.SetActive(false);
						numDisplay.SetActive(false);
						if (!timeChallenge) gameCenterButton.SetActive(false);
						if (Share) Share.SetActive(false);
						if (adObj) Invoke("showAd", 3.5f); //This will need to be changed if we make it work with point mode
					}
					
					if (online) peekScript.gameObject.GetComponent<Renderer>().material.color=Color.white;
					Rain.SetActive(true);
				}

				fadeToWhite.GetComponent<Animation>().Play("WhiteFadeOut");
				centralBall.GetComponent<Renderer>().enabled = false;
				centralBall.GetComponent<Light>().enabled = false;

				if (online) {
					onlineNewGameObj.SetActive(true);
				}
				else
				{
					newGameObj.GetComponent<Renderer>().enabled=true;
					newGameObj.GetComponent<Collider>().enabled=true;
				}

				GotoMainMenuObj.GetComponent<Renderer>().enabled=true;
				GotoMainMenuObj.GetComponent<Collider>().enabled=true;
				textDisplay.GetComponent<textBox>().Visi=true;

				//Turn off menu button
				(menuButton.GetComponent(typeof(menu)) as menu).Visi=false;
				menuButton.GetComponent<Collider>().enabled=false;

				if (timerImage)
					timerImage.SetActive(false);

				if (timeChallenge)
				{
					flame.GetComponent<Light>().intensity=2;
				}

				if (BScript)
					BScript.gameObject.SetActive(false);

				if (online) {
					playerText.SetActive(false);
					playerText.GetComponent<Collider>().enabled = false;
				}

				//now show the words
				String allWords = null;
				bool firstWord = true;
				bool ellipsisAdded = false;

				if (loadWordsOld) {
					// gameWinner indexes Players and must be 0 or 1 wherever it is read.
					foreach(string str in (Players[gameWinner].GetComponent(typeof(PlayerScript)) as PlayerScript).wordList) {
						if (str != string.Empty) {
							string space = null;
							if (firstWord)
								space = string.Empty;
							else space=" ";
							
							// Words are joined up to 17 characters, and the ellipsis is added only
							// once. The first word is always taken whole, even if it is longer
							// than 17 characters.
							if (string.IsNullOrEmpty(allWords) || allWords.Length+str.Length <= (17))
							allWords = allWords+space+str; //Concatenate a few words together
							else if (!ellipsisAdded) {
								allWords = allWords+"...";
								ellipsisAdded = true;
							}
							firstWord = false;
						}
					}
				}
				
				if (online) {
					if (!userWon) Players[gameWinner].GetComponent<PlayerScript>().highlightAllSlots();
					peekScript.Invoke ("forceAppear", 1.5f); //Just making sure this doesn't get messed up, I know, trouble shooting.
				}

				// Only a single-player win in the non-timed mode posts the score and writes a high
				// score.
				if (singlePlayer && userWon && !timeChallenge) {
					SScript.Invoke ("postScore", 0.1f);	
					this.SendMessage("postScore", pointsDisplay.GetComponent<pointsScript>().points);	//Simply defers to post score function that does all the posting stuff for all gamemodes.
					MyHighScores.writeNewHighScore(pointsDisplay.GetComponent<pointsScript>().points, Players[0].GetComponent<PlayerScript>().allWords);
					
					SPWinButton.hideButton();
					(Players[0].GetComponent<PlayerScript>().Key.transform.parent).GetComponent<Animation>().Play("KeyDeactivate");
				}

				if (timeChallenge) {
					this.SendMessage("postScoreTime", gamePoints.GetComponent<pointsScript>().points);	//Simply defers to post score function that does all the posting stuff for all gamemodes.
				}
				
				if (singlePlayer && !timeChallenge)
					loseText.SetActive(false);

				textDisplay.SetActive(false); //Make sure no words are on the top display
				winWordsText.gameObject.SetActive(true);

				if (forceWinString) {
					winWordsText.text = stringToForce;
					winWordsText.gameObject.GetComponent<RescaleWords>().Rescale();
				}
				else {
					// Later assignments override earlier ones: the single-player loss message
					// first, then the time-challenge ratings replace the text.
					if (!userWon && singlePlayer) winWordsText.text = "MAYBE NEXT TIME?";
					else if (loadWordsOld) winWordsText.text = allWords;
					else if (loadWordsNew) winWordsText.text = Players[gameWinner].GetComponent<PlayerScript>().getWordsFromArray();
					else winWordsText.text = Players[gameWinner].GetComponent<PlayerScript>().getAllWords();

					if (timeChallenge) {
						// Ratings by points: below 800; 800 to 7999; 8000 to 19999; 20000 to
						// 29999; 30000 and up.
						if (gamePoints.GetComponent<pointsScript>().points<800)
						winWordsText.text="BETTER LUCK NEXT TIME?";
						if (gamePoints.GetComponent<pointsScript>().points>=800 && gamePoints.GetComponent<pointsScript>().points<8000)
						winWordsText.text="GOOD JOB.";
						if (gamePoints.GetComponent<pointsScript>().points>=8000 && gamePoints.GetComponent<pointsScript>().points<20000)
						winWordsText.text="EXCELLENT JOB!";
						if (gamePoints.GetComponent<pointsScript>().points>=20000 && gamePoints.GetComponent<pointsScript>().points<30000)
						winWordsText.text="INCREDIBLE!";
						if (gamePoints.GetComponent<pointsScript>().points>=30000)
						winWordsText.text="ERROR 643: AWESOMENESS OVERFLOW";
					}

					winWordsText.gameObject.GetComponent<RescaleWords>().Rescale();
				}
				
				doneFade=true;
				
			} else //If this is happening during a tutorial...
				Application.LoadLevel(Players[0].GetComponent<TutorialInteract>().nextLevel);
			
		}
		
		// The editor-only arrow keys force a win or a full highlight for the current User, for
		// testing.
		if(Input.GetAxis("Vertical")>0 && Application.isEditor)
			Players[User].GetComponent<PlayerScript>().winGame();
		if(Input.GetAxis("Vertical")<0 && Application.isEditor)
			Players[User].GetComponent<PlayerScript>().highlightAllSlots();

		// Lets other scripts ask for a clean check on the next frame by setting a flag instead of
		// calling the method.
		if (ensureCleanNow) {
			ensureCleanNow = false;
			ensureClean();
		}

	}
	public virtual void spinLetter(int sLetter)	//When the fire button is pressed
	{

		rings.GetComponent<Rings>().ringSpinSet(sLetter); 	//Initiates spinning sequence.

	}
	
	/// <summary>
	/// Does nothing while a ring animation is still playing, which prevents a second switch in the
	/// middle of a spin.
	/// </summary>
	public virtual void nextTurn() //Make sure this function is only called once per turn
	{
		if (!rings.GetComponent<Animation>().isPlaying) 
		{
			ringsMoving = true;
			Application.targetFrameRate = 50;	//Was implemented to reduce lag time during high activity. Deprecated in iOS 8.0 and newer, since they implemented appropriate multithreading
			
			//First, unhighlight and disable ball access for the previous player
			Players[this.playersTurn].GetComponent<PlayerScript>().unHighlight();
			Players[this.playersTurn].GetComponent<PlayerScript>().selSession = false;
			Players[this.playersTurn].GetComponent<PlayerScript>().selSessionBegin = false;
			Players[this.playersTurn].GetComponent<PlayerScript>().undoEnabled = false;

			// The order matters. The next player's slots are enabled, the rings and camera
			// animations run, then playersTurn and User change, and only then is the previous
			// player's access removed.
			if (this.playersTurn == 0) {
				this.Players[1].GetComponent<PlayerScript>().enableSlotScripts();
				rings.GetComponent<Animation>().CrossFade("RingsSwitchSides", 0.2f);
				rings.GetComponent<Animation>().Play("RingsSwitchSides");
				// The opposite clip is rewound so it starts from the beginning the next time the
				// turn switches back.
				rings.GetComponent<Animation>().Rewind("RingsSwitchSidesBack");	//Will use this later to "rewind" the rings switch
				// Online and tutorial games keep the camera fixed. Only local two-player games
				// pivot the camera to the other side.
				if (!online && !tutorial) {
					this.Pivot.GetComponent<Animation>().Play("CameraPivot");
					this.Pivot.GetComponent<Animation>().Rewind("CameraPivotBack");	//Will use this later to "rewind" the camera spin
					if (!dontFlipScreen && Input.deviceOrientation == DeviceOrientation.FaceUp)
						CamSpin.SetBool("Upside-Down", true);
				}
				this.playersTurn = 1;
				this.updateOrientation(); //This should ensure that the camera's orientation is appropriate for current player.
				// Online, User stays as the local player. Offline, User follows whoever is taking
				// the turn.
				if (!online)
					this.User = 1;
				(this.UndoObj.GetComponent(typeof(UndoScript)) as UndoScript).updatePlayer();
				
				//Second, enable ball access for the newest player
				this.Players[0].GetComponent<PlayerScript>().disableSlotScripts();
			}
			else {
				this.Players[0].GetComponent<PlayerScript>().enableSlotScripts();
				rings.GetComponent<Animation>().CrossFade("RingsSwitchSidesBack", 0.2f);
				rings.GetComponent<Animation>().Play("RingsSwitchSidesBack");
				rings.GetComponent<Animation>().Rewind("RingsSwitchSides");	//Will use this later to "rewind" the rings switch back
				if (!online && !tutorial) {
					this.Pivot.GetComponent<Animation>().Play("CameraPivotBack");
					this.Pivot.GetComponent<Animation>().Rewind("CameraPivot");	//Will use this later to "rewind" the camera spin back
					if (!dontFlipScreen && Input.deviceOrientation == DeviceOrientation.FaceUp)
						CamSpin.SetBool("Upside-Down", false);
				}
				this.playersTurn = 0;
				this.updateOrientation(); //This should ensure that the camera's orientation is appropriate for current player.
				if (!online)
					this.User = 0;
				(this.UndoObj.GetComponent(typeof(UndoScript)) as UndoScript).updatePlayer();
				this.Players[1].GetComponent<PlayerScript>().disableSlotScripts();
			}
			
			(this.centralBall.GetComponent(typeof(BallScript)) as BallScript).Player = this.Players[this.playersTurn]; 		//Change ball script's player
			(this.centralBall.GetComponent(typeof(BallScript)) as BallScript).PScript = (this.Players[this.playersTurn].GetComponent(typeof(PlayerScript)) as PlayerScript); 
			(this.centralBall.GetComponent(typeof(BallScript)) as BallScript).currentSlot = (this.Players[this.playersTurn].GetComponent(typeof(PlayerScript)) as PlayerScript).centralSlot;	//Ensure Central ball is within its player's discretion
			this.centralSlot = (this.Players[this.playersTurn].GetComponent(typeof(PlayerScript)) as PlayerScript).centralSlot;
			(this.centralSlot.GetComponent(typeof(SlotScript)) as SlotScript).currentBall = ((this.Players[this.playersTurn].GetComponent(typeof(PlayerScript)) as PlayerScript).OppScript.centralSlot.GetComponent(typeof(SlotScript)) as SlotScript).currentBall;
			
			rings.GetComponent<AudioSource>().PlayOneShot(this.nextTurnSound);
			
			if(turnIcon)
				turnIcon.nextTurn();

			// The menu button comes back after the switch animations have run.
			Invoke("showMenuButton", 2.3f);

		}
	}
	
	public virtual void spinCamAtEnd()
	{
		if (!online) {
			CamSpin.speed = 0.73f;

			if (playersTurn == 0)
				CamSpin.SetBool("Upside-Down", true);
			if (playersTurn == 1)
				CamSpin.SetBool("Upside-Down", false);
		}
	}
	
	public virtual void calculatePoints() //This script is Obsolete, no more words deducting from your score.
	{
	}

	public virtual void unlock()
	{
		forceLock = false;
	}

	
	/// <summary>
	/// Lowers the count and refreshes the display. The caller must call this only once per
	/// completed turn, and nothing here stops it from going below zero.
	/// </summary>
	public virtual void takeTurn() //Makes it run only once when the turn is completed
	{

		turnsLeft = turnsLeft - 1;

		numDisplay.GetComponent<TextMesh>().text = turnsLeft.ToString();

	}

	public virtual void twoSeconds()
	{

		firstTwoSeconds = false;

	}

	public virtual void fadeToMenu()
	{

		// The fade, the music fade-out and the 1-second delayed load are shared by all three
		// transitions. The delay lets the fade finish before the scene changes.
		this.fadeFromBlack.GetComponent<Animator>().SetBool("InOrOut", true);
		this.ambiObj.GetComponent<Animator>().SetBool("Audible", false);
		this.musicObj.GetComponent<Animator>().SetTrigger("FadeOut");
		this.musicObj.SendMessage("delayedDestroy", SendMessageOptions.DontRequireReceiver);
		this.Invoke("loadMainMenu", 1.0f);

	}

	public virtual void fadeMusic()
	{
		this.ambiObj.GetComponent<Animator>().SetBool("Audible", false);
		this.musicObj.GetComponent<Animator>().SetTrigger("FadeOut");
		this.musicObj.SendMessage("delayedDestroy", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void fadeToOnline ()
	{
		this.fadeFromBlack.GetComponent<Animator>().SetBool("InOrOut", true);
		this.ambiObj.GetComponent<Animator>().SetBool("Audible", false);
		this.musicObj.GetComponent<Animator>().SetTrigger("FadeOut");		
		this.musicObj.SendMessage("delayedDestroy", SendMessageOptions.DontRequireReceiver);
		this.Invoke("loadOnline", 1.0f);

	}

	public virtual void fadeToLevel (int level)
	{		
		this.fadeFromBlack.GetComponent<Animator>().SetBool("InOrOut", true);
		this.ambiObj.GetComponent<Animator>().SetBool("Audible", false);
		this.musicObj.GetComponent<Animator>().SetTrigger("FadeOut");		
		this.musicObj.SendMessage("delayedDestroy", SendMessageOptions.DontRequireReceiver);
		// The target level is stored because Invoke cannot pass an argument to goToLevel.
		this.levelToGo = level;
		this.Invoke("goToLevel", 1.0f);
	}

	//This is for changing levels after a delay is imposed
	public virtual void loadMainMenu()
	{
		Application.LoadLevel("MainMenu3");
	}

	public virtual void goToLevel()
	{
		Application.LoadLevel(this.levelToGo);
	}

	public virtual void loadOnline()
	{
		Application.LoadLevel(3);
	}

	
	public virtual void popupMessage(string message)
	{

		// Only one popup runs at a time, and any message that arrives while one is shown is
		// dropped. The lock clears after the same delay as the animation: 4 seconds for a message,
		// 6 for an achievement.
		if (!popupBlock) {
			popupBlock=true;
			
			Animator anim = popupObj.GetComponent(typeof(Animator)) as Animator;
			TextMesh theText = popupObj.GetComponent(typeof(TextMesh)) as TextMesh;
			
			//Make sure button is hidden
			(menuButton.GetComponent(typeof(menu)) as menu).hideButton2();
			(menuButton.GetComponent(typeof(menu)) as menu).Invoke("showButton2", 4f);
			
			theText.text = message;
			anim.SetTrigger ("Pop");
			popupObj.GetComponent<AudioSource>().PlayOneShot(popUpSound);
			Invoke ("popupReady", 4f); //Let the next thing come in
			
			// The word display is hidden for the length of the popup so the two texts do not
			// overlap.
			this.hideWords();
			this.Invoke("showWords", 4);
		}
	}
	
	public virtual void popupAchieve(string message)
	{
		
		if (!popupBlock) {
			popupBlock=true;
			
			Animator anim = popupObj.GetComponent(typeof(Animator)) as Animator;
			TextMesh theText = popupObj.GetComponent(typeof(TextMesh)) as TextMesh;
			
			//Make sure button is hidden
			(menuButton.GetComponent(typeof(menu)) as menu).hideButton2();
			(menuButton.GetComponent(typeof(menu)) as menu).Invoke("showButton2", 6f);
			
			theText.text = message;
			anim.SetTrigger ("Achieve");
			popupObj.GetComponent<AudioSource>().PlayOneShot(achieveSound);
			Invoke ("popupReady", 6f); //Let the next thing come in
			
			this.hideWords();
			this.Invoke("showWords", 6);
		}
	}
	
	public virtual void popupReady()
	{
		
		popupBlock = false;
		
	}
	
	/// <summary>
	/// If either hand holds a cursed word, every ball is returned and redealt, and the check runs
	/// again 0.15 seconds later. This repeats until both hands are clean.
	/// </summary>
	public virtual void ensureClean()
	{

		if (Players.Length==2) {
			if (Players[0].GetComponent<PlayerScript>().checkForCurses() || Players[1].GetComponent<PlayerScript>().checkForCurses())
			{

					clearPool();
					
					// Every ball is marked as back in the bag, so ballsLeft is reset to the full
					// pool size.
					ballsLeft = poolPicked.Length; //call all balls back
					Players[0].GetComponent<PlayerScript>().randomizeAll();
					Players[1].GetComponent<PlayerScript>().randomizeAll();

					Invoke ("ensureClean", 0.15f); //If we ever hot here, our method of ensuring no repeated words didn't work, and we have to ensure it again.

			}
		}

		if (Players.Length==1 && Players[0].GetComponent<PlayerScript>().checkForCurses()) {
				
						clearPool();
						
						ballsLeft = poolPicked.Length; //call all balls back
						Players[0].GetComponent<PlayerScript>().randomizeAll();
						
						Invoke ("ensureClean", 0.15f); //If we ever hot here, our method of ensuring no repeated words didn't work, and we have to ensure it again.
				}
	
	}

	public virtual void clearPool() {
		for (int k=0; k<poolPicked.Length; k++)
			poolPicked[k] = false;
	}

	public virtual float iOSVersion() {
		float version = -1.0f;
		string system = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
		// The major version is parsed, up to the first dot. If parsing fails, TryParse leaves 0,
		// not -1.
		float.TryParse(system.Split('.')[0], out version);
		return version; //Always will naturally be first element
	}

	public virtual void setPlayLevel (int theLevel) {

		this.playLevel = theLevel;

		// Level 1 sets a points goal of 350 and level 2 a goal of 600. Any other value turns
		// points mode off.
		switch (playLevel) {
		case 1: //Easy
			configureLevel(true, 350);
			break;
		case 2: //Medium
			configureLevel(true, 600);
			break;
		default:
			configureLevel(false, 0);
			break;
		}

	}

	public virtual void configureLevel(bool pointsModeActive, int scoreGoal) {

		this.pointsMode = pointsModeActive;
		this.pointGoal = scoreGoal;

		// The points display and the bar are each optional, and each is shown only in points mode.
		if (!pointsMode) if (this.pointsDisplay) this.pointsDisplay.SetActive(false);
		if (pointsMode) if (this.pointsDisplay) this.pointsDisplay.SetActive(true);
		if (!pointsMode) if (this.BScript) this.BScript.gameObject.SetActive(false);
		if (pointsMode) if (this.BScript) {
			this.BScript.gameObject.SetActive(true);
			this.BScript.goal = this.pointGoal;
		}

	}

	public virtual void hideWords() {
		this.textDisplay.GetComponent<textBox>().Visi2=false;
	}

	public virtual void showWords() {
		this.textDisplay.GetComponent<textBox>().Visi2=true;
	}

	public virtual void chooseRandomSwirl() {
		fillSwirl.randomizeSwirl();
	}

	public virtual void showAd() {
		this.adObj.SetActive(true);
	}

	public virtual void playAchievementSound() {
		popupObj.GetComponent<AudioSource>().PlayOneShot(achieveSound);
	}
	
	public virtual void writeTurnData()
	{

		if (TBScript) {
			TBScript.takeTurn();
		}

	}
	
	/// <summary>
	/// Bytes 0-19 hold both rings by seat, 20 the centre, 21 the swap the opponent will see played
	/// back (10 for none), 22 whether the turn is still under way. A won match then carries the
	/// winner's words where loadWinWords reads them; otherwise bytes 46 on hold the bag.
	/// </summary>
	public virtual byte[] generateMatchData(bool isTurn)
	{
		byte[] data = new byte[MDataLength];
		PlayerScript local = Players[0].GetComponent<PlayerScript>(), opponent = Players[1].GetComponent<PlayerScript>();
		int seat = TBScript.localSeat();
		for (int i = 0; i < 10; i++) {
			data[seat * 10 + i] = local.GetOrb(i);
			data[(1 - seat) * 10 + i] = opponent.GetOrb(i);
		}
		data[20] = local.GetCenter();
		data[21] = 10;
		data[22] = (byte)(isTurn ? 1 : 0);
		if (local.isCircleComplete()) {
			for (int i = 0; i < 10; i++) data[i + 26] = (byte)(local.wordLengths[i] + 128);
			data[45] = 1;
			for (int i = 0; i < 20; i++) {
				data[2 * i + 50] = local.wordArray[i, 0];
				data[2 * i + 51] = local.wordArray[i, 1];
			}
		} else {
			if (local.madeMove) data[21] = (byte)local.prevSwitch;
			for (int i = 0; i < poolPicked.Length; i++) data[i + 46] = (byte)(poolPicked[i] ? 1 : 0);
		}
		return data;
	}
	
	/// <summary>
	/// The local player's ring goes to Players[0] whichever seat it holds. A swap the opponent
	/// made is taken back, so makeMove can play it again.
	/// </summary>
	public virtual void loadBalls() {
		PlayerScript local = Players[0].GetComponent<PlayerScript>(), opponent = Players[1].GetComponent<PlayerScript>();
		int seat = TBScript.localSeat();
		lastReceivedMove = (localMData[22] == 0) ? localMData[21] : 10;
		for (int i = 0; i < 10; i++) {
			local.slots[i].GetComponent<SlotScript>().SetBall(localMData[seat * 10 + i]);
			opponent.slots[i].GetComponent<SlotScript>().SetBall(localMData[(1 - seat) * 10 + i]);
		}
		local.SetCenter(localMData[20]);
		if (lastReceivedMove < 10) {
			local.SetCenter(localMData[(1 - seat) * 10 + lastReceivedMove]);
			opponent.slots[lastReceivedMove].GetComponent<SlotScript>().SetBall(localMData[20]);
		}
	}

	/// <summary>
	/// Fills an online board from the match. A new match keeps the dealt board; a received turn
	/// loads the bag and both rings and shows the opponent's turn as in a local game, its swap
	/// played back, before the turn comes here; an ended match shows how the opponent won.
	/// </summary>
	public virtual void OnLoadGame()
	{
		if (!TBScript) return;
		TBScript.loadMatch(Manager.newGame);
		if (TBScript.currentMatch.data == null) return;
		localMData = TBScript.currentMatch.data;
		loadBalls();
		if (TBScript.currentMatch.ended) {
			playersTurn = 1;
			loadWinWords(localMData);
			userWon = false;
			onlineWin();
			return;
		}
		loadPool();
		ballsLeft = Array.FindAll(poolPicked, picked => !picked).Length;
		nextTurn();
		if (lastReceivedMove < 10) Players[1].GetComponent<PlayerScript>().makeMove();
		Invoke("finishReceivedMove", 2f);
	}

	public virtual void finishReceivedMove()
	{
		Players[1].GetComponent<PlayerScript>().switching = false;
		nextTurn();
	}

	public virtual void loadWinWords (byte[] winData) {

		// Reads up to index 89 and indexes Players with playersTurn, so winData must hold at least
		// 90 bytes and playersTurn must already point at the winner. The 170 threshold covers
		// that.
		if (winData.Length >= 170) { //Make sure it's long enough

			PlayerScript pScript = Players[playersTurn].GetComponent(typeof(PlayerScript)) as PlayerScript;
			int numSteps = 0;

			for (int i=0; i<10; i++) {
				// Bytes 26 to 35 hold ten signed word lengths stored with an offset of 128, so 128
				// means no word, 133 means +5 and 123 means -5. Only non-zero entries overwrite
				// wordList.
				if (Mathf.Abs (winData[i+26] - 128) > 0) pScript.wordList[i] = pScript.getWord (i, (winData[i+26] - 128)); 
				// The sum of the signed lengths decides the selection direction below, so it also
				// counts entries that were skipped above.
				numSteps+=(winData[i+26] - 128); //To truly be a 10 letter word, we should see number of points rise by 10.
			}

			for (int i=0; i<20; i++) {
				// Twenty coordinate pairs are interleaved from byte 50. For example, pair 3 reads
				// x from byte 56 and y from byte 57.
				pScript.wordArray[i, 0] = winData[2*i+50]; //Even numbers from 50 to 88 are x values
				pScript.wordArray[i, 1] = winData[2*i+51]; //Odd numbers from 51 to 89 are y values

			}

			if (winData[45] == 1) loadWordsNew = true;

			// A negative sum is clockwise, as everywhere else, and zero counts as counter-clockwise.
			// Mathf.Sign(0) returns 1, so selLength becomes 1 and SelDir becomes -1 in that case.
			pScript.selClockwise = (numSteps < 0);

			pScript.selLength = (int)Mathf.Sign(numSteps);
			pScript.SelDir = (int)(-1 * Mathf.Sign(numSteps)); //Reverse dir, reverse sign. If positive, go in reverse order
		}
	}
	
	public virtual void loadPool() {

		for (int i=0; i<poolPicked.Length; i++) {
			// Pool flags start at byte 46 of localMData, so 46 plus poolPicked.Length (63) must
			// stay within the 200-byte buffer. Any value other than 1 counts as not picked.
			poolPicked[i] = (localMData[i+46] == 1);
		}

	}

	public virtual void showMenuButton() {
		menuButton.GetComponent<Collider>().enabled=true;
		(menuButton.GetComponent(typeof(menu)) as menu).Visi=true;
	}
	
	public virtual void endMatch() //Make sure this is not called prematurely in such a way that it causes online move acceptance to be one out of date.
	{
		if (TBScript) {
			TBScript.endMatch();
		}
	}

	/// <summary>
	/// Converts a signed step count into a summed interval count from mScale. The result has the
	/// sign of steps, and zero steps returns 0.
	/// </summary>
	public virtual int useScale(int steps) {
		int intervalSum=0;
		
		for (int i=0; i<Mathf.Abs (steps); i++) {
			// Mathf.Repeat wraps by mScale.Length (7), so seven steps sum to an octave (12).
			// Example: steps=3 gives 2+2+1=5; steps=-3 wraps -1 to 6 and -2 to 5, giving
			// -(2+1+2)=-5.
			int tone = (int)Mathf.Repeat(i*Mathf.Sign(steps), mScale.Length);
			intervalSum+=mScale[tone]*(int)Mathf.Sign(steps);
		} 
		
		return intervalSum;
	}


}
