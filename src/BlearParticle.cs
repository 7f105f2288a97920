using UnityEngine;

public class BlearParticle : MonoBehaviour {

	private Color color;
	
	// Use this for initialization
	void Start () {
		color = particleSystem.startColor;
		color.a = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Alpha drops 0.1 each frame and wraps back to 1 below.
		color.a -= 0.1f;
		particleSystem.startColor = color;
		
		if(color.a <= 0.0f)
		{
			color.a = 1.0f;
		}
	}
}
