/*
 * Fades and positions the word text and its glow backdrop. Each frame Update sizes the glow from
 * the text's width, eases text and glow alpha toward visibility and, once the rings and pivot
 * animation are idle, slides the text toward the current player's side. wordFound starts a short
 * flash in the finder's colour, TextReset marks a pending reset that triggerReset applies and
 * clears, and setTextOnWin places everything at once.
 */
using UnityEngine;

[System.Serializable]
public class textBox : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;

	public bool Visi;
	public bool Visi2;

	public GameObject Glow;
	public Color newColor;
	public Color flashColor;
	public Color glowColor;
	public float glowFade;
	public Color finalColor;

	public bool textReset;
	public bool flashing;
	public float flashTime;
	public float flashStart;
	
	public float textVelocity;
	
	public textBox ()
	{
		Visi2 = true;
		
		flashTime = 0.3f;
	}
	
	public virtual void  Start ()
	{
		Master = GameObject.Find("MasterScript");
		MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
		
		newColor = glowColor;
	}
	
	public virtual void  Update (){
		if(!MScript.gameWon){
			// Glow width follows the text bounds: text 2 units wide gives a glow scale of 23.
			float width = GetComponent<Renderer>().bounds.size.x * 8.5f + 6;
			Vector3 glowScale = Glow.transform.localScale;
			glowScale.x = width;
			Glow.transform.localScale = glowScale;
			
			float height = Mathf.Lerp(Glow.transform.localScale.y, flashing ? 12 : 8.5f, Time.deltaTime * 5);
			glowScale = Glow.transform.localScale;
			glowScale.y = height;
			Glow.transform.localScale = glowScale;
		}
		
		// The text shows when both visibility flags are set or a flash is running, but a pending
		// reset hides it regardless.
		float newAlpha = Mathf.Lerp(GetComponent<Renderer>().material.color.a, (Visi && Visi2 || flashing) && !textReset ? 1 : 0, Time.deltaTime * 3);
		Color oldColor = GetComponent<Renderer>().material.color;
		oldColor.a = newAlpha;
		GetComponent<Renderer>().material.color = oldColor;
		
		newColor.a = Mathf.Lerp(newColor.a, Visi && Visi2 ? 0.26f : 0, Time.deltaTime * 3);
		finalColor = Color.Lerp(finalColor, flashing ? flashColor : newColor, Time.deltaTime * 5);
		
		Glow.GetComponent<Renderer>().material.SetColor ("_TintColor", finalColor);
		
		if(!MScript.ringsMoving && !MScript.Pivot.GetComponent<Animation>().isPlaying && MScript.selectionSteps > 0 && !MScript.gameWon){
		
			// Target x is plus half the text width when playersTurn is 1 and minus half otherwise.
			float newPos = Mathf.SmoothDamp(transform.position.x, (MScript.playersTurn == 1 ? 1 : -1) * GetComponent<Renderer>().bounds.size.x * 0.5f, ref textVelocity, 0.22f);
			Vector3 textPos = transform.position;
			textPos.x = newPos;
			transform.position = textPos;
		
		}
		
		// flashing stays true for flashTime, 0.3 seconds by default, after wordFound stamps
		// flashStart.
		flashing = Time.time - flashStart < flashTime;
	}
	
	public virtual void  triggerReset (){
		if(textReset){
			int width = 9;
			Vector3 glowScale = Glow.transform.localScale;
			glowScale.x = width;
			Glow.transform.localScale = glowScale;
			
			// Unlike Update, the reset picks its side from User rather than playersTurn.
			float pos = (MScript.User != 0 ? 1 : -1) * GetComponent<Renderer>().bounds.size.x * 0.5f;
			Vector3 textPos = transform.position;
			textPos.x = pos;
			transform.position = textPos;
		}
		textReset = false;
	}
	
	public virtual void  TextReset (){
		textReset = true;
	}
	
	public virtual void  wordFound (){
		flashStart = Time.time;
		flashColor = MScript.playerColors[MScript.User];
		flashColor.a = 0.13f;
	}
	
	public virtual void  setWord ( string word  ){
		(GetComponent(typeof(TextMesh)) as TextMesh).text = word;
	}
	
	public virtual void  setTextOnWin (){
	
		// Goes to the positive side only for player 1, and not while a won online game is loading.
		float pos = (MScript.playersTurn == 1 && (!MScript.online || !MScript.loadingWonGame) ? 1 : -1) * GetComponent<Renderer>().bounds.size.x * 0.5f;
		Vector3 textPos = transform.position;
		textPos.x = pos;
		transform.position = textPos;
		
		float width = GetComponent<Renderer>().bounds.size.x * 8.5f + 6;
		Vector3 glowScale = Glow.transform.localScale;
		glowScale.x = width;
		Glow.transform.localScale = glowScale;
		
		float height = flashing ? 12 : 8.5f;
		glowScale = Glow.transform.localScale;
		glowScale.y = height;
		Glow.transform.localScale = glowScale;
		
	}
	
	public virtual void  Main (){}
}
