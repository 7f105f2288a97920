using UnityEngine;

public class OpenUrl : MonoBehaviour {
	
	private ChangeSprite change;
	public string myURL = "http://www.studio.example";
	// Use this for initialization
	void Start () {
		change = GetComponent<ChangeSprite>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The pressed look shows while held. The page opens only on release, then the normal look
	/// returns.
	/// </summary>
	void OnMouseDown(){
		change.state = 1;
	}
	void OnMouseUp(){
		Application.OpenURL(myURL);
		change.state = 0;
	}
}
