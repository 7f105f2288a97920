/*
 * A draggable tool that lets eraseable1 and eraseable2 be cleared while held. A press plays
 * TayScale, stores the world position and enables clearing. Dragging follows the pointer and, on a
 * step of at least 0.1 units per frame, plays Tay and sets both ChangeSprite states to 1. Release
 * sets them back to 0, disables clearing and lets Update glide it home.
 */
using UnityEngine;

public class Tay : MonoBehaviour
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
    public Eraseable eraseable1;
    public Eraseable eraseable2;
    public Animator myAnimator;
    public ChangeSprite change1;
    public ChangeSprite change2;
    private GameObject dua1;
    private GameObject dua2;
    public float speedMoveBack = 10f;
    // Use this for initialization
    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        beginPosition = transform.position;
        if (onMove)
        {
            // Moves in world space toward the press point at speedMoveBack units per second; at 10
            // with a 3-unit gap it arrives in 0.3 s.
            transform.position = Vector3.MoveTowards(transform.position, startPosition, speedMoveBack * Time.deltaTime);
            if (transform.position == startPosition)
            {
                onMove = false;
                if (destroyWhenEndMove)
                {
                    renderer.enabled = false;
                }
                // Once home, Empty replaces whichever of TayScale or Tay was left playing.
                myAnimator.Play("Empty", -1, 0f);
            }
        }
    }
    void OnMouseDown()
    {
        myAnimator.Play("TayScale", -1, 0f);
        // The press point is the return point, so the tool goes back to wherever it was picked up.
        startPosition = transform.position;
        eraseable1.setCanClear(true);
        eraseable2.setCanClear(true);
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
        if (Vector3.Distance(beginPosition, transform.position) >= 0.1f)
        {
            // Without a time, the wiping already playing goes on instead of starting again.
            myAnimator.Play("Tay");
            // These stay 1 after the tool stops moving and only go back to 0 on release.
            change1.state = 1;
            change2.state = 1;
        }
    }
    void OnMouseUp()
    {
        check = false;
        onMove = true;
        change1.state = 0;
        change2.state = 0;
        eraseable1.setCanClear(false);
        eraseable2.setCanClear(false);
    }
}
