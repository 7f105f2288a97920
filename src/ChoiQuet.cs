using UnityEngine;

/// <summary>
/// Makes an object draggable. Pressing it plays a scale animation and lets fillColor clear.
/// Dragging it 0.2 local units or more plays the ChoiQuet animation and sets change1 and change2 to
/// state 1. Releasing sets them back to 0, stops clearing and slides the object back to the local
/// position where it was pressed.
/// </summary>
public class ChoiQuet : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 startPosition;
	Vector3 beginPosition;
	public float speedMoveBack = 10f;
	public bool destroyWhenEndMove;
	public bool onMove;
	public bool onStay;

	public AudioClip mySound;
	 public bool check;
	 public ScanMatna fillColor;
	Animator myAnimator;
	public ChangeSprite change1, change2;
	
	void Start()
	{
		// Taken again in OnMouseDown, in local space like Update's return, whatever the parent's
		// offset.
		startPosition = transform.localPosition;
		myAnimator = GetComponent<Animator>();
	}
	void Update()
	{
		beginPosition = transform.position;
		
		if (onMove == true)
		{
			// At speedMoveBack 10, a point 2 units away is reached in 0.2 seconds. MoveTowards
			// lands exactly on the target, so the equality test below ends the return.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, startPosition, speedMoveBack * Time.deltaTime);
			
			if (transform.localPosition == startPosition) {
				onMove = false;
				myAnimator.Play("Empty", -1, 0);
				if (destroyWhenEndMove == true)
					renderer.enabled = false;
			}
		}
	}
	void OnMouseDown()
	{
		myAnimator.Play("ChoiQuetScale", -1, 0);
		startPosition = this.transform.localPosition;
		fillColor.setCanClear(true);
		check = true;
		onMove = false;
		AudioSource.PlayClipAtPoint(mySound, transform.position);
		// The offset between the object and the pointer keeps the grab point under the cursor
		// while dragging.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	
	}
	
	
	void OnMouseDrag() {
		Vector3 curScreenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPosition) + offset;
		
		transform.position = curPosition;
		
		if (Vector3.Distance(transform.localPosition, startPosition) >= 0.2f) {
			// Without a time, a state already playing goes on instead of starting again.
			myAnimator.Play("ChoiQuet");
			change1.state = 1;
			change2.state = 1;
		}
	}
	void OnMouseUp() {
		change1.state = 0;
		change2.state = 0;
		onMove = true;
		fillColor.setCanClear(false);
	}	 
}
