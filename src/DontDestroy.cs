using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads, registered in Awake before any Start runs.
/// </summary>
public class DontDestroy : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
	}
	void Awake() {
		DontDestroyOnLoad(this);
	}
}
