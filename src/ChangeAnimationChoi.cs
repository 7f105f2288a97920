using UnityEngine;

public class ChangeAnimationChoi : MonoBehaviour {

	private GameObject choiQuet;
	private GameObject choi;
	
	// Use this for initialization
	void Start () 
	{
		// Both objects must exist by these names at Start, or updateAnimation fails.
		choiQuet = GameObject.Find ("Choi");
		choi = GameObject.Find ("ChoiOnBox");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void updateAnimation()
	{
		// Restarts DrawNull from time 0, resets state, and shows the box object.
		choiQuet.GetComponent<Animator> ().Play("DrawNull", -1, 0.0f);
		choiQuet.GetComponent<ChangeSprite>().state = 0;
		choi.renderer.enabled = true;
	}
}
