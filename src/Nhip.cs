/*
 * Drags an object with the mouse and, on release, glides it back to where the drag began. Touching
 * a trigger named soi1 to soi16 marks the matching slot in check. From then on, each frame lowers
 * the game entry with the same index and holds it at a small fixed tilt. Once that entry falls
 * below y = -1, it is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Nhip : MonoBehaviour
{

		public GameObject[] game;

		private Vector3 startPosition;
		private Vector3 screenPoint;
		private Vector3 offset;
		private Vector3 beginPosition;
		public bool destroyWhenEndMove = false;
		
		public bool onMove = false;
		
		public bool onStay = false;
		
		public float speedMoveBack = 30.0f;

		public AudioClip mySound;

		public AudioClip colliderSound;

		private bool[] check;

		static Dictionary<string, int> ao;

		// Use this for initialization
		void Start ()
		{

				// One slot per trigger name: index k-1 belongs to soik and to game[k-1].
				check = new bool[16];
		}
		
		// Update is called once per frame
		void Update ()
		{
				for (int i=0; i<game.Length; i++) {
						if (game [i] != null) {
								// After Destroy, Unity makes these entries compare equal to null,
								// which the null checks here and below rely on.
								if (game [i].transform.position.y < -1) {
										Destroy (game [i]);
								}
						}
		
				}
				if (onMove) {
						// beginPosition is taken on mouse down, so release returns the object to
						// where this drag started, not to its scene position.
						transform.position = Vector3.MoveTowards (transform.position, beginPosition, speedMoveBack * Time.deltaTime); 
						if (transform.position == beginPosition) {	
								onMove = false;
								if (destroyWhenEndMove == true) {
										renderer.enabled = false;
								}
								
						}
				}

				for (int i=0; i<check.Length; i++) {
						if (check [i] && game[i] != null) {
								// This step is per frame and not scaled by Time.deltaTime, so at
								// 60 fps a piece sinks 0.6 units a second.
								game [i].transform.position -=  new Vector3 (0, 0.01f);
								game [i].transform.localRotation = Quaternion.Euler( new Vector3(0,0,-0.1f));
						}
				}
		}
		
		void OnTriggerEnter2D(Collider2D collider)
		{
			// Matches on the other collider's GameObject name, and other names play no sound. A
			// slot is only ever set to true, so a touched piece keeps falling.
			switch (collider.name) {
			case "soi1":
				check [0] = true;

				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi2":
				check [1] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi3":
				check [2] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi4":
				check [3] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi5":
				check [4] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi6":
				check [5] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi7":
				check [6] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi8":
				check [7] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi9":
				check [8] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi10":
				check [9] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi11":
				check [10] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi12":
				check [11] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi13":
				check [12] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi14":
				check [13] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi15":
				check [14] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			case "soi16":
				check [15] = true;
				
				AudioSource.PlayClipAtPoint (colliderSound, transform.position);
				break;
			default:
				break;
			}
		    

	   
	}
		
		//OnMouse
		void OnMouseDown ()
		{
	
				beginPosition = transform.position;
				// Stops any glide still running so it does not fight the new drag.
				onMove = false;
				//play sound
				AudioSource.PlayClipAtPoint (mySound, transform.position);
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
			new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
		
		void OnMouseDrag ()
		{
				Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
				transform.position = curPosition;
				
				
		}

		void OnMouseUp ()
		{
				// Starts the glide back toward beginPosition, which Update carries out.
				onMove = true;
		}

		
}
