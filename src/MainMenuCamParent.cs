/*
 * Moves the menu camera rig toward camPositionsX[positionIndex] with SmoothDamp and pulls it back
 * in z in proportion to its horizontal speed, so it dips back while travelling and returns to its
 * start z at rest. The dust particles jump to the target x and burst once whenever positionIndex
 * changes.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MainMenuCamParent : MonoBehaviour
{
	public float[] camPositionsX;
	public int positionIndex;
	public float camPositionX;
	public float camSpeed;
	public ParticleSystem Dust;
	public int pIndex;
	public float initZ;
	public float speedZ;
	public float zTime;
	
	public MainMenuCamParent()
	{
		camPositionsX = new float[2];
		zTime = 0.5f;
	}
	
	public virtual void Start()
	{
		initZ = transform.position.z;
	}
	
	public virtual void Update()
	{
		// positionIndex must stay within camPositionsX, which the constructor sizes to 2.
		if( Dust.gameObject.transform.position.x != camPositionsX[positionIndex] )
		{
			Vector3 dustPosition = Dust.gameObject.transform.position;
			dustPosition.x = camPositionsX[positionIndex];
			Dust.gameObject.transform.position = dustPosition;
		}
		// pIndex holds the previous frame's index, so the burst fires only on the frame of a
		// change.
		if( pIndex != positionIndex )
		{
			Dust.Emit(70);
			Dust.Play();
		}
		
		Vector3 position = transform.position;
		position.x = Mathf.SmoothDamp(transform.position.x, camPositionsX[positionIndex], ref camSpeed, 0.5f);
		transform.position = position;
		
		//change z as camera moves
		position = transform.position;
		// At camSpeed 8 the z target is initZ - 2.
		position.z = Mathf.SmoothDamp(transform.position.z, initZ-Mathf.Abs(camSpeed*0.25f), ref speedZ, zTime);
		transform.position = position;
		
		pIndex = positionIndex;
	}

	public virtual void Main()
	{
	}
}
