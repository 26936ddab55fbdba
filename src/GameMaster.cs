using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class GameMaster : MonoBehaviour
{
	public int levelOfPlay;

	public GameMaster()
	{
	}
	
	public virtual void Start()
	{
		DontDestroyOnLoad(this);
	}
	
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
