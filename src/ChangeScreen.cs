using UnityEngine;

/// <summary>
/// Switches scene on click, storing the target name in Loading.screenName first.
/// </summary>
public class ChangeScreen : MonoBehaviour {

	public string nameScreen;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseDown() {
		Loading.screenName = nameScreen;
		// While GameManager.counter is 3 or less, each non-Menu switch passes through the Loading
		// scene and raises it by one; after that, scenes load directly.
		if(GameManager.counter <= 3 && nameScreen != "Menu") {
			GameManager.counter ++;	
			Application.LoadLevel("Loading");
		}else {
			
			Application.LoadLevel(nameScreen);
		}
	}
}
