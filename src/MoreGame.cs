using UnityEngine;

public class MoreGame : MonoBehaviour {
	
	public string myURL = "https://play.google.com/store/apps/developer?id=Example+Studio&hl=en";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the store page outside the game on each click. Nothing here stops repeated opens.
	/// </summary>
	void OnMouseDown(){
		Application.OpenURL(myURL);
	}
}
