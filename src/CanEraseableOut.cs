/*
 * Turns the attached sprite into a nearly invisible copy that can later be revealed or cleared in
 * a sweep. Start builds the copy with every alpha at 0.002. downWater and removeWater run
 * coroutines that rewrite the copy from the original, starting at the top row. checkOut decides
 * which of the two does anything.
 */
using UnityEngine;
using System.Collections;

public class CanEraseableOut : MonoBehaviour {
	
	public Texture2D coverTex;
	private SpriteRenderer render;
	private Texture2D eraseTex;
	private Texture2D currentTex;
	private bool isClear = false;
	private bool canClear = true;
	public bool checkOut = false;
	
	// Use this for initialization
	void Start ()
	{
		render = GetComponent<SpriteRenderer>();
		currentTex = render.sprite.texture;
		// The renderer shows eraseTex, while currentTex stays the source for later rewrites.
		eraseTex = new Texture2D(currentTex.width, currentTex.height);
		eraseTex.SetPixels (currentTex.GetPixels ());
        for (int i = eraseTex.height - 1; i >= 0; i--)
        {
            for (int j = eraseTex.width - 1; j >= 0; j--)
            {
                Color col = eraseTex.GetPixel(j, i);
                col.a = 0.002f;
                eraseTex.SetPixel(j, i, col);
            }
        }
		eraseTex.Apply ();
		render.sprite = Sprite.Create (eraseTex, new Rect(0,0,currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));
	}
	
	public void downWater()
	{
		// Started by name, so this string must match the coroutine's name.
		StartCoroutine ("clear");
	}
	
	public void removeWater()
	{
		StartCoroutine ("remove");
	}
	
	IEnumerator clear(){
		if(!checkOut)
		{
			for(int i = eraseTex.height - 1; i >= 0; i--)
	        {
	            for(int j = eraseTex.width - 1; j >= 0; j--)
	            {
	                Color col = currentTex.GetPixel(j, i);
	                eraseTex.SetPixel(j, i, col);
	            }
				// Applies every tenth row, and row 0 always qualifies, so the last rows are
				// uploaded.
				if (i % 10 == 0)
				{
					eraseTex.Apply ();
					yield return new WaitForSeconds(0.01f);	
				}
			
	
	        }
		}
	}
	
	IEnumerator remove(){
		if(checkOut)
		{
			for(int i = eraseTex.height - 1; i >= 0; i--)
			{
				for(int j = eraseTex.width - 1; j >= 0; j--)
				{
					Color col = currentTex.GetPixel(j, i);
					col.a = 0.0f;
					eraseTex.SetPixel(j, i, col);
				}
				if (i % 10 == 0)
				{
					eraseTex.Apply ();
					yield return new WaitForSeconds(0.01f);	
				}
			}
		}
	}
}
