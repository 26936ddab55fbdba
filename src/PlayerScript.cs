/*
 * Runs one player's side of a ring word game: ten outer slots around a central slot, each holding
 * a ball with a letter. While selecting is true, Update follows the pointer around the ring and
 * turns the drag into a signed selLength from selStart. It reads the letters into Word and shows
 * them and the points they would score. checkWord validates a finished word, keeps every word in a
 * session running in the same direction, records it, and updates points or starts a win. Found
 * words are kept in wordList/wordLengths, allWords and the byte pairs of wordArray, and
 * unHighlight clears all of them and ends the session. Shared game state is read and written
 * through MScript.
 */
using UnityEngine;

[System.Serializable]
public class PlayerScript : MonoBehaviour{
	public bool dragging = false;
	public GameObject dragObj;

	public bool switching = false;
	public GameObject switchBall1;
	public GameObject switchBall2;
	public GameObject switchTarg1;
	public GameObject switchTarg2;
	public GameObject c1;
	public GameObject c2;
	public int prevSwitch = 0;

	/// <summary>
	/// Velocity state that Mathf.SmoothDamp carries between frames while Update eases
	/// Application.targetFrameRate.
	/// </summary>
	public float frameRateChangeSpeed;

	public GameObject Master;
	public MasterScript MScript;
	public int playerNum = 0;
	public int opponentNum = 0;
	public GameObject Opponent;
	public PlayerScript OppScript;

	/// <summary>
	/// The ten outer slots in ring order; Awake sets each slotNum to its array index, and every
	/// selection step wraps around this array with Mathf.Repeat(..., 10).
	/// </summary>
	public GameObject[] slots = new GameObject[10];

	public bool selecting = false;
	/// <summary>
	/// selLength is signed: its sign gives the stepping direction and its magnitude is one less
	/// than the letter count, so selLength -3 from slot 1 reads slots 1, 0, 9, 8; selEnd is the
	/// slot the selection reached on the previous step.
	/// </summary>
	public int selStart = 0;
	public int selLength = 0;
	public int selEnd = 0;
	
	/// <summary>
	/// wrapNum is the net number of crossings between slots 9 and 0 during a drag, each adding ten
	/// to selLength; pSelLength is the previous length, used to detect growth.
	/// </summary>
	public int wrapNum = 0;
	public int currentSlot = 0;
	public int pSelLength = 0;
	/// <summary>
	/// selClockwise is the direction fixed for the session, true when words run with negative
	/// selLength; selCorrect says whether the current selection agrees with it.
	/// </summary>
	public bool selClockwise = false;
	public bool selCorrect = false;

	/// <summary>
	/// selSession is true from the first valid word until unHighlight; SelDir is +1 or -1 and
	/// supplies the direction calculatePoints needs.
	/// </summary>
	public bool selSessionBegin = false;
	public bool selSession = false;
	public int SelDir;

	public GameObject centralSlot;
	public GameObject mouseSlot;
	private GameObject prevMouseSlot;
	public GameObject Key;

	public int currentNote = 0;

	public bool playerLock = false;
	public bool madeMove = false;
	public bool undoEnabled = false;

	private string preWord;
	public string Word;
	/// <summary>
	/// wordList and wordLengths are indexed by start slot, so a later word from the same slot
	/// overwrites them; allWords is indexed [start slot, abs(selLength)].
	/// </summary>
	public string[] wordList = new string[10];
	public int[] wordLengths = new int[10];
	public string[,] allWords = new string[10,20];
	/// <summary>
	/// Up to 20 found words as byte pairs of start slot and selLength offset by 128; wordArrayIndex
	/// is the next free row.
	/// </summary>
	public byte[,] wordArray = new byte[20,2];
	public byte wordArrayIndex;

	public bool Spun;

	public GameObject FireworksObj;
	public float lastMoveTime = 0f;

	public bool slotsEnabled = true;

	/// <summary>
	/// Counts consecutive selections of two letters or fewer that are not words.
	/// </summary>
	public int length1count = 0;

	public bool mouseOverCenter = false;

	public bool doesHaveCurses = false;
	public bool checkCursesNow = false;

	public bool lastSelectionCorrect = false;
	/// <summary>
	/// Counts consecutive valid words made against the session direction.
	/// </summary>
	public int incorrectSelNum = 0;

	// Use this for initialization

	void Awake(){
		for (int i = 0; i < slots.Length; i++) {
			// Keeps SlotScript.slotNum equal to the array position, which Update reads back as
			// currentSlot.
			slots[i].GetComponent<SlotScript>().slotNum = i;
		}
	}

	void Start () {
		Master = GameObject.Find ("MasterScript");
		MScript = Master.GetComponent<MasterScript> ();
		// Player 0's opponent is the last entry of MScript.Players; every other player's opponent
		// is the first entry.
		Opponent = (playerNum == 0) ? MScript.Players [MScript.Players.Length - 1] : MScript.Players [0];
		OppScript = Opponent.GetComponent <PlayerScript> ();

		// The rings of players other than the local user lose both slot scripts and colliders, so
		// they take no pointer input.
		if (playerNum != MScript.User) disableSlotScripts();
	}
	
	// Update is called once per frame
	void Update () {

		if (selecting == true) {
		
			currentSlot = mouseSlot.GetComponent<SlotScript> ().slotNum;
			
			// Recomputes only when the pointer reaches a different outer slot; moving onto the
			// center keeps the last selection.
			if (prevMouseSlot != mouseSlot && mouseSlot != centralSlot) {
			
				resetSlotsSel ();		

				// selEnd comes from the length before this step, so calculateWrap compares the old
				// end with the new slot.
				selEnd = (int)Mathf.Repeat (selStart + selLength, 10);			

				calculateWrap ();

				// Example: selStart 7 with the pointer moving 8, 9, 0; at 0 the old end is 9,
				// calculateWrap adds 1 to wrapNum, and selLength = 0 - 7 + 10 = 3, reading slots
				// 7, 8, 9, 0.
				selLength = currentSlot - selStart + (wrapNum * 10);
				MScript.selectionSteps++;
				// Rings a glass note only when the selection grew and is longer than ten letters,
				// meaning it has wrapped over slots it already holds.
				if ( (Mathf.Abs (pSelLength) < Mathf.Abs (selLength)) && Mathf.Abs (selLength) > 9 ) {
					slots[selEnd].GetComponent<AudioSource>().pitch = 1 + (currentNote - (-(Mathf.Abs(selLength))+9) * Random.Range(1, 4))*.084f;
					slots[selEnd].GetComponent<AudioSource>().PlayOneShot(MScript.glassRing);
				}
				pSelLength = selLength;
			}
			
			readWord ();
			// Clockwise sessions need negative selLength, so the selection matches when
			// selClockwise equals (selLength < 0).
			selCorrect = (selClockwise) == (selLength < 0);	
			updateSlots ();		
			
			Word = preWord;

			// Letter count minus one indexes pointVals, clamped into the table, to preview this
			// word's value during this player's turn.
			if (MScript.BScript && MScript.playersTurn == playerNum && selecting) MScript.BScript.setSelect(MScript.pointVals[Mathf.Clamp( Mathf.Abs(Word.Length - 1), 0, MScript.pointVals.Length - 1 )]);

			MScript.textDisplay.GetComponent <TextMesh> ().text = Word;
			MScript.textDisplay.SendMessage("triggerReset", SendMessageOptions.DontRequireReceiver);

		}

		// For the local user only, eases the frame rate toward 28 during drags, selections, ring
		// motion, the tutorial or the first two seconds, and toward 17 otherwise.
		if (MScript.User == playerNum ) Application.targetFrameRate = (int)Mathf.SmoothDamp(Application.targetFrameRate, (dragging || selecting || MScript.ringsMoving || MScript.tutorial || MScript.firstTwoSeconds) ? 28 : 17, ref frameRateChangeSpeed, 2.6f);

		prevMouseSlot = mouseSlot;
			
		playerLock = MScript.ringsMoving || MScript.User != playerNum || MScript.playersTurn != playerNum || MScript.gameWon || MScript.forceLock;
		// Inside a session the direction comes from selClockwise; outside one it follows the drag,
		// with negative selLength giving +1.
		if (selSession) SelDir = (selClockwise) ? 1 : -1; else SelDir = (int) -Mathf.Sign(selLength);
		if (MScript.singlePlayer || (MScript.pointsMode && MScript.User == playerNum) ) {
			
			MScript.pointsDisplay.SetActive (selSession || !MScript.singlePlayer);
			if (MScript.pointsMode && !MScript.singlePlayer) MScript.BScript.Visi= selSession || selecting;
		}
		
		// The curse check runs once in the next Update after another method sets checkCursesNow.
		if (checkCursesNow) {

			checkCursesNow = false;
			doesHaveCurses = checkForCurses();

		}
	}

	public void resetSlotsSel () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().selectBall(0);
		}
	}

	public void updateSlots () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().updateBall();
		}
	}
	
	public void highlightWord () {
		
		// wordList and wordLengths are overwritten on every call, even when the word is already
		// recorded.
		wordList[selStart] = Word;
		wordLengths[selStart] = selLength;

		// A word enters allWords and wordArray only the first time it is found at that start and
		// length, so finding it again adds no points or row.
		if (allWords[selStart, Mathf.Abs(selLength)] != Word) {
			allWords[selStart, Mathf.Abs(selLength)] = Word;
			writeToWordArray(selStart, selLength);
		}
		bool highlightedAllSlots = true;

		// Highlights the same abs(selLength)+1 slots that readWord selected, stepping the same
		// way.
		for (int i = 0; i <= Mathf.Abs ( selLength ); i++) {
			slots[ (int)Mathf.Repeat( selStart + i * Mathf.Sign(selLength), 10) ].GetComponent<SlotScript>().highlightSlot (1);
		}

		foreach (GameObject slot in slots) {
			if (slot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().highlighted < 1) highlightedAllSlots = false;  
		}
		
		// With all ten balls highlighted, multiplayer without points mode wins outright, and
		// single player outside the time challenge shows the win button.
		if (highlightedAllSlots) {
				
			if (MScript.online && !MScript.pointsMode) MScript.endMatch();
			if (!MScript.singlePlayer) {
				if (!MScript.pointsMode) winGame();
			}
			 
			else {
				if (!MScript.timeChallenge) {
					MScript.SPWinButton.showButton();
					if (MScript.turnsLeft <= 1) MScript.loseText.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Reports whether every outer ball has highlighted at least 1, the same full-ring test
	/// highlightWord makes.
	/// </summary>
	public bool testForWin () {
		
		bool highlightedAllSlots = true;
		
		foreach (GameObject slot in slots) {
			if (slot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().highlighted < 1) highlightedAllSlots = false;  
		}
		return highlightedAllSlots;
	}
	
	/// <summary>
	/// Enables the balls, assigns every ball to this player and highlights the whole ring.
	/// </summary>
	public void highlightAllSlots () {
		enableBallScripts();
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().playerNum = playerNum;
			slot.GetComponent<SlotScript>().highlightSlot (1);
		}
	}

	public void justUnHighlight () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().highlightSlot (0);
		}
	}
	
	/// <summary>
	/// Clears highlights, every word store and the session, then resets the points display and, in
	/// single player, reverses the win button.
	/// </summary>
	public void unHighlight () {
		
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().highlightSlot (0);
		}
		centralSlot.GetComponent<SlotScript>().highlightSlot (0);
		
		// Records whether any word had been found, so the tutorial receives changeDir only when
		// real words were cleared.
		bool wasListEmpty = true;
		for (int x = 0; x < wordList.Length; x++) {
			if (!string.IsNullOrEmpty(wordList[x])) wasListEmpty = false;
			wordList[x] = "";
		}

		clearWordArray();

		for (int y = 0; y < wordLengths.Length; y++) {
			wordLengths[y] = 0;
		}
		

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 20; j++) {
				allWords[i,j] = null;
			}
		}
	
		selSession = false;
		selSessionBegin = false;

		if (MScript.tutorial && !wasListEmpty) BroadcastMessage ("changeDir");

		if (MScript.singlePlayer || MScript.pointsMode) {
			MScript.pointsDisplay.GetComponent<pointsScript>().resetPoints();
			if (MScript.BScript) MScript.BScript.resetScore();
			if (MScript.singlePlayer) {
				MScript.SPWinButton.playReverse();
				if (MScript.turnsLeft < 1) MScript.loseText.SetActive(true);

			}
		}
	}
	
	/// <summary>
	/// Swaps the ball objects of an outer slot and the center, updating both slots' currentBall and
	/// both balls' currentSlot so the links stay consistent.
	/// </summary>
	public void makeSwitch (int slotNum) {
		GameObject firstBall = slots[slotNum].GetComponent<SlotScript>().currentBall;
		slots[slotNum].GetComponent<SlotScript>().currentBall = centralSlot.GetComponent<SlotScript>().currentBall;
		firstBall.GetComponent<BallScript>().currentSlot = centralSlot;
		centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().currentSlot = slots[slotNum];
		centralSlot.GetComponent<SlotScript>().currentBall = firstBall;
	}
	
	/// <summary>
	/// Exchanges only the letters of the outer and central balls; the ball objects stay in their
	/// slots.
	/// </summary>
	public void jumpSwitch (int slotNum) {
		GameObject firstBall = slots[slotNum].GetComponent<SlotScript>().currentBall;
		GameObject secondBall = centralSlot.GetComponent<SlotScript>().currentBall;
		int firstContent = secondBall.GetComponent<BallScript>().letter;
		int secondContent = firstBall.GetComponent<BallScript>().letter;
		
		secondBall.GetComponent<BallScript>().SetLetter (secondContent);
		firstBall.GetComponent<BallScript>().SetLetter (firstContent);
	}
	
	public void Spin () {
		MScript.rings.GetComponent<Rings>().ringSpin();
		Application.targetFrameRate = 40;
	}
	
	/// <summary>
	/// Selects each slot of the current selection and appends its letter, giving abs(selLength)+1
	/// letters in preWord.
	/// </summary>
	public void readWord () {
		preWord = "";
		for (int j = 0; j <= Mathf.Abs ( selLength ); j++) {
			slots[ (int)Mathf.Repeat( selStart + j * Mathf.Sign(selLength), 10) ].GetComponent<SlotScript>().selectBall (1);
			preWord += slots[ (int)Mathf.Repeat( selStart + j * Mathf.Sign(selLength), 10) ].GetComponent<SlotScript>().getLetter();
		}
	}

	/// <summary>
	/// Reads letters like readWord without selecting anything; getWord(8, 3) reads slots 8, 9, 0,
	/// 1.
	/// </summary>
	public string getWord (int nSelStart, int nSelLength) {
		string retWord = "";
		for (int j = 0; j <= Mathf.Abs ( nSelLength ); j++) {
			retWord += slots[ (int)Mathf.Repeat( nSelStart + j * Mathf.Sign(nSelLength), 10) ].GetComponent<SlotScript>().getLetter();
		}
		return retWord;
	}

	/// <summary>
	/// A word of n letters scores pointVals[n - 1], with n taken from the letters now in the slots.
	/// </summary>
	public int getWordPoints (int nSelStart, int nSelLength) {
		string wordGiven = getWord( nSelStart, nSelLength );
		int retValue = MScript.pointVals[ Mathf.Abs( wordGiven.Length - 1 )];
		return retValue;
	}

	/// <summary>
	/// Re-reads every stored word from the current letters, so a letter change alters the score;
	/// the stored length j has no sign, so -j * SelDir restores the session direction.
	/// </summary>
	public int calculatePoints () {
		
		int value = 0;
		
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 20; j++) {
				if (!string.IsNullOrEmpty( allWords[i,j] )) value += getWordPoints(i, -j * SelDir);
			}
		}
		
		return value;
	}
	
	public string getAllWords () {
		string words = null;
		int lineSize = 0;
		
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 20; j++) {
				if (!string.IsNullOrEmpty( allWords[i,j] )) {
					lineSize += allWords[i,j].Length;
					// When the running letter count passes 18, a line break goes before this word
					// and the count restarts at zero.
					if (lineSize > 18) {
						lineSize = 0;
						words += " \n " + allWords[i,j] + " ";
						continue;
					}
					words += allWords[i,j] + " ";
				}
			}
		}
		
		// Upper-cases the list, or returns a fixed message when no word is stored.
		return !string.IsNullOrEmpty(words) ? words.ToUpper() : "Sorry, words could not load.";
	}

	public void writeToWordArray (int thisSelStart, int thisSelLength) {
		
		if (wordArrayIndex < 20) {
			wordArray[wordArrayIndex, 0] = (byte)thisSelStart;
			// The 128 offset lets a signed length fit in a byte: -3 is stored as 125 and 4 as 132;
			// calls past 20 rows are ignored.
			wordArray[wordArrayIndex, 1] = (byte)(thisSelLength+128);
			wordArrayIndex++;
		}
	}

	public int readWordArray (int index1, int index2) {

		int returnValue = 0;
		if (index2 == 0) returnValue = wordArray[index1, 0];
		// A stored 0 marks an empty row and reads back as 0 rather than -128; an index2 other than
		// 0 or 1 returns 0.
		if (index2 == 1) { if (wordArray[index1, 1] != 0) { returnValue = wordArray[index1, 1] - 128;  } else { returnValue = 0; } }
		return returnValue;
	}
	
	public void clearWordArray () {
		
		for (int i = 0; i < 20; i++) {
			wordArray[i, 0] = 0;
			wordArray[i, 1] = 0;
		}
		wordArrayIndex = 0;
	}

	/// <summary>
	/// True only when every byte of wordArray, start and length columns alike, is zero.
	/// </summary>
	public bool checkArrayEmpty () {
		bool returnValue = true;
		foreach (byte slot in wordArray) {
			if (slot != 0) returnValue = false; 
		}
		return returnValue;
	}

	/// <summary>
	/// Rebuilds the word list from wordArray rows with a nonzero length, reading letters now in the
	/// slots and breaking lines after 18 letters as getAllWords does.
	/// </summary>
	public string getWordsFromArray () {

		string words = null;
		int lineSize = 0;

		for (int j = 0; j < 20; j++) {
			if (Mathf.Abs(readWordArray(j, 1)) > 0) {
				lineSize += getWord(readWordArray(j,0), readWordArray(j,1)).Length;

				if (lineSize > 18) {
					lineSize = 0;
					words += " \n ";
				}

				words += getWord(readWordArray(j,0), readWordArray(j,1)) + " ";
			}
		}

		return words.ToUpper();
	}
	
	public void sendWordsToSocial (GameObject Gobject)
	{
		
		// data[0] carries the points as text and data[1] every stored word in upper case, each
		// preceded by a space; the receiver's ReceiveWords gets both.
		string[] data = new string[2];
		
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 20; j++) {
				if (!string.IsNullOrEmpty( allWords[i,j] )) {
					string word = allWords[i,j];
					data[1] += " " + word.ToUpper();
				}
			}
		}
		
		data[0] = MScript.pointsDisplay.GetComponent<pointsScript>().points.ToString();
		
		Gobject.SendMessage("ReceiveWords", data, SendMessageOptions.DontRequireReceiver);
	}

	public void checkWord () {
		
		if (MScript.pointsMode) MScript.BScript.setSelect(0);
		
		// Only dictionary words of at least three letters count as found.
		if (wordCheck.isWord(Word) && Word.Length > 2) {

            // A word against the session direction flips selClockwise and clears all found words
            // through unHighlight, ending the session, so the branch below starts a new session in
            // the new direction; the message appears from the third such word in a row.
            if (!selCorrect) { 
				selClockwise = !selClockwise;
				SelDir = (selClockwise) ? 1: -1;
				unHighlight();
				if (incorrectSelNum > 1)MScript.popupMessage("All words must go in the same direction.");
				lastSelectionCorrect = false;
				incorrectSelNum++;
			} else {
				lastSelectionCorrect = true;
				incorrectSelNum = 0;
			}

			centralSlot.GetComponent<AudioSource>().pitch = 1 + currentNote*.084f; 
			centralSlot.GetComponent<AudioSource>().PlayOneShot (MScript.musicBox);

			highlightWord();
			MScript.textDisplay.GetComponent<textBox>().wordFound();

			// selSessionBegin stays true only for the first word of a session and is cleared by
			// the next one.
			if (selSessionBegin) selSessionBegin = false;
			if (!selSession) {
				selSessionBegin = true;
			    selSession = true;
				// The first word fixes the session direction: clockwise when its selLength is
				// negative.
				selClockwise = !(selLength >=0);
			} 
			
			if (MScript.tutorial) BroadcastMessage ("madeWord");
			
			if (MScript.singlePlayer || MScript.pointsMode) {
				MScript.pointsDisplay.GetComponent<pointsScript>().points = calculatePoints();
				if (MScript.pointsMode) MScript.BScript.amountScored = MScript.pointsDisplay.GetComponent<pointsScript>().points;
				// Points mode wins only when the goal is reached and all ten balls are
				// highlighted.
				if (MScript.pointsDisplay.GetComponent<pointsScript>().points >= MScript.pointGoal && MScript.pointsMode && isCircleComplete()) {
					winGame();
					if (MScript.online) MScript.endMatch();
		        }
			}

			if (MScript.singlePlayer && !MScript.timeChallenge) {
				// Achievements key on abs(selLength), one less than the letter count, so 3 is the
				// first four-letter word.
				if (Mathf.Abs ( selLength ) == 3) Achieve ("Baby Step", "Achievement Unlocked: Baby Step \n First Four Letter Word");
				if (Mathf.Abs ( selLength ) == 4) Achieve ("Pupil", "Achievement Unlocked: Pupil \n First Five Letter Word");
				if (Mathf.Abs ( selLength ) == 5) Achieve ("Clever Person", "Achievement Unlocked: Clever Person \n First Six Letter Word");
				if (Mathf.Abs ( selLength ) == 6) Achieve ("Cunning Speller", "Achievement Unlocked: Cunning Speller \n First Seven Letter Word");
				if (Mathf.Abs ( selLength ) == 7) Achieve ("Skillfull Linguest", "Achievement Unlocked: Skillfull Linguest \n First Eight Letter Word");
				if (Mathf.Abs ( selLength ) == 8) Achieve ("Wordsmith", "Achievement Unlocked: Wordsmith \n First Nine Letter Word");
				if (Mathf.Abs ( selLength ) == 9) Achieve ("Mastermind", "Achievement Unlocked: Mastermind \n First Ten Letter Word");
				if (Mathf.Abs ( selLength ) == 10) Achieve ("Toploftiest Reorganizer", "Achievement Unlocked: \n Toploftiest Reorganizer \n First Eleven Letter Word");
				if (Mathf.Abs ( selLength ) == 11) Achieve ("Ultracarefull", "Achievement Unlocked: Ultracarefull \n First Twelve Letter Word");
				if (Mathf.Abs ( selLength ) == 12) Achieve ("Grand Award for Microeconomic Essentialness", "Achievement Unlocked: \n Grand Award for Microeconomic Essentialness \n First Thirteen Letter Word");
			}
		}
		bool isValidWord = wordCheck.isWord(Word);
		
		// A real word of two letters or fewer gets the length message; three non-words of that
		// size in a row get the swap hint, and any longer selection resets the count.
		if (Word.Length <= 2) {
			if (isValidWord) {
				MScript.popupMessage("Words must be at least three letters long.");
			} else length1count++;
		} else length1count = 0;
		
		if (length1count >= 3) {
			length1count = 0;
			MScript.popupMessage("Only the center letter can be moved. \n You can't swap outer letters \n with each other.");
		}
		
		// An invalid selection of ten letters or more hints that words are swiped one at a time.
		if (!isValidWord && Mathf.Abs (selLength) >= 9) {
			MScript.popupMessage("Words must be swiped one by one.");
		}
		
		MScript.textDisplay.GetComponent<textBox>().Visi = false;
		MScript.menuButton.GetComponent<menu>().Visi = true;
	}

	
	/// <summary>
	/// Starts a selection at one slot, resets length, wrap and note, hides the word text by setting
	/// its alpha to 0 and swaps the menu button for the text box.
	/// </summary>
	public void startSelect (int firstSlotNum) {
		selecting = true;
		slots[firstSlotNum].GetComponent<SlotScript>().selectBall(1);
		selStart = firstSlotNum;
		selLength = 0;
		wrapNum = 0;
		currentNote = 0;

		MScript.selectionSteps = 0;
		
		if (MScript.BScript) MScript.BScript.resetSelection();
		
		MScript.textDisplay.GetComponent<Renderer> ().material.color = new Color (
			MScript.textDisplay.GetComponent<Renderer> ().material.color.r, 
			MScript.textDisplay.GetComponent<Renderer> ().material.color.g,
			MScript.textDisplay.GetComponent<Renderer> ().material.color.b, 0);

		MScript.menuButton.GetComponent<menu>().Visi = false;
		MScript.textDisplay.GetComponent<textBox>().Visi = true;
		MScript.textDisplay.GetComponent<textBox>().TextReset();

		Application.targetFrameRate = 40;
		enableBallScripts();
	}
	
	/// <summary>
	/// Compares the direct distance from selEnd to the new slot with the two paths through the 9/0
	/// seam; a shorter seam path adds 1 to wrapNum for 9 to 0 and subtracts 1 for 0 to 9, since
	/// from 0 to 9 the distances are 9, 1 and 19.
	/// </summary>
	public void calculateWrap () {
		int distCW = Mathf.Abs(currentSlot - selEnd);
		int distFromLeft = Mathf.Abs (selEnd - currentSlot + 10);
		int distFromRight = Mathf.Abs(selEnd - currentSlot - 10);
		
		int shortestDist = Mathf.Min( new int[] {distCW, distFromLeft, distFromRight} );
		
		if (!(shortestDist == distCW)) {
			wrapNum += (distFromLeft >= distFromRight) ? 1 : -1;
		} 
	}

	/// <summary>
	/// Marks a ball drag in progress, raising the frame rate and enabling ball scripts.
	/// </summary>
	public void startBallDrag ( GameObject ball) {
		dragging = true;
		dragObj = ball;
		Application.targetFrameRate = 40;
		enableBallScripts();
	}
	
	public void enableBallScripts () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().enableBallScript();
		}
	}
	
	public void disableBallScripts () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().disableBallScript();
		}
	}
	
	/// <summary>
	/// Slot scripts and their colliders are switched together, so disabled slots also stop
	/// receiving pointer hits.
	/// </summary>
	public void enableSlotScripts () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().enabled = true;
			slot.GetComponent<Collider>().enabled = true;
			slotsEnabled = true;
		}
	}
	
	public void disableSlotScripts () {
		foreach (GameObject slot in slots) {
			slot.GetComponent<SlotScript>().enabled = false;
			slot.GetComponent<Collider>().enabled = false;
			slotsEnabled = false;
		}
	}
	
	/// <summary>
	/// Returns the letter code of the ball in outer slot orb, narrowed to a byte.
	/// </summary>
	public byte GetOrb (int orb) {
		byte retVal = (byte) slots[orb].GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().letter;
		return retVal;
	}
	
	public byte GetCenter () {
		byte retVal = (byte) centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().letter;
		return retVal;
	}
	
	public void SetCenter (int Letter) => centralSlot.GetComponent<SlotScript>().SetBall (Letter);
	
	/// <summary>
	/// Plays the flare in the winner's color and the fade to white, picks the music, and marks the
	/// game won with this player as winner.
	/// </summary>
	public void winGame () {
		
		MScript.flareObj.GetComponent<LensFlare>().enabled = true;
		MScript.flareObj.GetComponent<LensFlare>().color = MScript.playerColors[playerNum];
		MScript.flareObj.GetComponent<Animation>().Play();
		
		MScript.fadeToWhite.GetComponent<Renderer>().enabled = true;
		MScript.fadeToWhite.GetComponent<Animation>().Play();
		
		// In local multiplayer, sunrise is set when it is player 0's turn, and ForceFlip sets
		// flipForWin 3.2 seconds later.
		if (!MScript.online && !MScript.singlePlayer) {
			MScript.sunrise = MScript.playersTurn == 0;
			Invoke ("ForceFlip", 3.2f);
		}
		if (MScript.sunrise && MScript.sunriseMusic) {
			MScript.musicObj.GetComponent<AudioSource>().clip = MScript.sunriseMusic;
		}
		if (MScript.online || MScript.singlePlayer) {
			// Online or in single player, a game the user did not win switches the music to the
			// lose loop.
			if (!MScript.userWon) {
				MScript.musicObj.GetComponent<AudioSource>().volume = 0.9f;
				MScript.musicObj.GetComponent<AudioSource>().clip = MScript.loseLoop;
			}
			
		}
		// In the tutorial the music object survives scene loads and is destroyed after 14 seconds
		// instead of being restarted.
		if (!MScript.tutorial) MScript.musicObj.GetComponent<AudioSource>().Play();
		
		else {
			DontDestroyOnLoad(MScript.musicObj);
			Destroy (MScript.musicObj, 14);
		}
		if (MScript.userWon) MScript.musicObj.GetComponent<AudioSource>().PlayOneShot(MScript.flareSound );	
		
		MScript.ambiObj.GetComponent<AudioSource>().Stop();
		
		MScript.menuButton.GetComponent<menu>().Visi = false;
		
		MScript.gameWon = true;
		MScript.gameWinner = playerNum;
		
		if (MScript.fadeFromBlack.GetComponent<guiFader>().menuActive) MScript.fadeFromBlack.GetComponent<Animator>().SetTrigger("BlinkOut");
		
	}
	
	public void notifyTutorial () {	
		if (MScript.tutorial) BroadcastMessage ("onSwap");
	}
	
	public void notifySpin () {	
		if (MScript.tutorial) BroadcastMessage ("onSpin");
	}
	
	public void notifyDone () {	
		if (MScript.tutorial) BroadcastMessage ("onDone");
	}
	
	public void notifyUndo () {	
		if (MScript.tutorial) BroadcastMessage ("onUndo");
	}
	
	/// <summary>
	/// Replays a received move: sets up the switch on c1 for slot lastReceivedMove, swaps that
	/// slot's ball with the center, and toggles the key's SpinDone when no spin happened.
	/// </summary>
	public void makeMove () {
		
		enableBallScripts();
		c1.GetComponent<switchScript>().setUpSwitch(MScript.lastReceivedMove);
		makeSwitch(MScript.lastReceivedMove);
		if (!Spun) {
			Key.GetComponent<KeyScript>().SpinDone = !Key.GetComponent<KeyScript>().SpinDone;
		}
		madeMove = true;
		
		autoSwapSound();
	}
	
	public void triggerKey () => Key.GetComponent<KeyScript>().triggerKey();
	
	/// <summary>
	/// Plays the grab sound now and the put sound 0.2 seconds later.
	/// </summary>
	public void autoSwapSound () {
		
		centralSlot.GetComponent<AudioSource>().PlayOneShot(MScript.grabBall);
		Invoke("playPutSound", 0.2f);
	}
	
	public void playPutSound () {
		
		centralSlot.GetComponent<AudioSource>().PlayOneShot (MScript.putBall);
	}
	
	/// <summary>
	/// Writes calculatePoints into the points display.
	/// </summary>
	public void updatePointsObj () => MScript.pointsDisplay.GetComponent<pointsScript>().points = calculatePoints();
	
	/// <summary>
	/// Tests only the four letters (length 3) starting at each slot, in both directions.
	/// </summary>
	public bool checkForCurses () {
		for (int i = 0; i < 10; i++) {
			if ( wordCheck.isCurse( getWord(i, 3) ) || wordCheck.isCurse( getWord(i, -3) ) ) return true;
		}
		return false;
	}
	
	/// <summary>
	/// Gives every outer ball a new random letter.
	/// </summary>
	public void randomizeAll () {
		foreach (GameObject slot in slots) {
			slot.GetComponent <SlotScript>().currentBall.GetComponent<BallScript>().randomLetter();
		}
	}
	
	public void ForceFlip() =>
		MScript.flipForWin = true;
	
	/// <summary>
	/// Same full-ring test as testForWin, stopping at the first ball that is not highlighted.
	/// </summary>
	public bool isCircleComplete () {
		
		bool returnBool = true;
		
		foreach (GameObject slot in slots) {
			if (slot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>().highlighted < 1) {
				returnBool = false;
				break;
			}
		}
		
		return returnBool;
	}
	
	public void Achieve (string achID, string achMessage) {
		MScript.gameObject.SendMessage("Achieve", achID );
		// The popup shows only the first time each achievement is unlocked.
		if (PlayerPrefs.GetInt("Achieved " + achID) < 1) {
			PlayerPrefs.SetInt("Achieved " + achID, 1);
			MScript.popupAchieve(achMessage);
		}
	}
	
	/// <summary>
	/// Hands the turn on, clears this turn's move and spin flags, reverses the timer and notifies
	/// the tutorial.
	/// </summary>
	public void whenTurnComplete () {
		MScript.nextTurn();
		madeMove = false;
		Spun = false;
		MScript.Timer.GetComponent<TimerScript>().SwitchDirection();
		notifyDone();
	}
	
	/// <summary>
	/// Once spun, undo is disabled and the key is marked as having spun.
	/// </summary>
	public void setToHasSpun (){
		Spun = true;
		undoEnabled = false;
		Key.GetComponent<KeyScript>().SpinDone = true;
	}
		
}
