/*
 * Gathers the first player's found words into one upper-case string and passes it by SendMessage
 * to a stringReceived handler on this same object.
 */
using UnityEngine;

[System.Serializable]
public class GetWordsJS : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public virtual void  Start (){
	Master = GameObject.Find("MasterScript");
	MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
	}
	
	public virtual void  Update (){}
	
	public virtual void  GetWords ()
	{
	string[,] WordArray = MScript.Players[0].GetComponent<PlayerScript>().allWords;
	// Stays null when no slot holds a word; otherwise each word adds a leading space, so cat and
	// dog give " CAT DOG".
	string joinedWords = null;
			for(int h=0; h<10; h++)
			{
			for(int s=0; s<20; s++)
			{
				if(!System.String.IsNullOrEmpty(WordArray[h,s]))
				{
				string curWord = WordArray[h,s];
				joinedWords += " " + curWord.ToUpper();
				}
			}
			}
	SendMessage("stringReceived", joinedWords);
	}
	
	public virtual void  Main (){}
}
