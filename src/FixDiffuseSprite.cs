using System;
using UnityEngine;

[Serializable]
public partial class FixDiffuseSprite : MonoBehaviour
{
	public float fadeLevel;

	public FixDiffuseSprite()
	{
		fadeLevel = 1;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// The material copies the sprite colour each frame, with its alpha then scaled by
		// fadeLevel.
		GetComponent<Renderer>().material.color = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color;
		//change alpha
		float x = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.a*fadeLevel;
		Color FixDiffuseSpriteB = GetComponent<Renderer>().material.color;
		float ot;
		FixDiffuseSpriteB.a = ot = x;
		Color og;
		GetComponent<Renderer>().material.color = og = FixDiffuseSpriteB;
		
		//check for children: match their visibility and alpha to this's
		if( transform.childCount > 0 )
		{
			transform.GetChild(0).GetComponent<Renderer>().enabled = GetComponent<Renderer>().enabled;
			float x1 = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.a*fadeLevel*0.7f;
			Color FixDiffuseSpriteC = transform.GetChild(0).GetComponent<Renderer>().material.color;
			float ow;
			FixDiffuseSpriteC.a = ow = x1;
			Color ox;
			transform.GetChild(0).GetComponent<Renderer>().material.color = ox = FixDiffuseSpriteC;
		}
	}

	public virtual void Main()
	{
	}
}
