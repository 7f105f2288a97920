/*
 * Pressed hides the ChoiOnBox renderer, restarts the Choi animation and arms the frame counter
 * that Update advances. The counter then applies state to two ChangeSprites on a delay, the right
 * one first and the left later. Each change is also recorded in ShowEmily.state slots 13 and 14. A
 * plain click only plays the sound.
 */
using UnityEngine;

public class ChangeFair : ItemsPress
{
	
	SpriteRenderer render;
	public int state;
	public ChangeSprite changeEyeRight;
	public ChangeSprite changeEyeLeft;
	Vector3 startPosition;
	public AudioClip choose;
	public AudioClip colliderSound;
	GameObject choi;
	GameObject choiOnBox;
	int counter;
	int count;
	bool check;
	bool onStay;
	float comeBack = 5;
	void Start ()
	{
		choi = GameObject.Find("Choi");
		choiOnBox = GameObject.Find("ChoiOnBox");
	}
	
	void Update ()
	{
		if(check) {
			counter++;
		}
		// Frame counts, not seconds, so the delay depends on frame rate.
		if(counter >= 60) {
			// Runs on every frame from 60 to 139, rewriting the same values. At 60 frames per
			// second the right side changes after one second and the left after about 2.3 seconds.
			changeEyeRight.state = state;
			ShowEmily.state[13] = state;
		}
		if(counter >= 140) {
			changeEyeLeft.state = state;
			ShowEmily.state[14] = state;
			counter = 0;
			check = false;
		}
	}

	void OnMouseDown() {
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
	}
	
	public Vector3 getPos() {
		return transform.position;
	}

	public override void Pressed ()
	{
		choiOnBox.renderer.enabled = false;
		choi.GetComponent<Animator>().Play("Choi",-1,0);
		counter = 0;
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		print(state);
		check = true;
	}
	public float getSizeX() 
	{
		if (render == null) {
			render = GetComponent<SpriteRenderer>();
		}
		return render.sprite.texture.width * 1.0f / 100;
	}
	
	public float getSizeY() 
	{
		if (render == null) {
			render = GetComponent<SpriteRenderer>();
		}
		return render.sprite.texture.height * 1.0f / 100;
	}
	
	public void setPos(Vector3 v) 
	{
		transform.position = v;
	}
}
