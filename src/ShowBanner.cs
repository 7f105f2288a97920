using UnityEngine;

public class ShowBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Shows the banner when the scene starts; it is never hidden here.
        Admob.showBanner();
	}
}
