// Stand-in for the social post plug-in (Poster): records the post it is given and prints it.
using System;
using UnityEngine;

public class Poster : MonoBehaviour
{
	public string lastPost;

	public void PostFacebookImage(string message, string link, Texture2D image)
	{
		lastPost = message;
		Console.WriteLine("[post] " + message + " " + link);
	}
}
