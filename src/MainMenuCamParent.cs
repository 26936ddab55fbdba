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
		// The dust effect jumps straight to the target x at once, while the camera eases toward
		// it.
		if( Dust.gameObject.transform.position.x != camPositionsX[positionIndex] )
		{
			float position;
			Vector3 position1 = Dust.gameObject.transform.position;
			position1.x = position = camPositionsX[positionIndex];
			Dust.gameObject.transform.position = position1;
		}
		// pIndex keeps last frame's index, so the dust burst fires only on the frame the target
		// position changes.
		if( pIndex != positionIndex )
		{
			Dust.Emit(70);
			Dust.Play();
		}
		
		float position2 = Mathf.SmoothDamp(transform.position.x, camPositionsX[positionIndex], ref camSpeed, 0.5f);
		Vector3 position3 = transform.position;
		float cy;
		position3.x = cy = position2;
		Vector3 cz;
		transform.position = cz = position3;
		
		//change z as camera moves
		float position4 = Mathf.SmoothDamp(transform.position.z, initZ-Mathf.Abs(camSpeed*0.25f), ref speedZ, zTime);
		Vector3 position5 = transform.position;
		float db;
		position5.z = db = position4;
		Vector3 dc;
		transform.position = dc = position5;
		
		pIndex = positionIndex;
	}

	public virtual void Main()
	{
	}
}
