using UnityEngine;

public class ShowFair : MonoBehaviour
{

    public GM_Fair gm;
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
        // Switches the scrolling tool container to tool set 6.
        GMContainer_Scroll_Type_One.current.getTool(6);
    }
}
