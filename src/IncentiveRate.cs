/*
 * Clicked opens a fixed URL, records AlreadyRated as 1, adds 1000 to coincollected, saves both,
 * then hides this object.
 */
using UnityEngine;

public class IncentiveRate : MonoBehaviour {

	void Awake(){
	}

	void Start(){
	}

	void Update(){
	}

	public void Clicked(){
		Application.OpenURL ("https://itunes.apple.com/app/id1196144248");
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("coincollected",PlayerPrefs.GetInt("coincollected") + 1000);
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
	}
}
