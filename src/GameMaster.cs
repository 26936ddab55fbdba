/*
 * Holds levelOfPlay on an object kept alive across scene loads.
 */
using System;
using UnityEngine;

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
