using UnityEngine;
using DG.Tweening;

/// <summary>
/// One wish in a customer's bubble (Cafe_Scene.Characters[i], child 0); foodWanted is the item that
/// meets it. With both wishes met the customer walks off and the next one comes in.
/// </summary>
public class Food_Collider : MonoBehaviour {
    public GameObject foodWanted;

	void OnTriggerEnter (Collider col) {
        if (col.gameObject == foodWanted)
        {
            Debug.Log("ok mil gya");
            TS.Sound_Manager.Hit();
            // The wish is hidden; the bubble is done when neither of its wishes is showing.
            gameObject.SetActive(false);
            Transform bubble = gameObject.transform.parent;
            if (bubble.GetChild(0).gameObject.activeSelf || bubble.GetChild(1).gameObject.activeSelf)
            {
                return;
            }
            Cafe_Scene cafe = FindObjectOfType<Cafe_Scene>();
            GameObject character = bubble.parent.gameObject;
            character.transform.DOMove(new Vector2(-9f, character.transform.position.y), 1f);
            int next = System.Array.IndexOf(cafe.Characters, character) + 1;
            if (next < cafe.Characters.Length)
            {
                TS.Sound_Manager.Taske_Complete();
                TS.Sound_Manager.Nice();
                // Run on the scene driver, since this wish's object is hidden.
                cafe.StartCoroutine(cafe.Cloud_Open(next));
            }
            else
            {
                TS.Sound_Manager.Scene_Complete();
                cafe.Next.SetActive(true);
                if (PlayerPrefs.GetInt("current_level") >= PlayerPrefs.GetInt("level_info"))
                {
                    PlayerPrefs.SetInt("level_info", 3);
                }
                Debug.Log("hogya khatam");
            }
        }
        else
        {
            Debug.Log("yeh nai hai");
        }
	}
}
