using UnityEngine;

[System.Serializable]
public class LoadText : MonoBehaviour {
	
	public TextAsset text;
	
	// Use this for initialization
	public void Start () {
		((TextMesh) GetComponent(typeof(TextMesh))).text = text.text;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
