using UnityEngine;

/// <summary>
/// Pulses the object between its current scale and (xVal, yVal) in a ping-pong loop while enabled.
/// </summary>
public class PopUp : MonoBehaviour
{
    public float speed;
    public float xVal;
    public float yVal;


    void OnEnable()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", xVal, "y", yVal, "speed", speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
    // Update is called once per frame
    void Update()
    {

    }
    void OnDisable()
    {
        // Stops this object's tween and restores unit scale so a disable never leaves the object
        // half-scaled.
        iTween.Stop(gameObject);
        transform.localScale =Vector3.one;
    }
}
