/*
 * Lays out a scrollable list of tappable items and passes taps to them, with one shared instance.
 * getTool shows a single child group and makes it the scroll target. initList then collects that
 * group's items, sets the scroll bounds with setBox, and places the items end to end with
 * adjust-sized gaps, centred on the target. getTool then shifts the target 10 units and animates
 * it back into place.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class GMContainer_Scroll_Type_One : MoveAndTouchContainerAbstract {
	public bool init;
	float dheight = 0, dlength = 0;
	public float adjust = 0.2f;
	public static GMContainer_Scroll_Type_One current;
	List<ItemsPress> items = new List<ItemsPress>();
	public float drange = 1;
	public GMContainer_Scroll_Type_One()
		: base(){
		
	}
	/// <summary>
	/// The first instance to prepare becomes current, and any later instance destroys its own game
	/// object.
	/// </summary>
	public override void Prepare () {
		if (current == null) {
			current = this;
		}else{
			Destroy(gameObject);
		}
	}

	public override void StartHold () {
		
	}

	public override void Holding () {
		
	}

	public override void FinishHold () {
	}

	public override void OnPressed () {
		Vector3 mousePos = getMousePos();
		for(int i = 0;i<items.Count;i++){
			if(check(mousePos, items[i].getPos())){
				items[i].OnPressed();
				break;
			}
		}
	}
	/// <summary>
	/// Returns true only when the pointer lies strictly inside a square of half-width drange around
	/// the target; z is ignored.
	/// </summary>
	public bool check(Vector3 mouse, Vector3 target){
		if(mouse.x<target.x + drange && mouse.x>target.x - drange){
			if(mouse.y<target.y + drange && mouse.y>target.y - drange){
				return true;
			}
		}

		return false;
	}

	public void initList(){
		items.Clear();
		dlength = 0;
		// Half a gap back, so gaps fall only between items and the row is centred.
		dheight = -adjust/2;
		// Only active grandchildren of active children are collected, in hierarchy order.
		foreach (Transform child in transform) {
			if(child.gameObject.activeSelf){
				foreach (Transform subitem in child) {
					GameObject content = subitem.gameObject;
					if(content.activeSelf){
						items.Add(content.GetComponent<ItemsPress>());
					}
				}
			}
		}
		if(init){
			if(type == SCROLLTYPE.VERTICAL){
				for(int i = 0;i<items.Count;i++){
					dlength += items[i].getSizeY()+adjust;
				}
				dlength-=adjust;
				setBox(lengthOfScroll/2-dlength/2, -lengthOfScroll/2+dlength/2);
				// With sizes 2 and 4 and adjust 0.2, dlength is 6.2 and dheight steps -0.1, 1.0,
				// 2.1, 4.2, so the centres sit at +2.1 and -1.1 from the target, leaving a 0.2 gap
				// between the items.
				for(int i = 0;i<items.Count;i++){
					dheight+=items[i].getSizeY()/2+adjust/2;
					items[i].setPos(new Vector3(target.position.x, target.position.y-dheight+dlength/2, target.position.z));
					dheight+=items[i].getSizeY()/2+adjust/2;
				}
			}else{
				dlength = 0;
				for(int i = 0;i<items.Count;i++){
					dlength += items[i].getSizeX()+adjust;
				}
				dlength-=adjust;
				setBox(lengthOfScroll/2-dlength/2, -lengthOfScroll/2+dlength/2);
				for(int i = 0;i<items.Count;i++){
					dheight+=items[i].getSizeX()/2+adjust/2;
					items[i].setPos(new Vector3(target.position.x+dheight-dlength/2, target.position.y, transform.position.z));
					dheight+=items[i].getSizeX()/2+adjust/2;
				}
			}

		}
	}
	/// <summary>
	/// i counts children from 1, so an i outside that range deactivates every child and leaves
	/// target unchanged.
	/// </summary>
	public void getTool(int i){
		int j = 0;
		foreach(Transform child in transform){
			j++;
			if(j!=i){
				child.gameObject.SetActive(false);
			}else{
				child.gameObject.SetActive(true);
				target = child;
			}
		}
		initList();
		if(type == SCROLLTYPE.VERTICAL){
			target.transform.position+=Vector3.up*10;
			Animation(target.transform.position-Vector3.up*10);
		}else{
			target.transform.position+=Vector3.left*10;
			Animation(target.transform.position-Vector3.left*10);
		}
	}
}
