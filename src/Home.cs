using UnityEngine;

public class Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown ()
	{

				// Clicking clears every entry of ShowEmily.state back to zero.
				for (int i = 0; i<ShowEmily.state.Length; i++)
				{
						ShowEmily.state [i] = 0;
				}
		}


}
