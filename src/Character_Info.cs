using UnityEngine;

/// <summary>
/// Holds a moviegoer's formate, seat and movie values and has no behaviour of its own.
/// </summary>
public class Character_Info : MonoBehaviour {



	public string formate;

	public string seat;

	public string movie;

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
