/*
 * A component whose only member, Main, does nothing.
 */
using UnityEngine;

[System.Serializable]
public class TouchHandler : MonoBehaviour
{
	public virtual void  Main (){}
}
