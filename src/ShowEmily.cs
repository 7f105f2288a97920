using UnityEngine;

public class ShowEmily : MonoBehaviour
{

    public ChangeSprite[] change;
    /// <summary>
    /// Shared across instances; holds 15 entries, so change must never have more than 15 elements.
    /// </summary>
    public static int[] state = new int[15];
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < change.Length; i++ )
        {
            // Copied every frame, so writes to state show up without any extra call.
            change[i].state = state[i];
        }
    }
}
