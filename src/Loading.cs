using UnityEngine;

public class Loading : MonoBehaviour {

	/// <summary>
	/// The scene loaded by nextScreen. It must be set before nextScreen is called.
	/// </summary>
	public static string screenName;
	// Use this for initialization
	void Start () {
		Admob.hideBanner ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showFullBanner(){
		Admob.showInterBanner ();
	}

	public void nextScreen(){
		Application.LoadLevel (screenName);
	}
}
