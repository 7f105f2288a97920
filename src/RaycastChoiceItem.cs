/*
 * Each frame casts a ray at the point under the mouse. On a press over any collider, every cell
 * not named like it turns white; a matching cell turns red and follows the pointer, keeping its
 * grab offset. It follows until the button is released.
 */
using UnityEngine;

public class RaycastChoiceItem : MonoBehaviour {

	public GameObject[] cell;

	private Vector3 offSet;
	private Vector3 startPosition;
	private Transform objectTransform;

	private bool[] onTouch;
	// Use this for initialization
	void Start () {
		resetColor ();
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit2D hit2D = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero, Mathf.Infinity);
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetButtonDown ("Fire1")) {
			if (hit2D.collider !=null){
				for (int i=0; i< cell.Length; i++){
					// j is reset for each i, so only the matching cell skips the white reset. With
					// cells A, B and C and a hit on B, A and C turn white.
					int j = -1;
					if (hit2D.collider.name.Equals(cell[i].name)){
						j = i;
						objectTransform = hit2D.transform;
						offSet = objectTransform.position - ray.origin;
						hit2D.collider.renderer.material.color = Color.red;
					}
					if (i != j){
						cell[i].renderer.material.color = Color.white;
					}
				}

			}
		} else if (Input.GetButtonUp ("Fire1")) {
			objectTransform = null;
		}
		if (objectTransform) {
			objectTransform.position = new Vector3(ray.origin.x + offSet.x , ray.origin.y + offSet.y , ray.origin.z + offSet.z );
		}
	}

	void resetColor(){
		for (int i =0; i< cell.Length ; i++) {
				cell[i].renderer.material.color = Color.white;
		}
	}

	void chooseItem(){
		for (int i = 0; i < onTouch.Length; i++) {
				onTouch[i] = false;
		}
	}
}
