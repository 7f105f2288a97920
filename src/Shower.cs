/*
 * A draggable shower tool. Pressing it enables clearing on canErase and plays a sound. Dragging
 * makes it follow the pointer and, once it moves, starts the spray and closes the eyes. Releasing
 * stops the spray, reopens the eyes, disables clearing and sets onMove so Update glides it home.
 */
using UnityEngine;

public class Shower : MonoBehaviour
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
    public CanErase canErase;
    public Animator myAnimator;
    public Animator animatorEyeLeft;
    public Animator animatorEyeRight;
    private float speedMoveBack = 10f;
    private ParticleSystem particle;
    private GameObject dua1;
    private GameObject dua2;
    // Use this for initialization
    void Start()
    {
        // Home is the local position at Start, so it stays fixed relative to the parent however
        // far the tool is dragged.
        startPosition = transform.localPosition;
        myAnimator = GetComponent<Animator>();
        particle = GetComponentInChildren<ParticleSystem>();
        particle.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        beginPosition = transform.position;
        if (onMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, startPosition, speedMoveBack * Time.deltaTime);
            // MoveTowards returns the target exactly once it is within one step, so this equality
            // ends the glide. At 10 units per second and 60 frames per second, a tool 2 units away
            // is home in 12 frames.
            if (transform.localPosition == startPosition)
            {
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
        canErase.setCanClear(true);
        check = true;
        onMove = false;
        AudioSource.PlayClipAtPoint(mySound, transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // Compared with the position stored by the latest Update, so a drag counts only while it
        // moves at least 0.1 units per frame.
        if (Vector3.Distance(beginPosition, transform.position) >= 0.1f)
        {
            particle.Play();
            // Without a time, eyes already closing go on instead of starting again each frame.
            animatorEyeLeft.Play("EyeLeftClose");
            animatorEyeRight.Play("EyeRightClose");
        }
    }
    void OnMouseUp()
    {
        particle.Stop();
        check = false;
        onMove = true;
        animatorEyeLeft.Play("EyeLeftAction", -1, 0f);
        animatorEyeRight.Play("EyeRightAction", -1, 0f);
        canErase.setCanClear(false);
    }
}
