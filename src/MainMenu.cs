/*
 * Drives the main menu scene. It sets the frame-rate cap, skips or plays the intro depending on
 * whether the persistent GameManager says the game has already started, and handles moving to
 * another scene. loadGame starts the exit animations and music and sets levelLoading. Update then
 * waits for the pivot animation to stop before loading the stored scene index. Other menu scripts
 * call loadGame and use the Essentials and Resize references to open settings pages.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    public bool levelLoading;
    public int levelToLoad;
    public GameObject pivot;
    public GameObject plane;
    public GameObject dust;
    public GameObject music;
    public GameObject whitePlane;
    public GameManager Manager;
    public GameObject TransitionMusic;
    public GameObject[] buttonGroups = new GameObject[0];
    public GameObject title;
    public GameObject buttonSprites;
    public GameObject fadeInObj;
    public bool lockButtons;
    public GameObject directLight;
    public GameObject spotlight;
    public GameObject fillLight;
    public Essentials Essentials;
    public GameObject Resize;
    public bool forceEssentials;
    public Texture2D NonIpadFTF;
    
    public virtual void  Start (){
        Application.targetFrameRate = 30;
        if(GameObject.Find("Manager"))
            Manager = GameObject.Find("Manager").GetComponent(typeof(GameManager)) as GameManager;
        Animator ani = buttonSprites.GetComponent(typeof(Animator)) as Animator;
        // When an earlier menu visit has already started the game, the intro is fast-forwarded;
        // otherwise, or with no manager at all, lockButtons is set.
        if(Manager)
            if(Manager.gameStarted){
                ani.SetBool("StartNow", true);
                (Camera.main.GetComponent(typeof(Animator)) as Animator).SetFloat("Speed", 1.0f);
                (fadeInObj.GetComponent(typeof(Animator)) as Animator).SetFloat("Speed", 1.7f);
            }
            else
                lockButtons = true;
        else
            lockButtons = true;
        if(Manager){
            // This overwrites the last face-to-face slide and then marks the game as started, so
            // the next time the menu loads it takes the skip-intro branch above.
            Essentials.FaceToFaceSlides[Essentials.FaceToFaceSlides.Length - 1] = NonIpadFTF;
            Manager.gameStarted = true;
        }
        // At the lowest quality level, the directional light and the spotlight are swapped for a
        // single fill light.
        if(QualitySettings.GetQualityLevel() == 0){
            directLight.SetActive(false);
            spotlight.SetActive(false);
            fillLight.SetActive(true);
        }
    }
    
    public virtual void  Update (){
        // Scene loading is held back until the pivot exit animation stops playing, so the
        // transition can finish first.
        if(levelLoading)
            if(!pivot.GetComponent<Animation>().isPlaying)
                Application.LoadLevel(levelToLoad);
        // The white overlay stays visible only while the manager reports a fade from white.
        if(Manager)
            if(!Manager.fadeFromWhite)
                whitePlane.SetActive(false);
    }
    
    public virtual void  loadGame (int targetLevel){
        levelToLoad = targetLevel;
        pivot.GetComponent<Animation>().Play();
        dust.GetComponent<Animation>().Play();
        (music.GetComponent(typeof(Animator)) as Animator).SetBool("Audible", false);
        (fadeInObj.GetComponent(typeof(Animator)) as Animator).SetBool("InOrOut", true);
        if(GameObject.Find("Manager") && targetLevel == 3){
            TransitionMusic.GetComponent<AudioSource>().Play();
        }
        else
            TransitionMusic.GetComponent<AudioSource>().Play();
        // The music object is destroyed after one full play of its clip, counted from now.
        UnityEngine.Object.Destroy(TransitionMusic, TransitionMusic.GetComponent<AudioSource>().clip.length);
        levelLoading = true;
    }
    
    public virtual void  onlineSettings (){
        this.Essentials.gameObject.SetActive(true);
        Resize.SetActive(false);
        // The settings page is opened at index 1, and the camera rig is sent to position 0.
        this.Essentials.showTheSettings(1);
        ((Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))) as MainMenuCamParent).positionIndex = 0;
    }
}
