using UnityEngine;

public class OnOffAudio : MonoBehaviour {

	private bool soundEnable;

	private ChangeSprite myS;

	// Use this for initialization
	void Start () {
		soundEnable = true;
		myS = GetComponent<ChangeSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Applied every frame, so the global volume and the sprite always follow the flag,
		// overriding any other change to AudioListener.volume.
		if (soundEnable) {
			myS.state = 0;
			AudioListener.volume = 1;
		} else {
					myS.state = 1;
					AudioListener.volume = 0;
		}
	}

	void OnMouseDown(){
		soundEnable = !soundEnable;
	}
}
