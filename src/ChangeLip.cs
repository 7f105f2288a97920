/*
 * A click hides this option's button, plays the draw animation and shows the choice at once on
 * changeDraw. After 150 frames the choice is applied to changeLip and ShowEmily.state slot 5.
 * Peers in gameObj are shown again and their countdowns cancelled, so only the last click applies.
 */
using UnityEngine;
 
public class ChangeLip : MonoBehaviour
{

	SpriteRenderer render;
	public int state;
	public GameObject[] gameObj;
	public ChangeSprite changeLip, changeDraw;
	public Animator draw;
	Vector3 startPosition;
	public string animationName;
	public AudioClip choose;
	public AudioClip colliderSound;
	public int count;
	 public bool check;
	bool onStay;
	float comeBack = 5;
	void Start ()
	{

	}

	void Update ()
	{
		if(check) {
			count++;
		}
		if(count >= 150) {
			changeLip.state = state;
			ShowEmily.state[5] = state;
			renderer.enabled = true;
			count = 0;
			check = false;
		}
		// Update increments count before this test, so a button with a running countdown stays
		// hidden, while idle ones with count 0 are shown.
		if(count == 0) {
			renderer.enabled = true;
		}
	}
	void OnMouseDown() {
		check = true;
		draw.Play(animationName,-1,0);
		count = 0;
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		changeDraw.state = state;
		renderer.enabled = false;
		print(state);
		for (int a = 0; a < gameObj.Length; a ++) {
			gameObj[a].renderer.enabled = true;
			gameObj[a].GetComponent<ChangeLip>().check = false;
			gameObj[a].GetComponent<ChangeLip>().count = 0;
		}
	}
}
