using UnityEngine;

/// <summary>
/// On click, restarts each animator at the state named name[i] plus "In", so name needs at least as
/// many entries as animators.
/// </summary>
public class Close : MonoBehaviour {
	public Animator[] animators;
	public string[] name;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseDown() {
		for(int i = 0; i < animators.Length; i ++) {
			animators[i].Play(name[i] + "In",-1,0);
		}
	}
}
