/*
 * Drives a countdown dial kept in step with an audio track. Each frame it works out the current
 * tick from the audio playhead. On a new tick while counting, it nudges the dial and sends "Tick"
 * with the tick's parity to two linked objects; on other frames it snaps the dial to the
 * elapsed-time angle. Calling start begins counting.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TimerObj : MonoBehaviour
{
	public TimerObj() => this.tickTime = 0.3448276f;

	public bool counting;

	public float Countdown;

	public float startTime;

	public UnityEngine.AudioSource ticker;

	public float tickTime;

	public float phase;

	public UnityEngine.GameObject timerObj2;

	public UnityEngine.GameObject textObj;

	private int tickSamples;

	private int pNum;

	public float rotTarget;

	public int tickNum;

	public float needleSpeed;

	public PlayerScript playerScript;

	public UnityEngine.GameObject ticket;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Assumes 44100 Hz audio, so the default 0.3448276 s tick is 15207 samples.
		this.tickSamples = Mathf.RoundToInt(this.tickTime * 44100f);
		int phaseSamples = Mathf.RoundToInt(this.phase * this.tickSamples);
		this.tickNum = (this.ticker.timeSamples + phaseSamples) / this.tickSamples;
		if (this.counting && this.pNum != this.tickNum)
		{
			// Angle runs from 0 toward -360 as the countdown elapses; Countdown 10 after 5 s gives
			// -180.
			this.rotTarget = ((this.startTime - Time.time) * 360f / this.Countdown);
			Vector3 eulerAngles = this.transform.eulerAngles;
			eulerAngles.z -= 3f;
			this.transform.eulerAngles = eulerAngles;
			this.timerObj2.SendMessage("Tick", this.IsOdd(this.tickNum));
			this.textObj.SendMessage("Tick", this.IsOdd(this.tickNum));
		}
		else
		{
			Vector3 eulerAngles2 = this.transform.eulerAngles;
			eulerAngles2.z = this.rotTarget;
			this.transform.eulerAngles = eulerAngles2;
		}
		this.pNum = this.tickNum;
		// Shows the ticket only while the angle is strictly between -350 and -260 and the player's
		// circle is not complete.
		if (!this.playerScript.isCircleComplete() && !(this.rotTarget >= -260f) && !(this.rotTarget <= -350f))
		{
			this.ticket.SendMessage("Show");
		}
		else
		{
			this.ticket.SendMessage("Hide");
		}
	}

	public virtual void start(float timeToCount)
	{
		this.counting = true;
		this.transform.rotation = Quaternion.Euler(Vector2.zero);
		this.Countdown = timeToCount;
		this.startTime = Time.time;
	}

	public virtual bool IsOdd(int value) => !(value % 2 == 0);
}
