using UnityEngine;

public class CamareAutoFull : MonoBehaviour {
	
	public float myAspect = 0.6f;
	
	// Use this for initialization
	void Start () {
		// Forces a 0.6 width-to-height ratio, e.g. 600 by 1000, on any screen.
		Camera.main.aspect = myAspect;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
