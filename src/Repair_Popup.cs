using UnityEngine;

/// <summary>
/// Holds a reference to the Glue object for the repair popup.
/// </summary>
public class Repair_Popup : MonoBehaviour {
    public GameObject Glue;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
