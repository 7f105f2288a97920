using UnityEngine;

public class next : MonoBehaviour {
	public string screenName;	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnMouseDown()
	{
		// screenName must name a scene added to the build settings.
		Application.LoadLevel (screenName);		
	
	}
}
