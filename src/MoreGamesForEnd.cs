/*
 * Shows one promoted-game icon on an end screen, using the Game and Image URL keys that
 * GetSplashLink stores. It hides itself unless the popup flag is "YES" and RemoveAds is 0. Each
 * instance bumps a shared counter in Awake, and the parity of that counter picks either its own
 * slot or the slot three higher.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Xml.Serialization;
using System.Text;
using UnityEngine.UI;

public class MoreGamesForEnd : MonoBehaviour {

	/// <summary>
	/// Static, so it counts Awake calls of every instance across scene loads during one run.
	/// </summary>
	public static int number=0;

	public int itemNumber;
	private int alternateItemNumber;
	private int originalItemNumber;

	private Image render;

	private bool same;

	private WWW www;

	private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();

	void Awake(){
        if(PlayerPrefs.GetString("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt("RemoveAds") !=0)
        {
            this.gameObject.SetActive(false);
        }
		originalItemNumber = itemNumber;
		// Example: itemNumber 2 gives an alternate slot of 5.
		alternateItemNumber = itemNumber+3;
		number++;
    }

	void Start () {
		// An even count selects the alternate slot and an odd count the original; after a single
		// instance wakes twice, number is 2 and slot 2 becomes 5.
		if (number % 2 == 0) {
			itemNumber = alternateItemNumber;
		} else {
			itemNumber = originalItemNumber;
		}
		render = GetComponent <Image>();
		ChangeIcon ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ChangeIcon()
    {
		same = false;
		// When the slot's game URL equals AdsIds.appId, slot 7 supplies both the image and the
		// link instead.
		if (PlayerPrefs.GetString("Game" + itemNumber + "Url") == AdsIds.appId) {
			same = true;
		}
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + itemNumber + "Url")));
		} else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString("Image7Url")));
		}
	}

	public void ImageClicked(){
		if(!same){
			Application.OpenURL (PlayerPrefs.GetString ("Game" + itemNumber + "Url"));
		}else{
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}

	IEnumerator downloadImg(string url){
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		// A failed download leaves the icon as it is, not showing an error texture.
		if (!string.IsNullOrEmpty (www.error)) yield break;
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create (texture, new Rect (0f, 0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;
	}
}
