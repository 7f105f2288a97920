using UnityEngine;

public class ShowAllItem : MonoBehaviour
{

    GameObject gui;
    GameObject down;
    GameObject up;
    GameObject toolsPos;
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
        // Switches the scrolling tool container to tool set 1.
        GMContainer_Scroll_Type_One.current.getTool(1);
    }
}
