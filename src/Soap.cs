using UnityEngine;

/// <summary>
/// Soap tool: while it is held, fillColor can be cleared; bubbles play while it touches any
/// trigger.
/// </summary>
public class Soap : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 startPosition;
    private Vector3 beginPosition;
    private bool destroyWhenEndMove = false;
    public bool onMove = false;
    public bool onStay = false;
    public AudioClip mySound;
    public bool check = false;
    public FillSoapSuds fillColor;
    private Animator myAnimator;
    public Animator animatorEyeLeft;
    public Animator animatorEyeRight;
    private float speedMoveBack = 10f;
    private ParticleSystem particle;
    // Use this for initialization
    void Start()
    {

        // Local-space home, compared against localPosition in Update.
        startPosition = transform.localPosition;

        particle = GetComponentInChildren<ParticleSystem>();
        particle.Stop();
        myAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        beginPosition = transform.position;
        if (onMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, startPosition, speedMoveBack * Time.deltaTime);
            if (transform.localPosition == startPosition)
            {
                particle.Stop();
                onMove = false;
                if (destroyWhenEndMove)
                {
                    renderer.enabled = false;
                }
            }
        }
    }
    void OnMouseDown()
    {
        fillColor.setCanClear(true);
        check = true;
        myAnimator.Play("CottonScale", -1, 0f);
        onMove = false;
        AudioSource.PlayClipAtPoint(mySound, transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // Measured in local space, like the home it is compared with.
        if (Vector3.Distance(transform.localPosition, startPosition) >= 0.1f)
        {
            // Without a time, eyes already closing go on instead of starting again each frame.
            animatorEyeLeft.Play("EyeLeftClose");
            animatorEyeRight.Play("EyeRightClose");
            myAnimator.Play("Empty", -1, 0f);
        }
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        
        // Plays for contact with any collider; leaving one stops it, and the return in Update
        // stops it too.
        particle.Play();
        Debug.Log("sdfsdfbjsd");
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        particle.Stop();
    }
    void OnMouseUp()
    {
        animatorEyeLeft.Play("EyeLeftAction", -1, 0f);
        animatorEyeRight.Play("EyeRightAction", -1, 0f);
        onMove = true;
        // Unlike the shower, check stays true and the particles keep going until the soap leaves a
        // trigger or is home.
        fillColor.setCanClear(false);
    }
}
