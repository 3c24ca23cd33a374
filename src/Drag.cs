/*
 * Lets the player drag a sprite with the mouse. On press it records the grab offset and start
 * position, lifts the sprite's sorting order, and plays the pick sound and particles. While
 * dragging, the sprite follows the cursor on the z 0 plane when shouldDrag is set. On release it
 * raises ActionUpEvent and then snaps the item back to its start. Other scripts hook the three
 * events to react, and GameManager receives the start position. Items tagged lost or waste also
 * raise a named hand sprite, and lower it again on release.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]



public class Drag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
     
    public event System.Action ActionMoveEvent;
     
    public event System.Action ActionUpEvent;
     
     
     
    private Vector3 screenPoint;
    private Vector3 offset;

    public ParticleSystem Pick_Particles;

    private Vector2 oldPosition;


    private int oldLayer;

    public AudioSource pickSound;

    public bool shouldDrag;






     

    void Start () {
    	shouldDrag = true;

    	if (GameObject.Find("pick_item"))

    		Pick_Particles = GameObject.Find("pick_item").GetComponent<ParticleSystem>();

    	if (GameObject.Find("pick"))

    		pickSound = GameObject.Find("pick").GetComponent<AudioSource>();
    }

    

    //when mousedown on 
    void OnMouseDown()
    {
    	// The gap between the item and the cursor's world point keeps the grabbed spot under the
    	// cursor, so the item's centre does not jump to it.
    	offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    	Cursor.visible = true;
    	
    	if (pickSound)
    		pickSound.Play();

        if (ActionDownEvent != null) {
            ActionDownEvent();
        }

        oldPosition = gameObject.transform.position;
		GameManager.Instance.oldFoodPosition = gameObject.transform.position;


        if (gameObject.transform.tag == "lost")
        	GameObject.Find("hand1").GetComponent<SpriteRenderer>().sortingOrder = 111;

        if (gameObject.transform.tag == "waste")
        	GameObject.Find("hand2").GetComponent<SpriteRenderer>().sortingOrder = 111;

        
        
        if (gameObject.transform.childCount == 0)
        {
			// Only childless items are lifted to order 100; oldLayer keeps the value that
			// OnMouseUp restores.
			oldLayer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        	gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;

        }
        


        if (gameObject.transform.name == "skrewdriver")
        	gameObject.GetComponent<PopUp>().enabled = false;

        if (Pick_Particles) {
        	Pick_Particles.gameObject.transform.position = gameObject.transform.position;
        	Pick_Particles.Play();
        	Pick_Particles.gameObject.GetComponent<AudioSource>().Play();
        }
        

    }
     
    //dragging the item around when draging it on scene
    void OnMouseDrag()
    {

    	Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
     	// With shouldDrag false the move event still fires, but the item stays put.
     	if(shouldDrag){
            transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        }

        if (ActionMoveEvent != null) {
            ActionMoveEvent();
        }

        	

    }
     
    //mouse up on items
    void OnMouseUp()
    {   
 
        
	Cursor.visible = true;

    	if (gameObject.transform.name == "skrewdriver" && shouldDrag)
        		gameObject.GetComponent<PopUp>().enabled = true;

        if (gameObject.transform.childCount == 0)
        {

         	gameObject.GetComponent<SpriteRenderer>().sortingOrder = oldLayer;

        }

        if (ActionUpEvent != null) {
            ActionUpEvent();
        }

        // ActionUpEvent listeners run before this reset, so they still see the dropped position;
        // afterwards a draggable item returns to where the press began.
        if (shouldDrag)
        	gameObject.transform.position = oldPosition;


        if (gameObject.transform.tag == "food") {
        	gameObject.GetComponent<BoxCollider>().enabled = true;
        	gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }

        if (gameObject.transform.tag == "lost")
        	GameObject.Find("hand1").GetComponent<SpriteRenderer>().sortingOrder = -11;

        if (gameObject.transform.tag == "waste")
        	GameObject.Find("hand2").GetComponent<SpriteRenderer>().sortingOrder = -11;



    }
}
