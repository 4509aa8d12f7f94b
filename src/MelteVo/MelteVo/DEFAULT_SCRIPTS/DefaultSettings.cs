/*
 * Hides the mouse cursor when the scene starts.
 */
using UnityEngine;

public class DefaultSettings : MonoBehaviour
{
    void Start()
    {
        Cursor.visible = false;
    }
}
