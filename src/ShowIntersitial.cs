/*
 * Writes a debug log line whenever the object's collider is clicked.
 */
using UnityEngine;

public class ShowIntersitial : MonoBehaviour
{
    private void OnMouseDown()
    {
        Debug.Log("yes baby");
    }
}
