/*
 * Clicking the object opens an app's details page on the store.
 */
using UnityEngine;

public class Rating : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.makeoverapp");
    }
}
