using UnityEngine;

public class Lost : MonoBehaviour {

	private GameObject shower;
	private Color color;
	// Use this for initialization
	void Start () {
		shower = GameObject.Find ("Shower");

		color = renderer.material.color;

		color.a = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha drops 0.1 per frame, so from 1 the object is destroyed after about 10 frames,
		// whatever the frame rate.
		color.a -= 0.1f;
		renderer.material.color = color;
		if (renderer.material.color.a <= 0.0) {
						Destroy (gameObject);
		}
	}
}
