/*
 * Keeps one GameManager in current and carries it across scene loads. It loads scenes through the
 * Loading scene by storing the wanted name in Loading.screenName first. It creates a dialog only
 * when no earlier copy of that dialog still exists, at the prefab's own position and rotation.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager current;

	public GameObject WinnerEffect;

	public GameObject HomeDialog;
	public GameObject QuitDialog;

	public static string nextLevelname;

	public static int counter;

	private GameObject _HomeDialog;
	private GameObject _QuitDialog;

	void Awake(){
		if (current == null) {
			current = this;
		} else {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
	
	}

	public static void loadScreen(string Name){
		Loading.screenName = Name;
		Application.LoadLevel ("Loading");
	}

	public void showHomeDialog(){
		if (_HomeDialog == null) {
			_HomeDialog = (GameObject)Instantiate (HomeDialog, HomeDialog.transform.position, HomeDialog.transform.rotation);
		}
	}

	public void showQuitDialog(){
		if (_QuitDialog == null) {
			_QuitDialog = (GameObject)Instantiate (QuitDialog, QuitDialog.transform.position, QuitDialog.transform.rotation);
		}
	}
}
