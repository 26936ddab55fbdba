/*
 * Builds share texts for mail, Facebook and Twitter from the score display and the first player's
 * words. Each coroutine hides the three share buttons, waits for the end of the frame, shows them
 * again and then composes its text into testText; only Facebook hands its text on, to Poster.
 * GetWords needs the MasterScript reference that Start looks up.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Social : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public TextMesh pointsDisplay;
	public TextMesh WordDisplay;
	public Poster Post;
	public string testText;
	public GameObject twitter;
	public GameObject facebook;
	public GameObject mail;
	public virtual void  Start ()
	{
		Master = GameObject.Find("MasterScript");
		MScript = Master.GetComponent<MasterScript>();
	}
	
	public virtual void  Update (){}
   public virtual IEnumerator  Mail (){
      twitter.GetComponent<Renderer>().enabled = false;
 	  facebook.GetComponent<Renderer>().enabled = false;
 	  mail.GetComponent<Renderer>().enabled = false;
       // Waiting for the end of the frame lets one frame render with the buttons hidden before
       // they are turned back on.
       yield return new WaitForEndOfFrame();
		 
		twitter.GetComponent<Renderer>().enabled = true;
 	  facebook.GetComponent<Renderer>().enabled = true;
 	  mail.GetComponent<Renderer>().enabled = true;
	    // GetWords puts a space before every word, so two words give My words: CAT DOG.
	    String thePost = "My words:" + GetWords() + ".";
		testText = thePost;
	}
   public virtual IEnumerator  Facebook (){
      Texture2D screenCap = null;
      twitter.GetComponent<Renderer>().enabled = false;
 	  facebook.GetComponent<Renderer>().enabled = false;
 	  mail.GetComponent<Renderer>().enabled = false;
       yield return new WaitForEndOfFrame();
		 
		twitter.GetComponent<Renderer>().enabled = true;
 	  facebook.GetComponent<Renderer>().enabled = true;
 	  mail.GetComponent<Renderer>().enabled = true;
	    String thePost = "Just scored " + pointsDisplay.text + " points in Letterswirl. My words:" + GetWords() + ".";
		testText = thePost;
	    Post.PostFacebookImage(thePost,"www.game-site.example",screenCap);
	}

   public virtual IEnumerator  Twitter (){
      twitter.GetComponent<Renderer>().enabled = false;
 	  facebook.GetComponent<Renderer>().enabled = false;
 	  mail.GetComponent<Renderer>().enabled = false;
       yield return new WaitForEndOfFrame();
		twitter.GetComponent<Renderer>().enabled = true;
 	  facebook.GetComponent<Renderer>().enabled = true;
 	  mail.GetComponent<Renderer>().enabled = true;
	   String thePost = "#Letterswirl Scored " + pointsDisplay.text + " points. Words: " + GetWords() + ".";
        // Long posts are cut to at most 133 characters plus three dots: a 140-character post
        // becomes 136, while a 131-character one keeps all 131 and still gains the dots.
        if(thePost.Length > 130){
        	thePost = thePost.Substring(0,Mathf.Min(133, thePost.Length));
        	thePost = thePost + "...";
        }
		testText = thePost;
	}

	
	public virtual String  GetWords (){
	String[,] WordArray = MScript.Players[0].GetComponent<PlayerScript>().allWords;
	String joinedWords = null;
			// Walks a fixed 10 by 20 grid, so allWords must be at least that size; null or empty
			// slots are skipped and a grid with no words returns null.
			for(int h =0; h<10; h++)
			{
			for(int s =0; s<20; s++)
			{
				if(!System.String.IsNullOrEmpty(WordArray[h,s]))
				{
				String curWord = WordArray[h,s];
				joinedWords += " " + curWord.ToUpper();
				}
			}
			}
	return joinedWords;
	}
	
	public virtual void  Main (){}
}
