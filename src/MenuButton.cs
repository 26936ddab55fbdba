/*
 * Handles a main-menu button through touch messages. A press arms it, leaving the collider disarms
 * it, and coming back re-arms it during the same press, so release acts only if the touch ends
 * over the button. On release, buttonNum picks a mode. The first time each mode is chosen, or
 * whenever forceEssentials is set, the Essentials page is shown and a PlayerPrefs counter is
 * raised; otherwise the settings page is shown. Update grows the sprite toward 1.2 times its start
 * scale while armed.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButton : MonoBehaviour
{
    public int buttonNum;
    public bool clicked;
    public int sceneToLoad;
    public bool activated;
    public bool selected;
    public float spriteScaleFactor = 1f;
    private GameObject MenuMan;
    private MainMenu MScript;
    public GameObject spriteObj;
    public Vector3 startSpriteScale;
    public float spriteScaleSpeed;

    public virtual void Start()
    {
        MenuMan = GameObject.Find("MenuManager");
        MScript = (MainMenu)MenuMan.GetComponent(typeof(MainMenu));
        if (spriteObj)
        {
            startSpriteScale = spriteObj.transform.localScale;
        }
    }

    public virtual void Update()
    {
        // Held presses ease with SmoothDamp; otherwise a frame-scaled lerp closes about a tenth of
        // the gap per frame at 60 fps (6 / 60).
        float target = activated ? 1.2f : 1f;
        if (activated && selected)
        {
            spriteScaleFactor = Mathf.SmoothDamp(spriteScaleFactor, target, ref spriteScaleSpeed, 0.2f);
        }
        else
        {
            spriteScaleFactor = Mathf.Lerp(spriteScaleFactor, target, Time.deltaTime * 6f);
        }
        if (spriteObj)
        {
            spriteObj.transform.localScale = startSpriteScale * spriteScaleFactor;
        }
    }

    public virtual void OnTouchDown()
    {
        // lockButtons blocks new presses but not the release of one already armed.
        if (!MScript.lockButtons)
        {
            activated = true;
            selected = true;
        }
    }

    public virtual void OnTouchExit()
    {
        activated = false;
    }

    public virtual void OnTouchEnter()
    {
        if (selected)
        {
            activated = true;
        }
    }

    public virtual void OnTouchUp()
    {
        if (activated)
        {
            // Button 1 opens mode page 0, button 2 page 2, button 3 page 1 or moves the menu
            // camera, and button 5 loads game 5; any other number only disarms.
            switch (buttonNum)
            {
                case 1:
                    // GetInt returns 0 for a missing key, so the first choice of a mode shows the
                    // essentials.
                    if (PlayerPrefs.GetInt("playedFaceToFace") < 1 || MScript.forceEssentials)
                    {
                        showEssentials(0);
                        PlayerPrefs.SetInt("playedFaceToFace", PlayerPrefs.GetInt("playedFaceToFace") + 1);
                    }
                    else
                    {
                        showSettings(0);
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("playedSingle") < 1 || MScript.forceEssentials)
                    {
                        showEssentials(2);
                        PlayerPrefs.SetInt("playedSingle", PlayerPrefs.GetInt("playedSingle") + 1);
                    }
                    else
                    {
                        showSettings(2);
                    }
                    break;
                case 3:
                    // With no network, button 3 does nothing on release.
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        if (PlayerPrefs.GetInt("playedOnline") < 1 || MScript.forceEssentials)
                        {
                            showEssentials(1);
                            PlayerPrefs.SetInt("playedOnline", PlayerPrefs.GetInt("playedOnline") + 1);
                        }
                        else
                        {
                            ((MainMenuCamParent)Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))).positionIndex = 1;
                        }
                    }
                    break;
                case 5:
                    MScript.loadGame(5);
                    break;
            }
            activated = false;
        }
        // selected is cleared on every release, so OnTouchEnter cannot re-arm until the next
        // press.
        selected = false;
    }

    public virtual void hideButton()
    {
        GetComponent<Collider>().enabled = false;
    }

    public virtual void showButton()
    {
        GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Both show methods open Essentials and hide the Resize object; they differ only in the page
    /// they ask for.
    /// </summary>
    public virtual void showEssentials(int modeOfPlay)
    {
        MScript.Essentials.gameObject.SetActive(true);
        MScript.Essentials.showPage(modeOfPlay);
        MScript.Resize.SetActive(false);
    }

    public virtual void showSettings(int modeOfPlay)
    {
        MScript.Essentials.gameObject.SetActive(true);
        MScript.Essentials.showTheSettings(modeOfPlay);
        MScript.Resize.SetActive(false);
    }

    /// <summary>
    /// Uses the same first-time check as OnTouchUp, for mode 3.
    /// </summary>
    public virtual void launchTimelapse()
    {
        if (PlayerPrefs.GetInt("playedTimelapse") < 1 || MScript.forceEssentials)
        {
            showEssentials(3);
            PlayerPrefs.SetInt("playedTimelapse", PlayerPrefs.GetInt("playedTimelapse") + 1);
        }
        else
        {
            showSettings(3);
        }
    }
}
