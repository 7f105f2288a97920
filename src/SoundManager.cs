/*
 * Toggles all audio on click. Each Update mirrors soundEnable into AudioListener.volume (1 or 0)
 * and into this object's ChangeSprite state (0 on, 1 off).
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    private bool soundEnable;
    private ChangeSprite myS; 
    // Use this for initialization
	void Start () {
        soundEnable = true;
        myS = GetComponent<ChangeSprite>();
	}
	
	// Update is called once per frame
	void Update () {
        if (soundEnable)
        {
            myS.state = 0;
            AudioListener.volume = 1;
        }
        else
        {
            myS.state = 1;
            AudioListener.volume = 0;
        }
	}
    void OnMouseDown()
    {
        soundEnable = !soundEnable;
    }
}
