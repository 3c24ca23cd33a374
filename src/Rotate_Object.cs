using UnityEngine;
using DG.Tweening;
public class Rotate_Object : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns speed degrees per second, clockwise about Z when speed is positive.
        transform.Rotate(speed * Time.deltaTime * -Vector3.forward);
    }
}
