/*
 * Reacts to an object named "ticket" entering this trigger by playing a cutting sound and paper
 * particles, then consuming the ticket. It removes the ticket's Drag component, hides the ticket
 * and its first three children while raising their sorting orders, and enables this object's box
 * collider and the collider and sprite of "ticket_sel".
 */
using UnityEngine;
using TS;

public class Bin_Collider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Any other collider entering is ignored; the ticket must have at least three children, or the
	/// GetChild calls throw.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
        if (col.gameObject.transform.name == "ticket")
        {
            GameObject.Find("indi").GetComponent<SpriteRenderer>().sortingOrder = -100;
            gameObject.GetComponent<BoxCollider>().enabled = true;
            Sound_Manager.Play_Sound("cutting");
            Sound_Manager.Particles_Play("paper_particles");
            Destroy(col.gameObject.GetComponent<Drag>());
            // With its Drag component gone, the ticket stays at this fixed local position.
            col.gameObject.transform.localPosition = new Vector2(0f, 0.087f);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
            col.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 3;
            col.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
            col.gameObject.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            col.gameObject.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;

            
            GameObject.Find("ticket_sel").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("ticket_sel").GetComponent<SpriteRenderer>().enabled = true;
        }

    }

}
