/*
 * Spins its object about the Y axis by rotSpeed degrees every frame, -0.4 by default.
 */
using UnityEngine;

[System.Serializable]
public class Spiral : MonoBehaviour
{
		public float rotSpeed;
	public Spiral ()
	{
		rotSpeed = -0.4f;
	}
	
	public virtual void  Start (){	
	}
	
	public virtual void  Update (){
		transform.Rotate(0, rotSpeed, 0);
	}
	
	public virtual void  Main (){}
}
