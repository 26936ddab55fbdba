/*
 * Applies the Inspector-set sorting layer name and order to this object's renderer once, at start.
 */
using UnityEngine;

[System.Serializable]
public class SortingOrder : MonoBehaviour
{
	public int Order;
	public string Name;
	public virtual void  Start ()
	{
		GetComponent<Renderer>().sortingLayerName = Name;
		GetComponent<Renderer>().sortingOrder = Order;
	}
	
	public virtual void  Update (){}
	
	public virtual void  Main (){}
}
