using UnityEngine;

public class AutoScaleGuitext : MonoBehaviour {
	
	public float myAspect = 1.6666666f;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Scales from 22 at an 800-pixel-wide screen, so 1600 pixels gives 44.
		guiText.fontSize = Mathf.RoundToInt(22 * Screen.width / 800f);
	}
}
