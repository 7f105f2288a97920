/*
 * A click hides this button, restarts draw's animation and applies state to changeSprite at once.
 * The same value goes to the right eye after 120 frames and to the left eye at 280. The click also
 * shows the gameObj peers and stops their countdowns, so only the last click takes effect.
 */
using UnityEngine;
 
public class ChangeSpriteOfAnimation : MonoBehaviour
{

	SpriteRenderer render;
	public int state;
	public GameObject[] gameObj;
	public ChangeSprite changeEyeRight, changeEyeLeft, changeSprite;
	public Animator draw;
	Vector3 startPosition;
	public string animationName;
	public AudioClip choose;
	public AudioClip colliderSound;
	public GameObject left;
	public GameObject right;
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
			// This is rewritten on every frame from 121 to 279. At 60 frames per second the right
			// eye changes after two seconds and the left after about 4.7 seconds.
			if(count > 120) {
			changeEyeRight.state = state;			
			}
		}
		if(count >= 280) {
			changeEyeLeft.state = state;
			renderer.enabled = true;
			count = 0;
			check = false;
		}
		if(count == 0) {
			renderer.enabled = true;
		}
	}
	void OnMouseDown() {
		check = true;
		draw.Play(animationName, -1, 0);
		count = 0;
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		changeSprite.state = state;
		renderer.enabled = false;
		print(state);
		for (int a = 0; a < gameObj.Length; a ++) {
			gameObj[a].renderer.enabled = true;
			gameObj[a].GetComponent<ChangeSpriteOfAnimation>().check = false;
			gameObj[a].GetComponent<ChangeSpriteOfAnimation>().count = 0;
			
		}
	}
}
