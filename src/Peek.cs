using UnityEngine;

/// <summary>
/// The peek button of an online game, shown once the match is over.
/// </summary>
[System.Serializable]
public class Peek : MonoBehaviour
{
	public void forceAppear () {
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
	}
}
