using UnityEngine;

/// <summary>
/// Opens the scene named nameLever. It first plays the optional click sound at this object's
/// position, then destroys gameObj and loads the scene.
/// </summary>
public class nextScene : MonoBehaviour {

	public string nameLever ;

	public AudioClip soundOnClick ;
	/// <summary>
	/// When false, next() does nothing, but clicks still change the scene.
	/// </summary>
	public bool autoPlay = true ;
	public GameObject gameObj;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
	}

	/// <summary>
	/// Lets code, not a click, trigger the change. It skips silently when nameLever is null or
	/// autoPlay is off.
	/// </summary>
	public void next()
	{
		if(nameLever != null && autoPlay)
		{
			
			if(soundOnClick != null)
			{
				AudioSource.PlayClipAtPoint(soundOnClick, this.transform.position,1f) ;
			}

			// destroy game object
			Destroy(gameObj) ;
			// open level
			Application.LoadLevel(nameLever) ;
			
		}
	}
	void OnMouseDown()
	{
		if(nameLever != null) 
		{
			
			if(soundOnClick != null)
			{
				AudioSource.PlayClipAtPoint(soundOnClick, this.transform.position,1f) ;
			}

			Destroy(gameObj) ;
			Application.LoadLevel(nameLever) ;
		}
		else
		{
			// With no scene name set, only this log happens and nothing is destroyed or loaded.
			Debug.Log("NO NAME LEVER") ;
		}
		
		
	}
}
