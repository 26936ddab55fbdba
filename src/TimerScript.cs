/*
 * Drives a turn timer by alternating two animation clips, ProtoTimer and ProtoTimerBack. Whenever
 * the current clip finishes, Update starts the other one, flips Tdirection and tells MasterScript
 * to advance the turn; while MasterScript reports the rings moving, both clips are frozen at speed
 * zero. SwitchDirection reverses a running timer without restarting it.
 */
using UnityEngine;

[System.Serializable]
public class TimerScript : MonoBehaviour
{
	public bool timerEnabled;
	public GameObject Master;
	public MasterScript MScript;
	public bool Tdirection;
	public float Tspeed;
	public TimerScript (){
		Tspeed = 0.3f;
	}	
	public virtual void  Start (){
	Master = GameObject.Find("MasterScript");
	MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
		GetComponent<Animation>().Play();
		GetComponent<Animation>()["ProtoTimerBack"].speed = Tspeed;
		GetComponent<Animation>()["ProtoTimer"].speed = Tspeed;
	}
	public virtual void  Update (){
	if(timerEnabled){
		if(!GetComponent<Animation>().isPlaying){
			if(!Tdirection){
				GetComponent<Animation>().CrossFade("ProtoTimerBack");
				GetComponent<Animation>().Play("ProtoTimerBack");
				GetComponent<Animation>().Rewind("ProtoTimer");
			}else{
				GetComponent<Animation>().CrossFade("ProtoTimer");
				GetComponent<Animation>().Play("ProtoTimer");
				GetComponent<Animation>().Rewind("ProtoTimerBack");
			}
			// After this flip, false means ProtoTimerBack plays next and true means ProtoTimer.
			Tdirection = !Tdirection;
			MScript.nextTurn();
		}
		
		if(MScript.ringsMoving){
			// Speeds are rewritten every frame while the timer is enabled, so a speed set
			// elsewhere only lasts until the next Update.
			GetComponent<Animation>()["ProtoTimerBack"].speed = 0;
			GetComponent<Animation>()["ProtoTimer"].speed = 0;
		}else{
			GetComponent<Animation>()["ProtoTimerBack"].speed = Tspeed;
			GetComponent<Animation>()["ProtoTimer"].speed = Tspeed;
		}
		}
	}
	
	public virtual void  SwitchDirection (){
	if(timerEnabled){
		if(!Tdirection){
			GetComponent<Animation>().CrossFade("ProtoTimerBack");
			// Mirrors the progress so the timer keeps its place: ProtoTimer at 0.3 makes
			// ProtoTimerBack start at 0.7.
			GetComponent<Animation>()["ProtoTimerBack"].normalizedTime = 1 - GetComponent<Animation>()["ProtoTimer"].normalizedTime;
			GetComponent<Animation>().Play("ProtoTimerBack");
			GetComponent<Animation>().Rewind("ProtoTimer");
		}else{
			GetComponent<Animation>().CrossFade("ProtoTimer");
			GetComponent<Animation>()["ProtoTimer"].normalizedTime = 1 - GetComponent<Animation>()["ProtoTimerBack"].normalizedTime;
			GetComponent<Animation>().Play("ProtoTimer");
			GetComponent<Animation>().Rewind("ProtoTimerBack");
		}
		Tdirection = !Tdirection;
		}
	}
	
	public virtual void  Main (){}
}
