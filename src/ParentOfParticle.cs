using UnityEngine;

public class ParentOfParticle : MonoBehaviour {

	private int count;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


		// Counts frames, not seconds: 200 frames is about 3.3 s at 60 fps.
		count++;
		if (count >= 200) {
						Destroy (gameObject);
				}
	
	}
}
