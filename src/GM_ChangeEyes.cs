/*
 * Gathers ChangeEyes items from the first child's active children and, when init is set, lines
 * them up with gaps of twice adjust. OnPressed gives the press to the first listed item whose
 * position is within 0.5 units of the pointer in x and y.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GM_ChangeEyes : MoveAndTouchContainerAbstract {
	public bool init = false;
	private List<ChangeEyes> items = new List<ChangeEyes> ();
	private float dheight = 0;
	public float adjust = 0.2f;

	private float drange = .5f;
	
	public override void Prepare () {
		initList();
	}
	
	public override void StartHold () {
		
	}
	
	public override void Holding () {
		
	}
	
	public override void FinishHold () {
		
	}
	public override void OnPressed ()
	{
		Vector3 mouse = getMousePos ();

		Debug.Log (items.Count);
		for (int i = 0; i < items.Count; i++) {
			// Items are tested in list order and the break stops at the first hit, so overlapping
			// items favour the earlier child.
			if(check(mouse,items[i].getPos())){

				items[i].OnPressed();
				break;
			}
		}
	}

	public bool check(Vector3 mouse,Vector3 target){
		if(mouse.x<target.x + drange && mouse.x>target.x - drange 
		   && mouse.y<target.y + drange && mouse.y>target.y - drange){
			return true;		
		}
		return false;
	}
	
	
	public void initList(){
		items.Clear ();
		foreach (Transform child in transform) {
			foreach (Transform child2 in child) {
				GameObject item = child2.gameObject;
				if (item.activeSelf) {
					items.Add (item.GetComponent<ChangeEyes> ());
				}
			}
			break;
		}

		if (init) {
			if (type == SCROLLTYPE.VERTICAL) {
				for (int i = 0; i < items.Count; i++) {
					dheight+=items [i].getSizeY()/2 + adjust;
					items [i].setPos(new Vector3(target.position.x,target.position.y-dheight,target.position.z));
					dheight+=items [i].getSizeY()/2 + adjust;
				}
			}else{
				for (int i =0;i<items.Count;i++){
					dheight+=items [i].getSizeX()/2 + adjust;
					// Horizontal rows start from this object's position, not target's; e.g. width
					// 2 with adjust 0.2 puts the first item 1.2 to the right.
					items [i].setPos(new Vector3(transform.position.x + dheight,transform.position.y,transform.position.z));
					dheight+=items [i].getSizeX()/2 + adjust;
				}
			}
			
		}
	}
}
