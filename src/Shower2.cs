/*
 * Works like the shower but drives a CanErase2. Its home is the world position where each press
 * began, so on release it glides back to where it was picked up, and its speed and hide-on-arrival
 * flag are set in the Inspector.
 */
using UnityEngine;

public class Shower2 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 startPosition;
    private Vector3 beginPosition;
    public bool destroyWhenEndMove = false;
    public bool onMove = false;
    public bool onStay = false;
    public AudioClip mySound;
    public bool check = false;
    public CanErase2 canErase;
    public Animator myAnimator;
    public Animator animatorEyeLeft;
    public Animator animatorEyeRight;
    public float speedMoveBack = 10f;
    private ParticleSystem particle;
    private GameObject dua1;
    private GameObject dua2;
    // Use this for initialization
    void Start()
    {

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
            transform.position = Vector3.MoveTowards(transform.position, startPosition, speedMoveBack * Time.deltaTime);
            if (transform.position == startPosition)
            {
                onMove = false;
                if (destroyWhenEndMove)
                {
                    // Only hides the sprite; the object itself stays active.
                    renderer.enabled = false;
                }
            }
        }
    }
    void OnMouseDown()
    {
        // Taken before any drag, so the return point is the press position; until the first press
        // it is the zero vector.
        startPosition = transform.position;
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
        // beginPosition is refreshed each Update, so this fires only for a step of at least 0.1
        // units between frames, and slow drags don't start the spray.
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
        // A time of 0 restarts the open animations from their first frame, even if a close was in
        // progress.
        animatorEyeLeft.Play("EyeLeftAction", -1, 0f);
        animatorEyeRight.Play("EyeRightAction", -1, 0f);
        canErase.setCanClear(false);
    }
}
