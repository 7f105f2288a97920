using UnityEngine;

/// <summary>
/// Brush that paints strokes onto the shared ScanMatna.eraseTex. Each frame it draws a segment from
/// the previous pointer position to the current one.
/// </summary>
public class CanErase2 : MonoBehaviour {
	
	private SpriteRenderer render;
	private Texture2D eraseTex;
	private Texture2D currentTex;
	private bool isClear = false;
	private bool canClear = false;
	private Vector3 from;
	private Vector3 to;
	private Vector3 mou;
	private Vector3 touchPosition;
	
	// Use this for initialization
	void Start ()
	{
		render = GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// Seeds the stroke start from the current pointer, so the first segment does not begin at a
	/// stale point.
	/// </summary>
	public void setCanClear(bool bo)
	{
		canClear = bo;
		mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mou = mou - transform.position + new Vector3(-0.3f, -0.5f, 0);
		
		// World units times 100 gives pixels, measured from the texture centre, with Update's offset.
		// Example: 0.5 units right on a 400-wide texture gives (0.5 - 0.3) * 100 + 200 - 15 = 205.
		int mouX = (int)((mou.x) * 100f) + ScanMatna.eraseTex.width / 2 -15;
		int mouY = (int)((mou.y) * 100f) + ScanMatna.eraseTex.height / 2 - 15;
		
		from.x = mouX;
		from.y = mouY;
	}
	
	public void setFrom(Vector3 v){
		from = v;
	}
	
	void Update () {
		
		if(canClear)
		{
			if(!isClear)
			{
				// calculate position in texture
				mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				mou = mou - transform.position + new Vector3(-0.3f, -0.5f, 0);
				int mouX = (int)((mou.x) * 100f) + ScanMatna.eraseTex.width / 2 -15;
				int mouY = (int)((mou.y) * 100f) + ScanMatna.eraseTex.height / 2 - 15;
				
				to.x = mouX;
				to.y = mouY;
				
				// the box around the line
				float extraRadius = 30f;
				// minX and maxX bound rows (y), and minY and maxY bound columns (x). The box is
				// the stroke grown by 30 pixels and clamped to the texture. Example: from.x 100
				// and to.x 140 give columns 70 to 170, so blockSizeX is 100.
				int minX = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - extraRadius, 0, ScanMatna.eraseTex.height);
				int minY = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - extraRadius, 0, ScanMatna.eraseTex.width);
				float maxX = Mathf.Clamp(Mathf.Max(from.y, to.y) + extraRadius, 0, ScanMatna.eraseTex.height);
				float maxY = Mathf.Clamp(Mathf.Max(from.x, to.x) + extraRadius, 0, ScanMatna.eraseTex.width);
				int blockSizeX = (int)(maxY - minY);
				int blockSizeY = (int)(maxX - minX);
		
				// we're making just one Color array that we 
				// write to and later use to set pixels on the main texture so we can apply all 
				// the changes in one clock cycle
				float RADIUS = 30f;
				float RADIUS_1 = 1f;
			
				float r2  = RADIUS * RADIUS;
				// The cut-off is (30+1)² = 961, so pixels within 31 pixels of the segment are
				// painted.
				float r2_1 = (RADIUS+RADIUS_1) * (RADIUS+RADIUS_1);
				Color[] pixels = ScanMatna.eraseTex.GetPixels(minY, minX, blockSizeX, blockSizeY, 0);
			
				// keep this Color cause it allocates memory
				Color col = new Color(1.0f, 1.0f, 1.0f, 0.002f);
			
				Vector2 offset = new Vector2(minY, minX);
			
				for(int y = 0; y < blockSizeY; y++)
				{
					for(int x = 0; x < blockSizeX; x++)
					{
						// I am using the offset thing to get accurate calculations of the mouse off a tiled texture that uses different UV's
						// this makes it so that another UV tile gets similar results when brushing over it as the other tiles on your texture
						Vector2 tXY = new Vector2(x,y) + offset;
					
						// you want to consider that the pixel at this x and y position has a center of 0.5, 0.5 so that when you calculate 
						// alpha blending you get more accurate results
						Vector2 blockPos =  tXY + new Vector2 (0.5f, 0.5f);
					
						// Distance is measured to the nearest point on the segment, so a fast drag
						// paints a continuous band instead of separate dots.
						float phi = (blockPos - NearestPointStrict(from, to, blockPos)).sqrMagnitude;
					
						// if the pixel is farther away from the mouse click radius, but still in the block then you want to:
						if(phi > r2_1)
						{
							continue;
						}
						
						// Row-major index inside the block, matching the layout from GetPixels.
						pixels [y * blockSizeX + x] = col;
					}
				}
				ScanMatna.eraseTex.SetPixels(minY, minX, blockSizeX, blockSizeY, pixels, 0);
				ScanMatna.eraseTex.Apply();
				// This end point becomes the next frame's start, which chains the segments into
				// one stroke.
				from = to;
				
				if(!isClear)
				{
					checkClear();						
				}
			}
		}
	}
	
	
	/// <summary>
	/// Samples a 5×5 grid of cell centres. On a 500-wide texture the columns are 50, 150, ... 450.
	/// Any sample with alpha ≤ 0.01 means not clear. The texture must be at least 5 pixels each
	/// way, or the step is 0 and the loop never ends.
	/// </summary>
	public bool checkClear()
	{
		int id = ScanMatna.eraseTex.width/5;
		int ih = ScanMatna.eraseTex.height/5;
		isClear = true;
		
		for(int i = id/2; i < ScanMatna.eraseTex.width; i += id)
		{
			for(int j = ih/2; j < ScanMatna.eraseTex.height; j += ih)
			{
				if(ScanMatna.eraseTex.GetPixel(i,j).a <= 0.01f)
				{
					isClear = false;
					return false;
				}
			}
		}
		
		render.sprite = null;
		return true;
	}
	
	static Vector2 Normalize (Vector2 p) {
 		float mag = p.magnitude;
		return p / mag;
	}
	
	static float GaussFalloff (float distance, float inRadius) {
		return Mathf.Clamp01 (Mathf.Pow (360.0f, -Mathf.Pow (distance/inRadius, 2.5f) - 0.01f));
	}
	
	/// <summary>
	/// Clamps the projection to the segment's ends. A zero-length segment, when the pointer has not
	/// moved, returns the start before Normalize can divide by zero.
	/// </summary>
	static Vector2 NearestPointStrict (Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		Vector2 fullDirection = lineEnd-lineStart;
		if (fullDirection.sqrMagnitude == 0.0f)
			return lineStart;
		Vector2 lineDirection = Normalize (fullDirection);
		float closestPoint = Vector2.Dot (point-lineStart,lineDirection) / Vector2.Dot (lineDirection,lineDirection);
		return lineStart + (Mathf.Clamp (closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
	}
}
