using UnityEngine;

/// <summary>
/// Wipes a copy of the sprite's texture while the pointer is held, and drops the sprite once
/// sampled points are all wiped.
/// </summary>
public class Eraseable : MonoBehaviour {
	public Texture2D coverTex;
	private SpriteRenderer render;

	private Texture2D eraseTex;

	private Texture2D currentTex;
	private bool isClear;
	private bool canClear;

	private Vector3 from, to,mou,touchPosition;
	private GameObject tay;
	
	void Start () {
		render=  gameObject.GetComponent<SpriteRenderer> ();
		
		currentTex = render.sprite.texture;
		
		// The copy takes coverTex's size but the current sprite's pixels, so both textures must
		// have the same dimensions or SetPixels will fail.
		eraseTex = new Texture2D (coverTex.width, coverTex.height);
		   
		eraseTex.SetPixels(currentTex.GetPixels());
		eraseTex.Apply ();
		
		// The sprite is rebuilt on the copy so strokes never alter the shared sprite texture
		// asset.
		render.sprite = Sprite.Create (eraseTex, new Rect (0.0f, 0.0f, (float)currentTex.width, (float)currentTex.height), new Vector2 (0.5f, 0.5f));

		tay = GameObject.Find ("Tay");
	}
	
	public void setCanClear(bool bo){
		canClear = bo;
		
		mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mou = mou - gameObject.transform.position + new Vector3(-0.6f,0.7f,0);
		// World units become pixels at 100 per unit, with the texture centre as origin; e.g. mou.x
		// 0.3 on a 200-wide texture gives 30 + 100 - 5 = 125.
		int xCircle = (int)(mou.x * 100) + eraseTex.width / 2 - 5;
		int yCircle = (int)(mou.y * 100) + eraseTex.height / 2 - 5;
		from.x=xCircle;
		from.y=yCircle;
	}


	
	/// <summary>
	/// Lets a caller reset the stroke start so the next frame does not draw a segment from a stale
	/// point.
	/// </summary>
	public void setFrom(Vector3 v){
		from = v;
	}
	void Update () {
		if(canClear && !isClear){
		mou = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// The fixed offset shifts the stroke away from the pointer; setCanClear applies the same
		// one, so a stroke starts where it is drawn.
		mou = mou - gameObject.transform.position + new Vector3(-0.6f,0.7f,0);
		int xCircle = (int)(mou.x * 100) + eraseTex.width / 2 - 5;
		int yCircle = (int)(mou.y * 100) + eraseTex.height / 2 - 5;	
		to.x=xCircle;
		to.y=yCircle;
		float spreadRadius = 10;
		// The box is the stroke segment grown by the radius and clamped to the texture, so
		// GetPixels stays in bounds.
		int yMin = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - spreadRadius, 0, eraseTex.height);
		int xMin = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - spreadRadius, 0, eraseTex.width);		
		float yMax = Mathf.Clamp(Mathf.Max(from.y, to.y) + spreadRadius, 0, eraseTex.height);
		float xMax = Mathf.Clamp(Mathf.Max(from.x, to.x) + spreadRadius, 0, eraseTex.width);
		
		int width = (int)(xMax - xMin);
		int height = (int)(yMax - yMin);
		
		float strokeRadius = 10;
		float outRadius = 1;
		float sqrR1 = strokeRadius * strokeRadius;
		float sqrR2 = (strokeRadius + outRadius) * (strokeRadius + outRadius);
		
		Color[] eraseTexPixels = eraseTex.GetPixels(xMin, yMin, width, height, 0);
		Color diferTex = new Color (1, 1, 1, 0.002f);
		
		Vector2 center = new Vector2(xMin, yMin);
		for (int j = 0; j < height; j++) {
			for (int i = 0; i < width; i++) {
				Vector2 pixelPosition = new Vector2(i, j) + center;
				// we shift the pixel by 0.5 unit so that we can get a nice round circle
				Vector2 curCenter = pixelPosition + new Vector2(0.5f, 0.5f);
				// Pixels within strokeRadius + outRadius (11 px) of the segment are set to a
				// near-transparent white.
				float distSqr = (curCenter - NearestPointStrict(from, to, curCenter)).sqrMagnitude;
					if (distSqr > sqrR2) {
						continue;
					}

				eraseTexPixels[j * width + i] =  diferTex;
			}
		}
		eraseTex.SetPixels(xMin, yMin, width, height, eraseTexPixels, 0);
		eraseTex.Apply();
		
		// The next frame continues from here, so fast moves still leave a continuous line.
		from = to;
		if(!isClear){
			checkClear();
		}
		}
	}


	/// <summary>
	/// Samples a 5x5 grid at cell centres; e.g. width 200 gives x = 20, 60, 100, 140, 180. Any
	/// sample with alpha above 0.01, not yet wiped, keeps the picture unfinished.
	/// </summary>
	public bool checkClear(){	
		int loadX = eraseTex.width/5;
		int loadY = eraseTex.height/5;
		
		isClear = true;
		for (int i = loadX/2; i < eraseTex.width; i+=loadX){
			for (int j = loadY/2; j < eraseTex.height; j+=loadY){
				if(eraseTex.GetPixel(i,j).a>0.01f){
					isClear = false;
					return false;
				}
			}
		}
		// Clearing the sprite hides the object and isClear stops further strokes.
		render.sprite = null;
		return true;
	}

	static private Vector2 Normalize(Vector2 p) {
		float len = p.magnitude;
		return p / len;
	}

	static private float GaussFalloff(float distance, float inRadius) {
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
	}

	/// <summary>
	/// Returns the point on the segment nearest to point, or the start when start equals end.
	/// </summary>
	static private Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		var fullVector = lineEnd - lineStart;
		if (fullVector.sqrMagnitude == 0.0f)
			return lineStart;
		var lineDirection = Normalize(fullVector);
		float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
		return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullVector.magnitude) * lineDirection);
	}
}
