/*
 * Acts as a sound toggle button. Start only picks the sprite from paraGlobal.sound, with sprite[0]
 * for on and sprite[1] for off. A click flips the flag and sets AudioListener.volume to 1 or 0.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	private SpriteRenderer render;
	public Sprite[] sprite;
	void Start () {
		render = GetComponent<SpriteRenderer>();

		if(paraGlobal.sound) {
			render.sprite = sprite[0];
		}
		else {
			render.sprite = sprite[1];
		}


	}

	void OnMouseDown() {
		if(paraGlobal.sound){
			paraGlobal.sound = false;
			render.sprite = sprite[1];
			AudioListener.volume = 0.0f;
		}
		else {
			paraGlobal.sound = true;
			render.sprite = sprite[0];
			AudioListener.volume = 1.0f;
		}	
	}
}
