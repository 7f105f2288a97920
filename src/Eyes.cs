/*
 * Every 165 frames, forces both eyes' state to 6 for the last 16 frames, and otherwise copies each
 * eye's status into its state.
 */
using UnityEngine;
using Holoville.HOTween;

public class Eyes : MonoBehaviour {
   


	public ChangeSprite changeEyeRight,changeEyeLeft;
	
	private int counter = 0;
	void Start () {
		
	}
	
	void Update () {
		counter++;
		
		if(counter >=150){
			changeEyeRight.state = 6;
			changeEyeLeft.state = 6;
		}else{
			changeEyeRight.state = changeEyeRight.status;
			changeEyeLeft.state = changeEyeLeft.status;
		}
		
		if(counter>=165){
			counter = 0;
		}
	}
}
