using UnityEngine;

public class ShowOverEye : MonoBehaviour
{

    public GM_ChangeEyeBound gm;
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
        // Switches the scrolling tool container to tool set 3.
        GMContainer_Scroll_Type_One.current.getTool(3);
    }
}
