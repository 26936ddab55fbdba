/*
 * A touch button that grows to 1.2 times its start scale while pressed. It loads the MainMenu3
 * scene on release over it or when Escape is pressed. activated means the touch is over the
 * button, and selected means the press began on it. While pressed, it sets lockScroll on the
 * scroll object's TutorialScroll so the scroll holds still.
 */
using System;

[Serializable]
public class ReturnToButton : UnityEngine.MonoBehaviour
{
    public bool activated;

    public bool selected;

    public UnityEngine.Vector3 startSpriteScale;

    public float spriteScaleFactor;

    public float spriteScaleSpeed;

    public UnityEngine.Sprite gameSprite;

    public UnityEngine.GameObject scrollObj;

    public ReturnToButton()
    {
        this.spriteScaleFactor = 1f;
    }

    public virtual void Start()
    {
        this.startSpriteScale = this.transform.localScale;
        // The sprite is swapped only when one is assigned and a MasterScript object exists.
        if (this.gameSprite && UnityEngine.GameObject.Find("MasterScript"))
            ((UnityEngine.SpriteRenderer) this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.gameSprite;
    }

    public virtual void Update()
    {
        // While the button is pressed and the touch is over it, the scale eases with SmoothDamp;
        // otherwise it lerps toward 1 or 1.2 at a rate of 6 per second.
        if (this.activated && this.selected)
            this.spriteScaleFactor = UnityEngine.Mathf.SmoothDamp(this.spriteScaleFactor, ((!this.activated) ? 1 : 1.2f), ref this.spriteScaleSpeed, 0.2f);
        else
            this.spriteScaleFactor = UnityEngine.Mathf.Lerp(this.spriteScaleFactor, ((!this.activated) ? 1 : 1.2f), UnityEngine.Time.deltaTime * 6f);
        this.transform.localScale = this.startSpriteScale * this.spriteScaleFactor;
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            this.mainmenuGoTo();
    }

    public virtual void OnTouchDown()
    {
        this.activated = true;
        this.selected = true;
        ((TutorialScroll) this.scrollObj.GetComponent(typeof(TutorialScroll))).lockScroll = true;
    }

    public virtual void OnTouchExit()
    {
        this.activated = false;
    }

    public virtual void OnTouchEnter()
    {
        if (this.selected)
            this.activated = true;
    }

    public virtual void OnTouchUp()
    {
        ((TutorialScroll) this.scrollObj.GetComponent(typeof(TutorialScroll))).lockScroll = false;
        this.selected = false;
        // A release after sliding off leaves activated false, so no scene loads.
        if (this.activated)
            UnityEngine.Application.LoadLevel("MainMenu3");
    }

    public virtual void mainmenuGoTo()
    {
        UnityEngine.Application.LoadLevel("MainMenu3");
    }
}
