// Stand-in for 2D Toolkit's tk2dButton: not 2D Toolkit. A click on the button (the OnMouseUp that
// the host sends, after OnMouseDown) sends messageName to targetObject with SendMessage, so that
// an IEnumerator method runs as a coroutine; a disabled button does nothing.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    void OnMouseUp()
    {
        if (enabled) targetObject.SendMessage(messageName);
    }
}
