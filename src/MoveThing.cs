/*
 * Makes an object draggable with the mouse while erasing is switched on. A press enables clearing
 * on erase, plays mySound and starts every MoveThing in moveThing gliding back to its start
 * position at speedMoveBack. Releasing turns clearing off again.
 */
using UnityEngine;

public class MoveThing : MonoBehaviour
{

		private Vector3 screenPoint;
		private Vector3 offset;
		private Vector3 startPosition;

		private Vector3 beginPosition;
		public bool destroyWhenEndMove = false;

		public bool onMove = false;

		public bool onStay = false;

		public float speedMoveBack = 30.0f;

		public MoveThing[] moveThing;

		public AudioClip mySound;

		public bool check = false ;

		public CanErase erase;

		void Start ()
		{
			
				startPosition = transform.position;
		}
	
		// Update is called once per frame
		void Update ()
		{
				beginPosition = transform.position;
				if (onMove) {

						transform.position = Vector3.MoveTowards (transform.position, startPosition, speedMoveBack * Time.deltaTime); 
						// MoveTowards lands exactly on its target once it is within one step, so
						// this equality check does end the glide.
						if (transform.position == startPosition) {
								onMove=false;
								if (destroyWhenEndMove == true) {
										renderer.enabled = false;
								}
			
						}
				}
		
		}
	
		//OnMouse
		void OnMouseDown ()
		{
		erase.setCanClear(true);  //Set Has Erase
				check = true;
				for (int i=0; i< moveThing.Length; i++) {

						moveThing [i].onMove = true;
						
				}
				onMove = false;
				//play sound
				AudioSource.PlayClipAtPoint (mySound, transform.position);
				// Stores the gap between the object and the pointer, so a drag keeps the grab
				// point under the cursor. screenPoint keeps its default z of 0.
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
		new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	
		void OnMouseDrag ()
		{
				Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
				transform.position = curPosition;
				
		
		}

		void OnMouseUp(){
		erase.setCanClear(false);
		}
	
}
