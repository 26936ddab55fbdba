/*
 * Component with empty Start and Update; attaching it changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public partial class DisableSlots : MonoBehaviour
{
	public DisableSlots()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
