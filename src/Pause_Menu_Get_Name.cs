/*
 * Sends a mouse click on this collider to Pause_Menu_New, choosing the method by this object's own
 * name: PauseBtn, close, home, restart, back, rate or fb. Any other name does nothing.
 */
using UnityEngine;

public class Pause_Menu_Get_Name : MonoBehaviour {

    [HideInInspector]
    public string name;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        name = gameObject.name;

        if (name == "PauseBtn")
        {
            // FindObjectOfType searches the scene on each click, so an active Pause_Menu_New must
            // exist.
            FindObjectOfType<Pause_Menu_New>().pause();
        }
        if (name == "close")
        {
            FindObjectOfType<Pause_Menu_New>().close();
        }
        if (name == "home")
        {
            FindObjectOfType<Pause_Menu_New>().home();
        }
        if (name == "restart")
        {
            FindObjectOfType<Pause_Menu_New>().restart();
        }
        if (name == "back")
        {
            FindObjectOfType<Pause_Menu_New>().back();
        }
        if (name == "rate")
        {
            FindObjectOfType<Pause_Menu_New>().rate();
        }
        if (name == "fb")
        {
            FindObjectOfType<Pause_Menu_New>().facebook();
        }

    }
}
