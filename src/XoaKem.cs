/*
 * A draggable tool that works only after a TouchItem has been tapped: TouchItem sets its check and
 * the shared particleID, and only then do presses and drags here move the tool. Touching a
 * collider named Bot plays the particle system picked by particleID, and leaving it stops it. On
 * release, Update glides the tool back to the press point, then stops that particle, clears every
 * TouchItem's check so one must be tapped again, and resets the sprite state.
 */
using UnityEngine;

public class XoaKem : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 startPosition;
    private Vector3 beginPosition;
    public bool destroyWhenEndMove = false;
    public bool onMove = false;
    public bool onStay = false;
    public ChangeSprite sprite;
    public AudioClip mySound;
    public bool check = false;
    private Animator myAnimator;
    /// <summary>
    /// Static, so every instance reads the index the last tapped TouchItem wrote; it must be a
    /// valid index into particle or the lookups here throw.
    /// </summary>
    public static int particleID = 0;
    public TouchItem[] touch;
    public Animator animatorEyeLeft;
    public Animator animatorEyeRight;
    public  ParticleSystem[] particle;
    public float speedMoveBack = 10f;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].Stop();
            
        }
        myAnimator = GetComponent<Animator>();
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
                particle[particleID].Stop();
                for (int i = 0; i < touch.Length; i++)
                {
                    touch[i].check = false;
                }
                onMove = false;
                sprite.state = 0;
                if (destroyWhenEndMove)
                {
                    renderer.enabled = false;
                }
            }
        }
    }
    void OnMouseDown()
    {
        // Stored even when no TouchItem is selected, so a later glide returns here.
        startPosition = transform.position;
        // With several items checked, the body just repeats the same steps once per item.
        for (int i = 0; i < touch.Length; i++)
        {
            if (touch[i].check)
            {
                check = true;
                myAnimator.Play("XoaPhan", -1, 0f);
                onMove = false;
                AudioSource.PlayClipAtPoint(mySound, transform.position);
                offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            }
        }
    }
    void OnMouseDrag()
    {
        for (int i = 0; i < touch.Length; i++)
        {
            if (touch[i].check)
            {
                Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                transform.position = curPosition;
                // Measured from the press point rather than the last frame, so once the tool is
                // 0.1 units away every drag frame replays the close and sets the sprite.
                if (Vector3.Distance(transform.position, startPosition) >= 0.1f)
                {
                    // Without a time, eyes already closing go on instead of starting again each frame.
                    animatorEyeLeft.Play("EyeLeftClose");
                    animatorEyeRight.Play("EyeRightClose");
                    myAnimator.Play("Empty", -1, 0f);
                    sprite.state = 1;
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        Debug.Log(collider.gameObject.name);
        if (collider.gameObject.name.Equals("Bot"))
        {
           
            // Play is issued only when stopped, since this runs every frame the contact lasts.
            if (!particle[particleID].isPlaying)
            {
                particle[particleID].Play();
            }
            Debug.Log("sdfsdfbjsd");
            
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.name == "Bot")
        {
            particle[particleID].Stop();
        }
    }
    void OnMouseUp()
    {
        animatorEyeLeft.Play("EyeLeftAction", -1, 0f);
        animatorEyeRight.Play("EyeRightAction", -1, 0f);
        onMove = true;
    }
}
