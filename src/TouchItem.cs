using UnityEngine;

public class TouchItem : MonoBehaviour
{

	public Animator cottonScale;
    public string nameAnimation;
    public int ID;
    public bool check = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        check = true;
        // Static and shared, so the last item touched chooses which XoaKem particle system is
        // used.
        XoaKem.particleID = ID;
        cottonScale.Play(nameAnimation, -1, 0f);
        Debug.Log(nameAnimation);
    }
}
