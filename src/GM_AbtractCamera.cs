/*
 * Drag-to-scroll base: pressing over this object starts a hold, and each Update moves target along
 * one axis by the pointer's change. On release, the resting position is clamped to minBox..maxBox.
 * A release without real movement calls OnPressed; otherwise target tweens to the clamped
 * position. Subclasses supply Prepare at Start and the StartHold, Holding and FinishHold hooks.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public abstract class GM_AbtractCamera : MonoBehaviour {
	#region Attribute


	public SCROLLTYPE type;
	public Transform target;
	public enum SCROLLTYPE{
		HORIZONTAL = 0, VERTICAL = 1
	}

	public EaseType anitype							= EaseType.EaseInOutBack;
	
	public float maxBox = 1;

	public float minBox = -1;

	private Boolean isHold = false;
	private Boolean isMove = false;
	
	private Boolean hide = false;
	private Vector3 origin;
	private float ddis = 0;
	private Vector3 prePos;
	private BoxCollider2D box;

	public Camera camera;
	#endregion

	void Start () {
		Prepare ();
	}

	public abstract void Prepare ();

	void OnMouseDown ()  {

		Debug.Log (")()()(&*&");
		Vector3 mouse = camera.ScreenToWorldPoint (Input.mousePosition);

		prePos = mouse;
		isHold = true;
		isMove = false;

		StartHold ();
	}

	
	public abstract void StartHold () ;

	/**
	 * Event onHold of camera
	 */
	public abstract void Holding ();

	/**
	 * Finish holding camera
	 */
	public abstract void FinishHold ();


	/**
	 * Get mouse position
	 */
	public Vector3 getMousePos(){
		return camera.ScreenToWorldPoint (Input.mousePosition);
	}
	/**
	 *  Event OnPressed
	 */
	public abstract void OnPressed ();
	void OnMouseUp (){
		isHold = false;

		FinishHold ();
		// For example, with VERTICAL, maxBox 1 and target at y 1.4, prePos.y becomes 1, and
		// AnimationIn eases target back there in 0.5 seconds.
		prePos = target.transform.position;

		if(type == SCROLLTYPE.VERTICAL){
			if(target.transform.position.y>maxBox){
				prePos.y = maxBox;
			}
			if(target.transform.position.y<minBox){		
				prePos.y = minBox;
			}
		}else{
			if(target.transform.position.x>maxBox){
				prePos.x = maxBox;
			}
			if(target.transform.position.x<minBox){		
				prePos.x = minBox;
			}
		}
		if(!isMove){
			OnPressed ();
		}else{
			AnimationIn ();
		}
	}
	
	public void disableHold(){
		isHold = false;
	}
	
	void Update () {
		if (isHold == true) {
			Vector3 mouse = camera.ScreenToWorldPoint (Input.mousePosition);
			mouse.z = target.transform.position.z;

			if(type == SCROLLTYPE.VERTICAL){
				mouse.x = target.transform.position.x;

				ddis = mouse.y-prePos.y;
				// Vertical drags move target twice the pointer's change, while horizontal ones
				// match it; prePos then becomes this frame's pointer.
				target.transform.position += Vector3.up * ddis*2;
			}else{
				mouse.y = target.transform.position.y;

				ddis = mouse.x-prePos.x;
				target.transform.position += Vector3.right * ddis;
			}


			// A single frame moving over 0.05 units marks the press as a drag, and the flag stays
			// set until the next press.
			if(Mathf.Abs(ddis)>0.05f){
				isMove = true;
			}
		
			prePos = mouse;
		
			Holding ();
		} 
	}

	/**
	 * Animation in camera
	 */
	public void AnimationIn(){
		TweenParms parms = new TweenParms ();	
		parms.Prop ("position", prePos);
		parms.Ease (anitype);	
		HOTween.To (target, 0.5f, parms);
	}
}
