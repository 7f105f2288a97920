using UnityEngine;

public class Init : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Deferred by 0.5 s, so every other object's Start has run first.
		Invoke ("init",0.5f);
	}

	public void init(){
		GM_Instante.current.getTool(1);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
