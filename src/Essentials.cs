/*
 * Shows a sequence of instruction slides on this object's renderer and then opens a settings
 * panel. showPage picks a mode, resets currentPage to 0 and shows that mode's first slide. Each
 * Continue call turns one page with a sound until the mode's slides run out or its skip flag is
 * set. It then shows BlankSlide and activates that mode's panel, except that mode 1 without the
 * skip flag moves the camera rig instead. showTheSettings sets the skip flag and calls Continue to
 * reach the panel in one step, and hidePage closes the object and returns to the MainMenu found at
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class Essentials : MonoBehaviour {
	/// <summary>
	/// Cached in Start from the object named MenuManager; hidePage uses it, so Start must have run
	/// first.
	/// </summary>
	private GameObject MenuMan;
	private MainMenu MScript;
	
	/// <summary>
	/// One slide array per mode. showPage reads element 0 and Continue reads currentPage, so each
	/// array a mode uses needs at least one entry.
	/// </summary>
	public Texture2D[] FaceToFaceSlides = new Texture2D[1];
	public Texture2D[] OnlineSlides = new Texture2D[1];
	public Texture2D[] SinglePlayerSlides = new Texture2D[1];
	
	/// <summary>
	/// showPage reads this for mode 3 and Continue pages through it for mode 10.
	/// </summary>
	public Texture2D[] TimelapseSlides = new Texture2D[1];
	
	public Texture2D BlankSlide;
	
	public AudioClip pageAppear;
	public AudioClip pageTurn;
	
	/// <summary>
	/// Index of the slide on screen within the current mode's array; only showPage and
	/// showTheSettings reset it to 0.
	/// </summary>
	public int currentPage = 0;
	
	/// <summary>
	/// Continue acts on the values 0, 1, 2, 3 and 10; any other value makes it do nothing.
	/// </summary>
	public int modeOfPlay = 0;
	
	public GameObject ContinueButton;
	
	/// <summary>
	/// Set by showTheSettings for modes 0 and 1, and cleared once the difficulty panel opens.
	/// </summary>
	public bool skipToSettings = false;
	
	public bool skipToSPSettings = false;
	
	public bool skipToTLSettings = false;
	
	public bool skipToTutorial = false;
	
	public GameObject difficultySettings;
	
	public GameObject singlePlayerSettings;
	
	public GameObject timelapseSettings;
	
	public GameObject Tutorial;	
	
	public void Start () {
		MenuMan = GameObject.Find("MenuManager");
		MScript = (MainMenu) MenuMan.GetComponent(typeof(MainMenu));
	}
	
	public void Update () {

	}

	/// <summary>
	/// Each mode test below is an unbraced if that governs the whole if/else after it, so only the
	/// block for modeOfPlay runs. Example for mode 0 with three slides: from page 0, the calls show
	/// page 1, then page 2, and the third call finds 3 &lt; 3 false and opens difficultySettings.
	/// </summary>
	public void Continue () {
		
		if (modeOfPlay == 0)
		
		if (currentPage + 1 < FaceToFaceSlides.Length && skipToSettings == false) {
			ContinueButton.SetActive(true);
			currentPage++;
			GetComponent<Renderer>().material.mainTexture = FaceToFaceSlides[currentPage];
			GetComponent<AudioSource>().PlayOneShot(pageTurn);
		}
		else {GetComponent<Renderer>().material.mainTexture = BlankSlide; GetComponent<AudioSource>().PlayOneShot(pageTurn);
		ContinueButton.SetActive(false);
		difficultySettings.SetActive(true);
		singlePlayerSettings.SetActive(false);
		timelapseSettings.SetActive(false);
		Tutorial.SetActive(false);
		skipToSettings = false;
		}
		
		// When mode 1 runs out of slides without the skip flag, it opens no panel and instead sets
		// positionIndex on the main camera parent's MainMenuCamParent to 1.
		if (modeOfPlay == 1)
		
		if (currentPage + 1 < OnlineSlides.Length && skipToSettings == false) {
			ContinueButton.SetActive(true);
			currentPage++;
			GetComponent<Renderer>().material.mainTexture = OnlineSlides[currentPage];
			GetComponent<AudioSource>().PlayOneShot(pageTurn);
		}
		else if (skipToSettings == true) {
		GetComponent<Renderer>().material.mainTexture = BlankSlide; GetComponent<AudioSource>().PlayOneShot(pageTurn);
		ContinueButton.SetActive(false);
		difficultySettings.SetActive(true);
		singlePlayerSettings.SetActive(false);
		timelapseSettings.SetActive(false);
		Tutorial.SetActive(false);
		skipToSettings = false;
		}
		else ((MainMenuCamParent)Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))).positionIndex = 1;
		
		// Mode 2 leaves ContinueButton as it is while paging and opens singlePlayerSettings at the
		// end.
		if (modeOfPlay == 2)
		
		if (currentPage + 1 < SinglePlayerSlides.Length && skipToSPSettings == false) {
			currentPage++;
			GetComponent<Renderer>().material.mainTexture = SinglePlayerSlides[currentPage];
			GetComponent<AudioSource>().PlayOneShot(pageTurn);
		}
		else {GetComponent<Renderer>().material.mainTexture = BlankSlide; GetComponent<AudioSource>().PlayOneShot(pageTurn);
		ContinueButton.SetActive(false);
		singlePlayerSettings.SetActive(true);
		difficultySettings.SetActive(false);
		timelapseSettings.SetActive(false);
		Tutorial.SetActive(false);
		skipToSPSettings = false;
		}


		// Mode 3 ignores its slides: every call goes straight to timelapseSettings.
		if (modeOfPlay == 3) {
			GetComponent<Renderer>().material.mainTexture = BlankSlide; GetComponent<AudioSource>().PlayOneShot(pageTurn);
			ContinueButton.SetActive(false);
			singlePlayerSettings.SetActive(false);
			timelapseSettings.SetActive(true);
			difficultySettings.SetActive(false);
			Tutorial.SetActive(false);
			skipToTLSettings = false;
		}


		// Mode 10 pages through TimelapseSlides and ends on the Tutorial panel.
		if (modeOfPlay == 10)
		
		if (currentPage + 1 < TimelapseSlides.Length && skipToTutorial == false) {
			currentPage++;
			GetComponent<Renderer>().material.mainTexture = TimelapseSlides[currentPage];
			GetComponent<AudioSource>().PlayOneShot(pageTurn);
		}
		else {GetComponent<Renderer>().material.mainTexture = BlankSlide; GetComponent<AudioSource>().PlayOneShot(pageTurn);
		ContinueButton.SetActive(false);
		singlePlayerSettings.SetActive(false);
		timelapseSettings.SetActive(false);
		difficultySettings.SetActive(false);
		Tutorial.SetActive(true);
		skipToTutorial = false;
		}
	}

	/// <summary>
	/// Also hides all four panels and re-enables ContinueButton, so this can be called while a
	/// panel is open.
	/// </summary>
	public void showPage (int Mode) {
		modeOfPlay = Mode;
		currentPage = 0;
		// Only modes 0 to 3 set a texture here; for mode 10 the previous texture stays until
		// Continue runs.
		if (modeOfPlay == 0) GetComponent<Renderer>().material.mainTexture = FaceToFaceSlides[currentPage];
		if (modeOfPlay == 1) GetComponent<Renderer>().material.mainTexture = OnlineSlides[currentPage];
		if (modeOfPlay == 2) GetComponent<Renderer>().material.mainTexture = SinglePlayerSlides[currentPage];
		if (modeOfPlay == 3) GetComponent<Renderer>().material.mainTexture = TimelapseSlides[currentPage];
		ContinueButton.SetActive(true);
		singlePlayerSettings.SetActive(false);
		timelapseSettings.SetActive(false);
		difficultySettings.SetActive(false);
		Tutorial.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(pageAppear);
	}
	
	public void showTheSettings (int Mode) {
		modeOfPlay = Mode;
		// The Back block that follows runs only if difficultySettings' GameSettings has a Back
		// object. It shows each panel's Back only for that panel's own mode, so all four panels
		// need a GameSettings.
		GetComponent<Renderer>().material.mainTexture = BlankSlide;
		//flag switches for menu button
		if (((GameSettings) difficultySettings.GetComponent(typeof(GameSettings))).Back) {
		((GameSettings) difficultySettings.GetComponent(typeof(GameSettings))).Back.SetActive((Mode == 0 || Mode == 1));
		((GameSettings) singlePlayerSettings.GetComponent(typeof(GameSettings))).Back.SetActive((Mode == 2));
		((GameSettings) timelapseSettings.GetComponent(typeof(GameSettings))).Back.SetActive((Mode == 3));
		((GameSettings) Tutorial.GetComponent(typeof(GameSettings))).Back.SetActive((Mode == 10));
		}
		currentPage = 0;
		// These flags make the final Continue call jump straight to the panel, and Continue clears
		// each flag as it opens that panel.
		if (modeOfPlay == 0) skipToSettings = true;
		if (modeOfPlay == 1) skipToSettings = true;
		if (modeOfPlay == 2) skipToSPSettings = true;
		if (modeOfPlay == 3) skipToTLSettings = true;
		if (modeOfPlay == 10) skipToTutorial = true;
		GetComponent<AudioSource>().PlayOneShot(pageAppear);
		// Continue also plays pageTurn, so it overlaps with the pageAppear sound just started.
		Continue();
	}

	/// <summary>
	/// After this object is deactivated, MainMenu's Resize is shown again and the
	/// MenuButtonsGameStart state is played at normalized time 1, its last frame.
	/// </summary>
	public void hidePage () {
	gameObject.SetActive(false);
	MScript.Resize.SetActive(true);
	((Animator) MScript.buttonSprites.GetComponent(typeof(Animator))).Play("MenuButtonsGameStart", -1, 1);
	}
}
