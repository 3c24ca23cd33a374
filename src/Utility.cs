using UnityEngine;

public static class Utility {

    /// <summary>
    /// The pointer's position on the screen, which the dragged icon follows.
    /// </summary>
    public static Vector3 touchPosition()
    {
        return Input.mousePosition;
    }
}
