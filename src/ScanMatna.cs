using UnityEngine;

#pragma warning disable 618

/// <summary>
/// Shows a nearly transparent overlay and copies coverTex pixels into it along the pointer path,
/// until all sampled points show coverTex.
/// </summary>
public class ScanMatna : MonoBehaviour
{
   
    public Texture2D coverTex;
    private SpriteRenderer render;
    static public Texture2D eraseTex;
    private Texture2D currentTex;
    private bool isClear = false;

	private bool canClear = false;
   
    private Vector3 from;
    private Vector3 to;

	// Use this for initialization
	void Start () {
        render = GetComponent<SpriteRenderer>();
        // Same size as coverTex, because both are read through the same pixel rectangle.
        eraseTex = currentTex = new Texture2D(coverTex.width, coverTex.height);
        // Almost invisible but not zero alpha, so checkClear never counts untouched pixels as
        // cleared.
        Color preColor = new Color(1f, 1f, 1f, 0.002f);
        for (int x = 0; x < eraseTex.width; x++)
        {
            for (int y = 0; y < eraseTex.height; y++)
            {
                eraseTex.SetPixel(x, y, preColor);
            }
        }
        eraseTex.Apply();
        // Centre pivot at the default 100 pixels per unit, matching the *100 conversions below.
        render.sprite = Sprite.Create(eraseTex, new Rect(0f, 0f, coverTex.width, coverTex.height), new Vector2(0.5f, 0.5f));

    }

	/// <summary>
	/// Sets the stroke start under the pointer so a new stroke is not joined to the last one.
	/// </summary>
	public void setCanClear(bool bo){
		canClear = bo;
		// Each overlay paints its own texture; the static one is where the erasers find it.
		eraseTex = currentTex;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos = mousePos - transform.position + new Vector3 (0.2f, 0.5f, 0);
		// For example, pointer 0.3 units right of centre on a 400 px texture: (0.3+0.2)*100 + 200
		// - 10 = 240.
		int x = (int)(mousePos.x*100) + eraseTex.width/2 -10;
		int y = (int)(mousePos.y*100) + eraseTex.height/2 -10;
		from.x = x;
		from.y = y;
	}
    void Update()
    {
	
		if (canClear && !isClear) {
				Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				mousePos = mousePos - transform.position + new Vector3 (0.2f, 0.5f, 0);
				int px = (int)(mousePos.x * 100) + eraseTex.width / 2 - 10;
				int py = (int)(mousePos.y * 100) + eraseTex.height / 2 - 10;
				to.x = px;
				to.y = py;

				float brushSize = 20;

				float padding = brushSize;
				// x1 and x2 bound rows (taken from y), and y1 and y2 bound columns. The box around
				// the segment is padded by the brush size and clamped to the texture.
				int x1 = (int)Mathf.Clamp (Mathf.Min (from.y, to.y) - padding, 0, eraseTex.height);
				int y1 = (int)Mathf.Clamp (Mathf.Min (from.x, to.x) - padding, 0, eraseTex.width);
				float x2 = Mathf.Clamp (Mathf.Max (from.y, to.y) + padding, 0, eraseTex.height);
				float y2 = Mathf.Clamp (Mathf.Max (from.x, to.x) + padding, 0, eraseTex.width);

				int w = (int)(y2 - y1);
				int h = (int)(x2 - x1);


				float brushRadius = brushSize;
				float hardness = 1.0f;
				float in_radius = brushRadius * brushRadius;
				// (20+1)^2 = 441, so every pixel whose centre is within 21 px of the segment is
				// revealed.
				float out_radius = (brushRadius + 1) * (brushRadius + 1);

				// Both arrays come from the same rectangle, so index y*w+x refers to the same
				// pixel in each.
				Color[] neColor = eraseTex.GetPixels (y1, x1, w, h, 0);
				Color[] fColor = coverTex.GetPixels (y1, x1, w, h, 0);
				Color oColor = new Color (0f, 0f, 0f, 0f);

				Vector2 offset = new Vector2 ((float)y1, (float)x1);

				for (int y = 0; y < h; y++) {

						for (int x = 0; x < w; x++) {

								Vector2 pixel_pos = new Vector2 ((float)x, (float)y) + offset;

								Vector2 centerPixelPos = pixel_pos + new Vector2 (0.5f, 0.5f);
								// Squared distance to the nearest point on the segment from the
								// last point to this frame's point.
								float mouse_dist2 = (centerPixelPos - NearestPointStrict (from, to, centerPixelPos)).sqrMagnitude;
								//Outside for sure (Including only inside a 2 pixel width ring of mousedown):
								if (mouse_dist2 > out_radius) {
										continue;
								} else {
										//Inside :
										neColor [y * w + x] = fColor [y * w + x];														
	                continue;
								}
						}
				}
				eraseTex.SetPixels (y1, x1, w, h, neColor, 0);
	  eraseTex.Apply ();
				// The next frame continues from here, so fast drags still leave an unbroken
				// stroke.
				from = to;
				if (!isClear) {
						checkClear ();
				}
		}
    }


    /// <summary>
    /// Samples a 5x5 grid at cell centres: for a width of 500, x = 50, 150, ..., 450. Any alpha that
    /// differs from coverTex's there keeps isClear false. On success the overlay sprite is removed
    /// and Update stops erasing.
    /// </summary>
    public bool checkClear() {
		int angleraserSize = eraseTex.width / 5;
        int radius = eraseTex.height / 5;

        isClear = true;
        for (int i = angleraserSize /2; i < eraseTex.width; i +=  angleraserSize)
	    {
	        for (int j = radius / 2; j < eraseTex.height ; j += radius)
	        {
		        Color color = eraseTex.GetPixel(i,j);
                if (color.a != coverTex.GetPixel(i,j).a)
		        {
                    isClear = false;
                    return false;
                }
	        }
	    }
        render.sprite = null;
        return true;
    }

    static Vector2 Normalize(Vector2 p) {
        float mag = p.magnitude;
        return p / mag;
    }


    static float GaussFalloff(float distance, float inRadius) { return Mathf.Clamp01(
        Mathf.Pow(360.0f, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f)); }





    /// <summary>
    /// The projection is clamped to [0, length], so the result never leaves the segment.
    /// </summary>
    static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
        Vector2 lineDirection = lineEnd - lineStart;
        if (lineDirection.sqrMagnitude == 0.0f)
            return lineStart;
        Vector2 lineDirectionNormal = Normalize(lineDirection);
        float closestPoint = Vector2.Dot(point - lineStart, lineDirectionNormal) / Vector2.Dot(lineDirectionNormal, lineDirectionNormal);

        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, lineDirection.magnitude) * lineDirectionNormal);
    }
}
