using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Keeps this object, and the music it plays, alive across scene loads.
		DontDestroyOnLoad(gameObject);

	}

	// Update is called once per frame
	void Update () {

		

	}
}
