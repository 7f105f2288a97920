using UnityEngine;

public class SetLayerParticle : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Puts the particles on Layer6 so they draw above items, which SelectItem puts on Layer5.
        renderer.sortingLayerName = "Layer6";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
