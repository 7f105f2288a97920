/*
 * Restarts this object's animation and resets its ChangeSprite state.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour {

	private  ChangeSprite changeEyeRight;
	private ChangeSprite changeEyeLeft;
	private GameObject leftEye;
	private GameObject rightEye;
	
	// Use this for initialization
	void Start () 
	{
		leftEye = GameObject.Find ("LeftEyeBound");
		rightEye = GameObject.Find ("RightEyeBound");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void changeState()
	{
		// Layer -1 picks the first state named DrawNull on any layer, and time 0.0 restarts it
		// from its beginning.
		gameObject.GetComponent<Animator> ().Play("DrawNull", -1, 0.0f);
		gameObject.GetComponent<ChangeSprite>().state = 0;
	}
}
