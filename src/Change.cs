using UnityEngine;

public class Change : MonoBehaviour {

	private Color color;
	private bool check = false;
	public float x;
	public float y;
	
	// Use this for initialization
	void Start () {
		color = renderer.material.color;
		color.a = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		
		// Alpha ping-pongs, rising by x each frame up to 1 and then falling by y down to 0. The
		// speed depends on frame rate.
		if(check == false)
		{
			color.a += x;
		}
		else{
			color.a -= y;
		}
		
		if(color.a >= 1.0f)
		{
			check = true;
		}
		
		if(color.a <= 0.0f)
		{
			check = false;
		}
		
		renderer.material.color = color;
	}
}
