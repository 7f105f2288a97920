using UnityEngine;

public class SortLayer : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector; sorting order 20 puts this object above order 0 in the same layer.
    /// </summary>
    public string layerName;
    // Use this for initialization
    void Start()
    {
        renderer.sortingLayerName = layerName;
        renderer.sortingOrder = 20;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
