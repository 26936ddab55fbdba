/*
 * Represents one slot on a player's rack that holds a ball, and turns touch events on it into
 * actions on that player's PlayerScript. On the player's central slot, the local user can drag its
 * ball onto another slot, which swaps the two balls; touches on other slots start and finish word
 * selection. Most handlers act only when playerNum matches MasterScript.User and the player is not
 * locked. mouseSlot, kept current by the enter, over and exit handlers, is the drop target that
 * endBallDrag uses.
 */
using System;

[Serializable]
public class SlotScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    public int playerNum;

    public UnityEngine.GameObject Player;

    public PlayerScript PScript;

    public UnityEngine.GameObject currentBall;

    public int slotNum;

    /// <summary>
    /// Awake already fetches MScript, so it is set before any Start runs; Start fetches it again.
    /// </summary>
    public virtual void Awake()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
    }

    public virtual void Start()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
        // Players must hold this slot's player at index playerNum, and the ball in the slot learns
        // its slot number here.
        this.Player = this.MScript.Players[this.playerNum];
        this.PScript = (PlayerScript) this.Player.GetComponent(typeof(PlayerScript));
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).currentSlotNum = this.slotNum;
        this.GetComponent<UnityEngine.AudioSource>().clip = this.MScript.glassRing;
    }

    public virtual void Update()
    {
        // Only the local user's central slot resets its ball's selection to 0 and refreshes it
        // every frame.
        if (this.PScript.centralSlot == this.gameObject && this.playerNum == this.MScript.User)
        {
            this.selectBall(0);
            this.updateBall();
        }
    }

    public virtual void OnTouchEnter()
    {
        // While a ball is being dragged, entering another slot plays the pull sound from the
        // central slot at pitch 1.
        if (this.PScript.dragging && this.PScript.centralSlot != this.gameObject)
        {
            this.PScript.centralSlot.GetComponent<UnityEngine.AudioSource>().pitch = 1f;
            this.PScript.centralSlot.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.pullBall);
        }
        if (this.PScript.centralSlot == this.gameObject)
            this.PScript.mouseOverCenter = true;
    }

    public virtual void OnTouchOver()
    {
        // The hovered slot becomes the drop target for the dragged ball.
        if (this.MScript.User == this.playerNum && !this.PScript.playerLock)
            this.PScript.mouseSlot = this.gameObject;
    }

    public virtual void OnTouchDown()
    {
        // The final else pairs with the central-slot test. Touching the central slot starts a drag
        // unless a swap was already made; touching any other slot starts a selection from its
        // slotNum.
        if (this.MScript.User == this.playerNum && !this.PScript.playerLock)
            if (this.PScript.centralSlot == this.gameObject)
                if (!this.PScript.madeMove)
                {
                    this.PScript.startBallDrag(this.currentBall);
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.grabBall);
                }
                else if (this.MScript.singlePlayer)
                    this.MScript.popupMessage("You've made your swap already. \n Tap Next Turn, or undo \n to change your mind.");
                else
                    this.MScript.popupMessage("You've made your swap already. \n Tap done to end your turn, \n or undo to change your mind.");
            else
                this.PScript.startSelect(this.slotNum);
    }

    public virtual void OnTouchDrag()
    {
        // The ball follows the touch only while this central slot's drag is active.
        if (this.MScript.User == this.playerNum && !this.PScript.playerLock && this.PScript.dragging && this.PScript.centralSlot == this.gameObject)
            this.currentBall.SendMessage("LiftBallTo", TouchConvert.touchPosition);
    }

    public virtual void OnTouchUp()
    {
        if (!this.PScript.playerLock && this.MScript.User == this.playerNum)
        {
            // A release on the central slot completes the swap, and a release on any other slot
            // ends a selection and checks the word.
            if (this.PScript.centralSlot == this.gameObject)
            {
                if (this.PScript.dragging)
                    this.endBallDrag();
            }
            else
            {
                this.PScript.checkWord();
                // A release over the center with no selected letters shows the hint; the selection
                // is cleared and the slots refreshed in every case.
                if (this.PScript.mouseOverCenter && UnityEngine.Mathf.Abs(this.PScript.selLength) == 0)
                    this.MScript.popupMessage("Only the center letter can be moved.");
            }
            this.PScript.selecting = false;
            this.PScript.resetSlotsSel();
            this.PScript.updateSlots();
        }
    }

    public virtual void OnTouchExit()
    {
        // Leaving a slot resets the drop target to the central slot, so a drop outside every slot
        // puts the ball back where it started.
        if (this.MScript.User == this.playerNum && !this.PScript.playerLock)
            this.PScript.mouseSlot = this.PScript.centralSlot;
        if (this.PScript.centralSlot == this.gameObject)
            this.PScript.mouseOverCenter = false;
    }

    public virtual void selectBall(int Intensity)
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).selected = Intensity;
    }

    public virtual void updateBall()
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).UpdateSelection();
    }

    public virtual string getLetter()
    {
        // letter is an index into letterStrings.
        return this.MScript.letterStrings[((BallScript) this.currentBall.GetComponent(typeof(BallScript))).letter];
    }

    public virtual int getLetterNum()
    {
        return ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).letter;
    }

    public virtual void highlightSlot(int amount)
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).highlightBall(amount);
    }

    public virtual void Spin()
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).randomLetter();
    }

    public virtual void endBallDrag()
    {
        this.PScript.dragging = false;
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).currentSlot = this.PScript.mouseSlot;
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).playerNum = this.MScript.User;
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).currentSlotNum = ((SlotScript) ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).currentSlot.GetComponent(typeof(SlotScript))).slotNum;
        // The target slot's ball must be read before that slot is given the dragged ball below; it
        // moves to the central slot.
        UnityEngine.GameObject displacedBall = ((SlotScript) this.PScript.mouseSlot.GetComponent(typeof(SlotScript))).currentBall;
        ((BallScript) displacedBall.GetComponent(typeof(BallScript))).currentSlot = this.PScript.centralSlot;
        // A drop onto the central slot itself leaves the target's ball unchanged, so no move is
        // recorded. Otherwise prevSwitch keeps the target slot number and undo is enabled.
        if (((SlotScript) this.PScript.mouseSlot.GetComponent(typeof(SlotScript))).currentBall != this.currentBall)
        {
            this.PScript.prevSwitch = ((SlotScript) this.PScript.mouseSlot.GetComponent(typeof(SlotScript))).slotNum;
            this.PScript.unHighlight();
            this.PScript.undoEnabled = true;
            this.PScript.madeMove = true;
            this.PScript.lastMoveTime = UnityEngine.Time.time;
        }
        ((SlotScript) this.PScript.mouseSlot.GetComponent(typeof(SlotScript))).currentBall = this.currentBall;
        this.currentBall = displacedBall;
        // When the ball now in the center is not MScript.centralBall, a swap brought a rack ball
        // in: the spin is marked done, the put sound plays and the tutorial is told. Otherwise
        // only the drop sound plays.
        if (displacedBall != this.MScript.centralBall)
        {
            ((KeyScript) this.PScript.Key.GetComponent(typeof(KeyScript))).SpinDone = true;
            this.PScript.madeMove = true;
            this.GetComponent<UnityEngine.AudioSource>().pitch = 1f;
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.putBall);
            this.PScript.notifyTutorial();
        }
        else
        {
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.dropBall);
        }
    }

    public virtual void disableBallScript()
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).enabled = false;
    }

    public virtual void enableBallScript()
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).enabled = true;
    }

    public virtual void SetBall(int Letter)
    {
        ((BallScript) this.currentBall.GetComponent(typeof(BallScript))).SetLetter(Letter);
    }
}
