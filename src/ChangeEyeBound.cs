/*
 * Copies this item's state onto the right and left ChangeSprites and plays the choose sound. A
 * click changes only state. Pressed also writes status and records the value in ShowEmily.state
 * slots 6 and 7.
 */
using UnityEngine;

public class ChangeEyeBound : ItemsPress
{
	
	SpriteRenderer render;
	public int state;
	public ChangeSprite changeEyeRight;
	public ChangeSprite changeEyeLeft;
	Vector3 startPosition;
	public AudioClip choose;
	public AudioClip colliderSound;
	int count;
	bool check;
	bool onStay;
	float comeBack = 5;
	void Start ()
	{
	
	}
	
	void Update ()
	{
	}

	void OnMouseDown() {
		changeEyeRight.state = state;
		changeEyeLeft.state = state;
		
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
	}
	
	public Vector3 getPos() {
		return transform.position;
	}
	public override void Pressed ()
	{
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		changeEyeRight.state = state;
		changeEyeLeft.state = state;
		changeEyeRight.status = state;
		changeEyeLeft.status = state;
		ShowEmily.state[6] = state;
		ShowEmily.state[7] = state;
		print(state);
	}
	/// <summary>
	/// Returns the width of the sprite's whole texture divided by 100, using a renderer cached on
	/// first use; for example, 300 pixels gives 3.
	/// </summary>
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
