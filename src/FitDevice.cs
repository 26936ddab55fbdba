/*
 * Holds the attached camera's horizontal field of view fixed across aspect ratios: Awake chooses a
 * tablet or phone angle, then the vertical FOV is recomputed every 0.1 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class FitDevice : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public GameManager Manager;
	public float[] camAngles;
	public float hFOV;
	public bool isTablet;
	public float FOVphone;
	public float FOVtablet;
	public float test;

	public FitDevice()
	{
		hFOV = 30;
		FOVphone = 30;
		FOVtablet = 30;
	}
	
	public virtual void Awake()
	{
		float width = Screen.width;
		float dpi = Screen.dpi;

		// A reported dpi of 0 counts as a tablet, as does a screen wider than 5 inches.
		isTablet = Screen.dpi == 0 || width/dpi > 5;
		hFOV = (isTablet) ? FOVtablet : FOVphone;
		InvokeRepeating("ResizeScreen", 0, 0.1f);
	}
	
	public virtual void ResizeScreen()
	{
		float verFOV = hFOV * Mathf.Deg2Rad;
		// Vertical FOV is 2 atan(tan(h/2) / aspect); 30 degrees at 16:9 gives about 17.1 degrees.
		float verRatio = Mathf.Tan(verFOV * 0.5f)/GetComponent<Camera>().aspect;
		float newFOV = Mathf.Atan(verRatio)*2;
		GetComponent<Camera>().fieldOfView = newFOV*Mathf.Rad2Deg;
	}

	public virtual void Main()
	{
	}
}
