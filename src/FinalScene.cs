/*
 * Clones the scene's DepthMask object at a given x, y on z 0.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void AddMask(float x, float y) {
		
		Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
		
	}
	
}
