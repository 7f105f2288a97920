/*
 * Clicking hides the listed objects by scaling them to zero and destroys objectPool's children. It
 * then reads the rendered frame into a texture and discards it. OK restores the hidden objects'
 * scale.
 */
using UnityEngine;
using System.Collections;

public class Capture : MonoBehaviour {
	private bool isProcessing;
	public GameObject objectPool;
	public GameObject[] objectsHide;
	private bool check = false;
	private int count = 0;
	
	void OnMouseDown(){
		if(!isProcessing) {
			this.StartCoroutine(ShareScreenshot());
            Debug.Log(isProcessing + string.Empty);
            check = true;
		}

	}
	
	public IEnumerator ShareScreenshot() {		
		for(int i = 0; i < objectsHide.Length; i++)
		{
			objectsHide[i].transform.localScale = Vector3.zero;
		}

		foreach(Transform n in objectPool.transform){
			Destroy(n.gameObject);
		}

		// Set before the wait, so clicks in the meantime are ignored until capture ends.
		isProcessing = true;
		
		// Wait until the end of the frame
		yield return new WaitForEndOfFrame();

		// Take a screenshot
		var screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		// Reads valid pixels only after WaitForEndOfFrame, once rendering has finished.
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();
		Destroy(screenTexture);

		isProcessing = false;
	}
	
	public void OK()
	{
        for (int i = 0; i < objectsHide.Length; i++)
        {
            objectsHide[i].transform.localScale = Vector3.one;
        }
	}
}
