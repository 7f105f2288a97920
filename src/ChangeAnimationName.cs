using UnityEngine;

public class ChangeAnimationName : MonoBehaviour {
	
	private ChangeSprite change;
	private GameObject lip;
	
	// Use this for initialization
	void Start () 
	{
		lip = GameObject.Find ("DrawLip");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void changeAnimationState()
	{
		// Restarts DrawNull from time 0 and resets ChangeSprite.state to 0. Both components must
		// be on this object.
		gameObject.GetComponent<Animator> ().Play("DrawNull", -1, 0.0f);
		gameObject.GetComponent<ChangeSprite>().state = 0;
	}
}
