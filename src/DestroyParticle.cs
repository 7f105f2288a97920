using UnityEngine;

/// <summary>
/// Counts frames, not seconds: a counter of 60 lasts one second only at 60 fps.
/// </summary>
public class DestroyParticle : MonoBehaviour {
	int count;
	public int counter;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		count ++;
		if(count >= counter) {
			Destroy(this.gameObject);
		}
	}
}
