using UnityEngine;

/// <summary>
/// Drives a draggable piece that sticks to the LeftEye or RightEye trigger it overlaps, unless the
/// peer in dua already holds that eye. On release, onMove pulls it toward its starting local
/// position while it also sinks 0.1 units a frame. Once it falls to y -3 it jumps to beginPosition.
/// It is visible only while Tools sits between x 24 and 26.
/// </summary>
public class DuaChuot : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 startPosition;
	public Vector3 beginPosition;
	float speedMoveBack = 10f;
	bool destroyWhenEndMove;
	public bool onMove;
	public bool onStayLeft;
	public bool onStayRight;

	public AudioClip mySound;
	 public ChangeSprite change;
	GameObject leftEye;
	GameObject rightEye;
	GameObject tools;
	GameObject dia;
	int count;
	public DuaChuot dua;
	void Start()
	{
		startPosition = transform.localPosition;
		leftEye = GameObject.Find("LeftEye");
		rightEye = GameObject.Find("RightEye");
		tools = GameObject.Find("Tools");
		dia = GameObject.Find("Dia");
	}
	void Update()
	{
		renderer.enabled = true;
		if (onMove == true)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, startPosition, speedMoveBack * Time.deltaTime);
			
			// Arrival is judged against beginPosition, not the return target; when reached, the
			// eye flags and sprite reset.
			if (transform.localPosition == beginPosition) {
				onStayLeft = false;
				onStayRight = false;
				change.state = 0;
				if (destroyWhenEndMove == true)
					renderer.enabled = false;
				onMove = false;
			}
			transform.position -= new Vector3(0, 0.1f, 0 );
		}
		// A zero beginPosition turns this jump off.
		if(transform.position.y <= -3 && beginPosition != Vector3.zero) {
			transform.position = beginPosition;
		}
		
		// This runs after the return step, so a piece released on a free eye is held there while
		// its flag stays set.
		if(onStayLeft && !dua.onStayLeft) {
			transform.position = leftEye.transform.position;
		}
		if(onStayRight && !dua.onStayRight) {
			transform.position = rightEye.transform.position;
		}
		// For example, with Tools at x 25 the piece is shown; at 23 or 27 it is hidden and
		// released from both eyes.
		if(tools.transform.position.x < 24 || tools.transform.position.x > 26) {
			onStayLeft = false;
			onStayRight = false;
			renderer.enabled = false;
		}else if(tools.transform.position.x >= 24) {
			if(tools.transform.position.x <= 26) {
				renderer.enabled = true;
			}
		}
	}
	void OnMouseUp ()
	{
		onMove = true;
	}
	void OnMouseDown() {
		// count only goes from 0 to 1, on the first press made while the piece is on neither eye.
		if(!onStayLeft && !onStayRight && count < 1) {
			count ++;
		}
		onMove = false;
		AudioSource.PlayClipAtPoint(mySound, transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	
	void OnMouseDrag() {
		Vector3 curScreenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPosition) + offset;
		
		transform.position = curPosition;
		
		if (Vector3.Distance(startPosition, transform.position) >= 0.1f) {
			change.state = 1;
		}
	}
	void OnTriggerEnter2D(Collider2D collider) {
		switch (collider.gameObject.name) {
		case "LeftEye":
			{
				onStayLeft = true;
				break;
			}
		case "RightEye":
			{
				onStayRight = true;
				break;
			}
		}
	}
	void OnTriggerExit2D(Collider2D collider) {
		switch (collider.gameObject.name) {
		case "LeftEye":
			{
				onStayLeft = false;
				break;
			}
		case "RightEye":
			{
				onStayRight = false;
				break;
			}
		}
	}
}
