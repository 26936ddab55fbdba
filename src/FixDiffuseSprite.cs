/*
 * Each frame copies the SpriteRenderer's color onto the renderer's material with alpha multiplied
 * by fadeLevel, and mirrors visibility onto the first child at 70 percent of that alpha.
 */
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
		GetComponent<Renderer>().material.color = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color;
		//change alpha
		Color color = GetComponent<Renderer>().material.color;
		// Sprite alpha 0.8 with fadeLevel 0.5 gives 0.4 here and 0.28 on the child.
		color.a = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.a*fadeLevel;
		GetComponent<Renderer>().material.color = color;
		
		//check for children: match their visibility and alpha to this's
		if( transform.childCount > 0 )
		{
			// Only child index 0 is affected, and only its alpha changes; its RGB stays as it was.
			transform.GetChild(0).GetComponent<Renderer>().enabled = GetComponent<Renderer>().enabled;
			Color childColor = transform.GetChild(0).GetComponent<Renderer>().material.color;
			childColor.a = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.a*fadeLevel*0.7f;
			transform.GetChild(0).GetComponent<Renderer>().material.color = childColor;
		}
	}

	public virtual void Main()
	{
	}
}
