using UnityEngine;

/// <summary>
/// Drives a draggable pad that leaves DuaChuot pieces on the eyes. The first drag step past 0.1
/// units spawns one at LeftEye, and each entry into the RightEye trigger spawns one there. Like
/// DuaChuot, the pad sticks to an eye it overlaps unless dua holds that eye. On release it slides
/// back in world space to where it was picked up.
/// </summary>
public class DuaTrenMat : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 startPosition;
	float speedMoveBack = 10f;
	bool destroyWhenEndMove;
	public bool onMove;
	public bool onStayLeft;
	public bool onStayRight;

	public AudioClip mySound;
	 public ChangeSprite change;
	GameObject leftEye;
	GameObject rightEye;
	public GameObject duaChuot;
	public DuaChuot dua;
	void Start()
	{
		leftEye = GameObject.Find("LeftEye");
		rightEye = GameObject.Find("RightEye");
		
	}
	void Update()
	{
		if (onMove == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, startPosition, speedMoveBack * Time.deltaTime);
			
			// Reaching the start clears change.state to 0, which lets the next drag spawn a piece
			// again.
			if (transform.position == startPosition) {
				onStayLeft = false;
				onStayRight = false;
				change.state = 0;
				onMove = false;
				if (destroyWhenEndMove == true)
					renderer.enabled = false;
			}
		}
		// This is applied after the return step, so a pad released on an eye stays there while the
		// flag is set.
		if(onStayLeft && !dua.onStayLeft) {
			transform.position = leftEye.transform.position;
		}
		if(onStayRight && !dua.onStayRight) {
			transform.position = rightEye.transform.position;
		}
	}
	void OnMouseUp ()
	{
		onMove = true;
	}
	void OnMouseDown() {
		// Only a press made away from both eyes moves the return point, so lifting the pad off an
		// eye still sends it back to its earlier spot.
		if(!onStayLeft && !onStayRight) {
			startPosition = transform.position;
		}
		onMove = false;
		AudioSource.PlayClipAtPoint(mySound, transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	
	void OnMouseDrag() {
		Vector3 curScreenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPosition) + offset;
		
		transform.position = curPosition;
		
		// Spawns one DuaChuot at the left eye on the first drag frame past 0.1 units; change.state
		// goes back to 0 when the pad is home again.
		if (Vector3.Distance(startPosition, transform.position) >= 0.1f && change.state == 0) {
			change.state = 1;
			Instantiate(duaChuot, leftEye.transform.position, leftEye.transform.rotation);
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
				Instantiate(duaChuot, rightEye.transform.position, rightEye.transform.rotation);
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
