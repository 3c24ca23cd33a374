using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Add_Force : MonoBehaviour {



    public Rigidbody rb;

    public Rigidbody2D rb2D;

    public float forceVal;

    public float Delay;

    private Vector2 oldTransform;

    // Use this for initialization

    void Start () {

    }

    /// <summary>
    /// Runs on every activation, the first one included, so the push starts only here.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(Push_And_Fade());
    }

    // Update is called once per frame
    void Update () {
	
	}

    IEnumerator Push_And_Fade()
    {
       
        oldTransform = gameObject.transform.position;
        if (gameObject.GetComponent<Rigidbody>())
        {

            rb = gameObject.GetComponent<Rigidbody>();
            rb.AddForce(Vector3.forward * forceVal);
        }

        if (gameObject.GetComponent<Rigidbody2D>())
        {

            rb2D = gameObject.GetComponent<Rigidbody2D>();
            rb2D.AddForce(Vector2.up * forceVal);
        }
        // The object fades for 0.5 s after 3 s and is then hidden.
        yield return new WaitForSeconds(3f);
        gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
        // The position is restored after hiding, so the next OnEnable replays from the same start
        // point.
        gameObject.transform.position = oldTransform;
    }
}
