using UnityEngine;

public class Exit : MonoBehaviour {

	public	GameObject		gameObj;
	public GameObject		gui;
	public Camera		camera;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides the given object and sends the camera behind others at depth -6, then shows the GUI
	/// renderer.
	/// </summary>
	void OnMouseDown(){	
		gameObj.SetActive (false);
		camera.depth = -6;
		gui.renderer.enabled = true;
	}
}
