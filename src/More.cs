/*
 * On each click, every animator plays the clip at the same index in name. Clicks alternate between
 * that name and the name with "In" added, starting with the plain name.
 */
using UnityEngine;

public class More : MonoBehaviour {

	public Animator[] animators;

	public string[] name;

	bool check = false;

	bool checkNull = false;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		for (int i =0; i< animators.Length; i++) {
			if (!check) {
				animators[i].Play(name[i],-1,0);
			}else {
				animators[i].Play(name[i]+"In",-1,0);
			}
		
		}

		Debug.Log("" +  check +"  " + checkNull +"  ");
		checkNull = true;

		check = !check;
	}
}
