/*
 * Shows a prefix of textString whose length is charsFloat rounded and clamped to the string
 * length, with charsFloat set elsewhere; displayString turns the text renderer on or off.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ChangeTextInAnim : MonoBehaviour
{
	public TextMesh textObj;
	public String textString;
	public bool displayString;
	public int charsToDisplay;
	public float charsFloat;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		charsToDisplay = (int) Mathf.Round(charsFloat);
		if( displayString )
		{
			textObj.GetComponent<Renderer>().enabled = true;
			// The clamp keeps Substring from throwing when the count is negative or past the end.
			textObj.text = textString.Substring(0, Mathf.Clamp(charsToDisplay, 0, textString.Length));
		}
		else
		{
			textObj.GetComponent<Renderer>().enabled = false;
		}
	}

	public virtual void setString( String @string )
	{
		textString = @string;
	}

	public virtual void Main()
	{
	}
}
