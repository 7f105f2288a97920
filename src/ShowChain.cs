using UnityEngine;

public class ShowChain : MonoBehaviour
{

    public GM_Chain gm;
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
        // Switches the scrolling tool container to tool set 4.
        GMContainer_Scroll_Type_One.current.getTool(4);
    }
}
