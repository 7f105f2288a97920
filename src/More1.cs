/*
 * Clicking the object opens the developer's store page through Application.OpenURL.
 */
using UnityEngine;

public class More1 : MonoBehaviour {

    void OnMouseDown()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
