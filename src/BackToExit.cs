using UnityEngine;

public class BackToExit : MonoBehaviour {

	GameManager _gm;
	
	// Use this for initialization
	void Start () {
		_gm = FindObjectOfType<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back key arrives as KeyCode.Escape, so this quits.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
