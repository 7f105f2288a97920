using UnityEngine;

public class ShowEyes : MonoBehaviour
{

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
        // Switches the scrolling tool container to tool set 2.
        GMContainer_Scroll_Type_One.current.getTool(2);
    }
}
