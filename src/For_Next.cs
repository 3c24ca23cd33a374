using UnityEngine;

/// <summary>
/// Set by Nut_Collider when the stairs repair ends; from then on Repair_Scene's Next is shown.
/// </summary>
public class For_Next : MonoBehaviour {

    public bool stairsFlag;

	// Update is called once per frame
	void Update () {
        if (stairsFlag)
        {
            FindObjectOfType<Repair_Scene>().Next.SetActive(true);
        }
	}
}
