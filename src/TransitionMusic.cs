/*
 * Keeps its object alive across scene loads by marking it at start.
 */
using UnityEngine;

[System.Serializable]
public class TransitionMusic : MonoBehaviour
{	
	public virtual void  Start (){	
	DontDestroyOnLoad(this);
	}
	
	public virtual void  Main (){}
}
