/*
 * Lays out pressable items and routes mouse presses to them. getTool(i) shows only the i-th child
 * group, makes it the target and calls initList. initList collects the active ItemsPress under the
 * active groups and, when init is set, lines them up along the scroll axis. OnPressed sends the
 * press to the first collected item whose box contains the mouse.
 */
using System.Collections.Generic;
using UnityEngine;

public class GM_Instante : GM_AbtractCamera {

		public bool init;

		private List<ItemsPress> items = new List<ItemsPress> ();


		private float dheight;

		/// <summary>
		/// Half-width of the square hit box in check: with 0.5, an item at x = 2 accepts mouse x
		/// strictly between 1.5 and 2.5.
		/// </summary>
		private float drange = 0.5f;

		public static GM_Instante current;

		public float adjust = 0.2f;

		public override void  Prepare ()
		{

				if (current == null) {
						current = this;
				} else {
						Destroy (gameObject);
				}

		}

		public  override void  StartHold ()
		{
		}

		public override void Holding ()
		{
				
		}

		public override void FinishHold ()
		{
		
		}

		public override void OnPressed ()
		{
				Vector3 v = getMousePos ();
				for (int i = 0; i < items.Count; i++) {
						if (check (v, items [i].getPos ())) {
								items [i].OnPressed ();
								break;
						}
				}
		}

		public bool check (Vector3 mouse, Vector3 target)
		{
				if (mouse.x < target.x + drange && mouse.x > target.x - drange && mouse.y < target.y + drange && mouse.y > target.y - drange) {
						return true;
				}
				return false;
		}

		public void initList ()
		{
				items.Clear ();
				foreach (Transform child in transform) {
						if (child.gameObject.activeSelf) {
								foreach (Transform item in child) {
										GameObject t = item.gameObject;
										if (t.activeSelf) {
												items.Add (t.GetComponent<ItemsPress> ());
										}
								}
						}
				}

				if (init) {
						dheight = 0;
						if (type == SCROLLTYPE.VERTICAL) {
								for (int i = 0; i < items.Count; i++) {
										// dheight grows by half the item size plus adjust before
										// and after each placement. With sizes of 1 and adjust
										// 0.2, the centres fall 0.7, 2.1 and 3.5 below target.
										dheight += items [i].getSizeY () / 2 + adjust;
										items [i].setPos (new Vector3 (target.position.x, target.position.y - dheight, target.position.z));
										dheight += items [i].getSizeY () / 2 + adjust;
								}
						} else {
								for (int i = 0; i < items.Count; i++) {
										dheight += items [i].getSizeX () / 2 + adjust;
										items [i].setPos (new Vector3 (transform.position.x + dheight, transform.position.y, transform.position.z));
										dheight += items [i].getSizeX () / 2 + adjust;
								}
						}
				}
		}

		public void getTool (int i)
		{
				int j = 0;
				foreach (Transform child in transform) {
						// Children are counted from 1. An i with no matching child hides every
						// group and leaves target unchanged.
						j++;
						if (j != i) {
								child.gameObject.SetActive (false);
						} else {
								child.gameObject.SetActive (true);
								target = child;
						}
				}
				initList ();
		}

}
