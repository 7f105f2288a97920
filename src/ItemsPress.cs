/*
 * Base for pressable items. It reports a fixed size of 1 on both axes for layout and hands each
 * press to the subclass's Pressed.
 */
using UnityEngine;

public abstract class ItemsPress: MonoBehaviour
	{
		public int id;

		public Vector3 getPos ()
		{
				return transform.position;
		}

		public void OnPressed ()
		{
		
				Debug.Log ("sdjlkjl");
				Pressed ();
		}

		public abstract void Pressed ();

		public float getSizeX ()
		{
				return 1;
		}

		public float getSizeY ()
		{
				return 1;
		}

		public void setPos (Vector3 v)
		{
				Debug.Log ("scvvxcd");
				transform.position = v;
		
		}
 }
