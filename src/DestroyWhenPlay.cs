using UnityEngine;

/// <summary>
/// On click, destroys the game object and loads the Play1 scene.
/// </summary>
public class DestroyWhenPlay : MonoBehaviour {
	public GameObject game;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseDown() {
		Destroy(game);
		Application.LoadLevel("Play1");
	}
}
