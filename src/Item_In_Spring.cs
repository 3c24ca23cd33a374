/*
 * Moves the object to pos with a spring ease over time seconds, after delay, once at start.
 */
using UnityEngine;


public class Item_In_Spring : MonoBehaviour
{

    public Vector3 pos;
    public float time;
    public float delay;

    private void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", time, "easetype", iTween.EaseType.spring, "delay", delay));
    }

    void Update()
    {
        
    }
}
