/*
 * Reveals coverTex along the pointer's path and calls the subclass's Finish when sampled points
 * all match it. Start runs the prepare hook, then shows a coverTex-sized texture of almost
 * transparent white. setCanClear records the stroke start and points the shared eraseTex at this
 * instance's texture. Each Update then copies cover pixels along the segment to the pointer and
 * runs checkClear.
 */
using UnityEngine;

public abstract class FillColor : MonoBehaviour {
	public Texture2D coverTex;
	private SpriteRenderer render;
	
	/// <summary>
	/// Static, so the erasers reach it: each FillColor keeps its own texture in currentTex and
	/// puts it here when its stroke begins.
	/// </summary>
	public static Texture2D eraseTex;
	
	private Texture2D currentTex;
	private bool isClear;
	private bool canClear;

	private Vector3 from, to;
	
	void Start () {
		prepare ();
		render=  gameObject.GetComponent<SpriteRenderer> ();
			
		
		eraseTex = currentTex = new Texture2D (coverTex.width, coverTex.height);
		
		Color d = new Color (1f, 1f, 1f, 0.002f);
		for(int i =0;i<eraseTex.width;i++){
			for(int j =0;j<eraseTex.height;j++){
				
				eraseTex.SetPixel(i,j,d);
				
			}
		}
		eraseTex.Apply ();
		
		render.sprite = Sprite.Create (eraseTex, new Rect (0.0f, 0.0f, (float)coverTex.width, (float)coverTex.height), new Vector2 (0.5f, 0.5f));
		
	}

	public abstract void Finish();
	public abstract void prepare();
	public void setCanClear(bool bo){
		
		canClear = bo;
		eraseTex = currentTex;
		
		Vector3 mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mou -= gameObject.transform.position;
		// Converts the screen pointer to texture pixels at 100 pixels per world unit, centred on
		// the object and shifted 15 left and down; e.g. 0.5 units right on a 400-wide texture
		// gives 50 + 200 - 15 = 235.
		int xCircle = (int)(mou.x * 100) + eraseTex.width / 2 - 15;
		int yCircle = (int)(mou.y * 100) + eraseTex.height / 2 - 15;
		
		from.x=xCircle;
		from.y=yCircle;
	
	}
	void Update () {
		// Update paints into the static eraseTex, which is the texture of whichever instance
		// called setCanClear last.
		if(canClear && !isClear){
			
		Vector3 mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mou -= gameObject.transform.position;
		int xCircle = (int)(mou.x * 100) + eraseTex.width / 2 - 15;
		int yCircle = (int)(mou.y * 100) + eraseTex.height / 2 - 15;		
		to.x=xCircle;
		to.y=yCircle;
		float spreadRadius = 30;
		// The box around the segment is padded by 30 and clamped to the texture; e.g. from
		// (100,100) to (140,120) gives x 70–170 and y 70–150, so 100 by 80 pixels.
		int yMin = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - spreadRadius, 0, eraseTex.height);
		int xMin = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - spreadRadius, 0, eraseTex.width);		
		float yMax = Mathf.Clamp(Mathf.Max(from.y, to.y) + spreadRadius, 0, eraseTex.height);
		float xMax = Mathf.Clamp(Mathf.Max(from.x, to.x) + spreadRadius, 0, eraseTex.width);
		
		int width = (int)(xMax - xMin);
		int height = (int)(yMax - yMin);
		
		float strokeRadius = 30;
		float outRadius = 1;
		float sqrR1 = strokeRadius * strokeRadius;
		float sqrR2 = (strokeRadius + outRadius) * (strokeRadius + outRadius);
		
		Color[] eraseTexPixels = eraseTex.GetPixels(xMin, yMin, width, height, 0);
		Color[] coverPixel = coverTex.GetPixels(xMin, yMin, width, height, 0);
		Color diferTex = new Color (0, 0, 0, 0f);
		
		Vector2 center = new Vector2(xMin, yMin);
		for (int j = 0; j < height; j++) {
			for (int i = 0; i < width; i++) {
				Vector2 pixelPosition = new Vector2(i, j) + center;
				// we shift the pixel by 0.5 unit so that we can get a nice round circle
				Vector2 curCenter = pixelPosition + new Vector2(0.5f, 0.5f);				
				// Measuring distance to the segment rather than to the pointer fills gaps when the
				// pointer moves far in one frame; pixels within 31 (stroke plus edge) take the
				// cover's colour.
				float distSqr = (curCenter - NearestPointStrict(from, to, curCenter)).sqrMagnitude;
				if (distSqr > sqrR2) continue;

                eraseTexPixels[j * width + i] = coverPixel[j * width + i];
			}
		}
		eraseTex.SetPixels(xMin, yMin, width, height, eraseTexPixels, 0);
		eraseTex.Apply();
		
		// The end point becomes the next frame's start, so consecutive strokes join.
		from = to;
		if(!isClear){
		checkClear();
		}
		}
	}

	/// <summary>
	/// Any 5x5 sample whose alpha differs from coverTex's there is still unpainted, so this counts as
	/// finished once every sample shows the cover.
	/// </summary>
	public bool checkClear(){	
		
		int loadX = eraseTex.width/5;
		int loadY = eraseTex.height/5;
		
		isClear = true;
		for (int i = loadX/2; i < eraseTex.width; i+=loadX){
			for (int j = loadY/2; j < eraseTex.height; j+=loadY){
				if(eraseTex.GetPixel(i,j).a!=coverTex.GetPixel(i,j).a){
					isClear = false;
					return false;
				}
			}
		}
		
		render.sprite = null;
		Finish ();
		return true;
	}
	
	static private Vector2 Normalize(Vector2 p) {
		float len = p.magnitude;
		return p / len;
	}
	
	static private float GaussFalloff(float distance, float inRadius) {
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
	}
	
	static private Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		var fullVector = lineEnd - lineStart;
		if (fullVector.sqrMagnitude == 0.0f)
			return lineStart;
		var lineDirection = Normalize(fullVector);
		// Projects the point onto the unit direction and clamps it to the segment's length; e.g.
		// (0,0) to (10,0) with point (15,3) projects to 15, clamped to 10, giving (10,0).
		float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
		return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullVector.magnitude) * lineDirection);
	}
}
