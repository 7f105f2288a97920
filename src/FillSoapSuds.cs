/*
 * Spawns the particle prefab at the world origin when FillColor reports the cover fully revealed.
 */
using UnityEngine;
using Holoville.HOTween;

public class FillSoapSuds : FillColor{
	public GameObject 	particle;
	public Animator 	showerScale;

	public override void Finish (){
		Instantiate(particle, new Vector3(0, 0, 0), transform.rotation);
	}
	
	public override void prepare (){
		
	}
	
}
