using UnityEngine;

/// <summary>
/// Works as one of a group of exclusive choices. A click resets the Head animator's state integer
/// and sprite to 0, marks this item and clears every item in choose. Update mirrors the flag into
/// change.state and shows or hides the direct children.
/// </summary>
public class ChooseItem : MonoBehaviour
{
	public ChangeSprite change;
	public ChooseItem[] choose;
	public ChangeSprite sprite;
	GameObject head;
	bool onTouch;
	void Start () 
	{
		head = GameObject.Find("Head");
	}
	void Update ()
	{
		if(onTouch) {
			change.state = 1;
			foreach(Transform ts in transform) {
				ts.gameObject.renderer.enabled = true;
				ts.gameObject.SetActive(true);
			}
		}else {
			change.state = 0;
			foreach(Transform ts in transform) {
				ts.gameObject.renderer.enabled = false;
				ts.gameObject.SetActive(false);
			}
		}
	}
	void OnMouseDown() {
		head.GetComponentInChildren<Animator>().SetInteger("state", 0);
		sprite.state = 0;
		onTouch = true;
		// choose must not list this item, or this loop would clear the flag that was just set.
		for(int i = 0; i < choose.Length; i ++) {
			choose[i].onTouch = false;
		}
	}
}
