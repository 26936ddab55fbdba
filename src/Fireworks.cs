/*
 * Runs a timed fireworks show. startShow records the start time, plays the music and fires one
 * burst. While the show is on, each frame may fire another burst at a random point within 5 units
 * of the origin with a randomly pitched sound. After showLength seconds the show ends and a menu
 * scene is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Fireworks : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public float startTime;
	public float showLength;
	public bool showOn;
	public int playerNum;

	public Fireworks()
	{
	}
	
	public virtual void Start()
	{
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
	}
	
	public virtual void Update()
	{
		// The integer Range excludes its upper bound, so this is a 1 in 6 chance per frame, making
		// the burst rate depend on frame rate.
		if( showOn && UnityEngine.Random.Range(0, 6) == 3 )
		{
			transform.position = (5*UnityEngine.Random.insideUnitSphere);
			GetComponent<ParticleEmitter>().Emit();
			GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.85f, 1.25f);
			GetComponent<AudioSource>().PlayOneShot(MScript.fireworksSound);
		}
		
		if( Time.time-startTime > showLength && showOn )
		{
			showOn = false;
			Application.LoadLevel("MainMenu3");
		}
	}
	
	public virtual void startShow()
	{
		startTime = Time.time;
		showOn = true;
		MScript.musicObj.GetComponent<AudioSource>().Play();
		GetComponent<ParticleEmitter>().Emit();
		GetComponent<AudioSource>().PlayOneShot(MScript.fireworksSound);
	}

	public virtual void Main()
	{
	}
}
