using UnityEngine;

/// <summary>
/// Rotates to z = rotateZ and moves to destination together over the same time, so both finish at
/// once.
/// </summary>
public class Rotae_And_Move : MonoBehaviour {
    public float rotateZ;
    public float time;
    public Vector2 destination;
	// Use this for initialization
	void Start () {
        // The linear ease keeps speed steady from start to end.
        iTween.RotateTo(gameObject, iTween.Hash("z", rotateZ, "time",time, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", destination.x, "y", destination.y, "time", time, "easeType", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
