using UnityEngine;

//CacularScreenResolution
public class ScaleGuiText : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Size 30 at 800 px wide, scaling linearly: 1600 px gives 60 and 480 px gives 18.
		guiText.fontSize = Mathf.RoundToInt(30 * Screen.width / 800f);
	}
}
