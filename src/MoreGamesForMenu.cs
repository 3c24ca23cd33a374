/*
 * Rotates a promoted-game icon through slots 1 to 6 every 15 seconds. It loads the image from the
 * stored Image URL and opens the matching Game URL on click. It hides itself under the same
 * popup-flag and RemoveAds test as the end-screen icon. It can also be dragged to the touch point,
 * and its Button is off during a drag, so letting go is not taken as a click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Xml.Serialization;
using System.Text;
using UnityEngine.UI;

public class MoreGamesForMenu : MonoBehaviour {

	private float timer = 0f;
	private float changeIconTimer = 15f;
	private Image render;

	/// <summary>
	/// Static, so the rotation carries on across re-enables and instances instead of restarting at
	/// slot 1.
	/// </summary>
	private static int currentIcon=0;

	private bool same;

	// The icon made from the last download: it goes, with its texture, when the next one comes.
	private Sprite icon;

	private WWW www;

	private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();
	// Use this for initialization
	void Awake(){
        if (PlayerPrefs.GetString("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt("RemoveAds") != 0)
        {
            this.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Each enable moves to the next icon at once, while the timer keeps its accumulated value.
	/// </summary>
	void OnEnable () {
		render = GetComponent <Image>();
		ChangeIcon ();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= changeIconTimer) {
			timer = 0f;
			ChangeIcon ();
		}
	}

	public void Drag(){
		transform.position = Utility.touchPosition ();
	}

	public void Cross(){
		gameObject.SetActive (false);
	}

	void ChangeIcon(){
		same = false;
		// Sequence 0→1, 1→2 … 6→1; slot 7 is reached only as the substitute when a slot points at
		// this app.
		if (currentIcon < 6) {
			currentIcon++;
		} else {
			currentIcon = 1;
		}
		// Comparing with AdsIds.appId keeps this app from advertising itself; slot 7 is used for
		// both image and link then.
		if (PlayerPrefs.GetString ("Game" + currentIcon + "Url") == AdsIds.appId) {
			same = true;
			Debug.Log ("Caught Same");
		}
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
		} else {
			Debug.Log ("Get Image 7");
			StartCoroutine (downloadImg (PlayerPrefs.GetString("Image7Url")));
		}
	}

	public void ImageClicked(){
		Debug.Log ("Image Clicked");
		if(!same){
			Application.OpenURL (PlayerPrefs.GetString ("Game" + currentIcon + "Url"));
		}else{
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}

	public void BeginDrag(){
		Debug.Log ("Drag Down");
		GetComponent <Button>().enabled = false;
	}

	public void EndDrag(){
		Debug.Log ("Drag Up");
		GetComponent <Button>().enabled = true;
	}

	IEnumerator downloadImg(string url){
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		// A failed download leaves the icon as it is, not showing an error texture.
		if (!string.IsNullOrEmpty (www.error)) yield break;
		www.LoadImageIntoTexture (texture);
		www.Dispose ();
		Sprite image = Sprite.Create (texture, new Rect (0f, 0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;
		// The old sprite and its texture are destroyed after the new one is shown, so repeated
		// rotations do not pile up textures.
		if (icon) {
			Destroy (icon.texture);
			Destroy (icon);
		}
		icon = image;
	}
}
