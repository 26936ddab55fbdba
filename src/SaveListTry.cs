using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saves a list of strings with Easy Save 2 under a "file?tag=name" path.
/// </summary>
[System.Serializable]
public class SaveListTry : MonoBehaviour
{
	public static void SaveStringList(List<string> list, string path)
	{
		ES2.Save(list, path);
	}
}
