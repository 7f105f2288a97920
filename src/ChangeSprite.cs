using UnityEngine;

/// <summary>
/// Redraws sprites[state] every frame, so other scripts switch the picture just by writing state,
/// which must be a valid index.
/// </summary>
public class ChangeSprite : MonoBehaviour
{
	public Sprite[] sprites;
	public int state;
	public int status;
	SpriteRenderer spriteRender;
	void Awake() {
	
	}
	void Start ()
	{
		spriteRender = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
		spriteRender.sprite = sprites[state];
	}
}
