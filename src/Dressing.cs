using UnityEngine;

/// <summary>
/// Clicking or pressing this item spawns a copy, which Unity marks by adding "(Clone)" to its name.
/// The copy glides toward gameObj while growing. When close enough it sets gameObj's ChangeSprite
/// to state, leaves a timed effect and plays the collision sound, then destroys itself. Unlike
/// ChangeChain, Pressed records nothing in ShowEmily.state.
/// </summary>
public class Dressing : ItemsPress
{
	
	SpriteRenderer render;
	public GameObject star;
	public int state;
	public GameObject gameObj;
	ChangeSprite changeCompoment;
	Vector3 startPosition;
	public GameObject collider;
	public AudioClip choose;
	public AudioClip colliderSound;
	int count;
	bool check;
	bool onStay;
	float comeBack = 5;
	void Start ()
	{
		changeCompoment = gameObj.GetComponent<ChangeSprite>();
	}
	
	void Update ()
	{
		if(check) {
			count++;
		}
		if(count >= 100) {
			if(collider.name.Contains("(Clone)")) {
				Destroy(collider);
			}
			count = 0;
		}
		// Only the copy moves, while the clicked original stays where it is. At comeBack 5 and 60
		// frames per second it advances about 0.083 units a frame, and its x and y scale rise 0.03
		// a frame.
		if(this.gameObject.name.Contains("(Clone)")) {
			this.renderer.sortingLayerName = "Layer5";
			transform.position = Vector3.MoveTowards(transform.position, gameObj.transform.position, comeBack * Time.deltaTime);
			transform.localScale += new Vector3(0.03f, 0.03f, 1);
		}
		if(this.gameObject.name.Contains("(Clone)") && Vector3.Distance(this.gameObject.transform.position, gameObj.transform.position) < 0.5f) {
			changeCompoment.state = state;
			// This clone goes below, so the spawned effect removes itself after 100 frames.
			((GameObject)Instantiate(collider, gameObj.transform.position, gameObj.transform.rotation)).AddComponent<DestroyParticle>().counter = 100;
			check = true;
			AudioSource.PlayClipAtPoint(colliderSound, transform.position);
			Destroy(this.gameObject);
		}
	}
	void OnMouseDown() {
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		Instantiate(this.gameObject, transform.position, transform.rotation);
	}
	public Vector3 getPos() {
		return transform.position;
	}
	public override void Pressed ()
	{
		AudioSource.PlayClipAtPoint(choose, transform.position);
		startPosition = transform.position;
		Instantiate(this.gameObject, transform.position, transform.rotation);
		print("###########################");
	}
	/// <summary>
	/// Returns the whole texture's width over 100, caching the renderer on first call; for example,
	/// 512 pixels gives 5.12.
	/// </summary>
	public float getSizeX() 
	{
		if (render == null) {
			render = GetComponent<SpriteRenderer>();
		}
		return render.sprite.texture.width * 1.0f / 100;
	}
	
	public float getSizeY() 
	{
		if (render == null) {
			render = GetComponent<SpriteRenderer>();
		}
		return render.sprite.texture.height * 1.0f / 100;
	}
	
	public void setPos(Vector3 v) 
	{
		transform.position = v;
	}
}
