/*
 * Sets up a menu button group. On the first menu visit, a button named "Tutorial" pulses, and the
 * manager's firstTime flag is cleared. Its handlers either open the Essentials page for the
 * tutorial or move the camera rig to the credits position.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuButtonSet : MonoBehaviour
{
    private GameObject MenuMan;
    private MainMenu MScript;
    public GameManager Manager;
    
    public virtual void  Start (){
        MenuMan = GameObject.Find("MenuManager");
        // There is no null check, so this needs an object named "MenuManager" in the scene.
        MScript = MenuMan.GetComponent(typeof(MainMenu)) as MainMenu;
        if(GameObject.Find("Manager")){
            Manager = GameObject.Find("Manager").GetComponent(typeof(GameManager)) as GameManager;
            if(this.name == "Tutorial" && Manager.firstTime == true && (this.GetComponent(typeof(GenericButton)) as GenericButton)){
                ((this.GetComponent(typeof(GenericButton)) as GenericButton))
                    .pulse = true;
                // Clearing the flag means the pulse appears only once for as long as this manager
                // lives.
                Manager.firstTime = false;
            }
        }
    }
    
    public virtual void  Update (){
    
    }
    
    public virtual void  loadTutorial (){
        MScript.Essentials.gameObject.SetActive(true);
        // Page 10 of Essentials is shown, and Resize is hidden, the same way onlineSettings opens
        // page 1.
        MScript.Essentials.showTheSettings(10);
        MScript.Resize.SetActive(false);
    }
    
    public virtual void  showCredits (){
        ((Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))) as MainMenuCamParent).positionIndex = 2;
    }
}
