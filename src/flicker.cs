/*
 * Varies the light's intensity around its Start value each frame. Smooth mode SmoothDamps toward a
 * random value from 0.1 below to 0.2 above it, using flickerIntensity as the smoothing time; the
 * other mode Lerps toward a random value between 0.3 and twice the start value.
 */
using System;
using UnityEngine;

[Serializable]
public partial class flicker : MonoBehaviour
{
	public float lightChangeSpeed;
	public float flickerIntensity;
	public float iIntensity;
	public bool flickerSmooth;

	public flicker()
	{
		flickerIntensity = 0.4f;
	}
	
	public virtual void Start()
	{
		iIntensity = GetComponent<Light>().intensity;
	}
	
	public virtual void Update()
	{
		// A new random target is drawn every frame, so the flicker's feel depends on frame rate.
		if( flickerSmooth )
			GetComponent<Light>().intensity = Mathf.SmoothDamp(GetComponent<Light>().intensity, UnityEngine.Random.Range(iIntensity-0.1f, iIntensity+0.2f), ref lightChangeSpeed, flickerIntensity);
		else
			GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, UnityEngine.Random.Range(0.3f, iIntensity*2), Time.deltaTime*1);
	}

	public virtual void Main()
	{
	}
}
