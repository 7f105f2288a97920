using UnityEngine;

public class ShowEarring : MonoBehaviour
{

    public GameObject[] tools;
    public GM_Earring gm;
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
        // Switches the scrolling tool container to tool set 5.
        GMContainer_Scroll_Type_One.current.getTool(5);
    }


}
