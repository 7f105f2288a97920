using System;
using UnityEngine;
using System.Timers;

/// <summary>
/// Dragged from the tool bar as a clone that flies to gameObj; on arrival it sets that
/// ChangeSprite's state and spawns the collider effect.
/// </summary>
public class SelectItem : MonoBehaviour
{
    public int state;
    public GameObject gameObj;
    private ChangeSprite changeCompoment;
    private Vector3 startPosition;
    public GameObject collider;
    public AudioClip choose;
    public AudioClip colliderSound;
    // Use this for initialization
    void Start()
    {
        changeCompoment = gameObj.GetComponent<ChangeSprite>();
    }
    private float comeBack = 5;
    private int count;
    private bool check;
    private bool onStay;
    // Update is called once per frame
    void Update()
    {
        // ngăn distroy nhiều vật cùng lúc 
         if (check)
         {
             // Counts frames, not time, so the delay before destroying the spawned effect depends
             // on frame rate.
             count++;
         }
         if (count >= 100)
         {
             // sau khi va chạm thì distroy (sau chạm 1 thì sẽ không thể distroy)
             if (collider.name.Contains("(Clone)"))
             {
                 // Only clones are destroyed, so the collider template object itself is never
                 // removed.
                 Destroy(collider);
             }
             count = 0;
         }    

        // di chuyển
        if (gameObject.name.Contains("(Clone)"))
        {
            // Only clones move; the original stays in the bar as the source for new copies.
            renderer.sortingLayerName = "Layer5";
            transform.position = Vector3.MoveTowards(transform.position, gameObj.transform.position, comeBack * Time.deltaTime);  
            // Grows by 0.01 per frame while flying, so a 60-frame trip adds about 0.6 to x and y.
            transform.localScale += new Vector3(0.01f, 0.01f, 1f);
        }

        // khi để item vào khuon mat
        if (gameObject.name.Contains("(Clone)"))
        {
            // Within 0.5 units the item counts as applied; the clone destroys itself on the same
            // frame.
            if (Vector3.Distance(gameObject.transform.position, gameObj.transform.position) < 0.5f)
            {
                changeCompoment.state = state;
                // This clone goes below, so the spawned effect removes itself after 100 frames.
                ((GameObject)Instantiate(collider, gameObj.transform.position, gameObj.transform.rotation)).AddComponent<DestroyParticle>().counter = 100;
                check = true;
                AudioSource.PlayClipAtPoint(colliderSound, transform.position);
                Destroy(gameObject);
            }
        }
    }
    // gãy sts + âm thanh
    void OnMouseDown()
    {
        AudioSource.PlayClipAtPoint(choose, transform.position);
        startPosition = transform.position;
        //// tạo ra sts
        Instantiate(gameObject, transform.position, transform.rotation);
    }

}
