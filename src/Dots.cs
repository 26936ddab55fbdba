using UnityEngine;

/// <summary>
/// One dot per page as children; the dot of the current page is lit, the others dimmed.
/// </summary>
[System.Serializable]
public class Dots : MonoBehaviour
{
	public int currentPage;
	public Color onColor = Color.white;
	public Color offColor = new Color(1, 1, 1, 0.3f);

	public void Update () {
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).GetComponent<Renderer>().material.color = (i == currentPage) ? onColor : offColor;
	}
}
