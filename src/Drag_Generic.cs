/*
 * Lets the player drag an object with the mouse while keeping the grab point under the cursor,
 * clamps it to a local rectangle and snaps it onto a target when it comes close. OnMouseDown
 * stores the cursor offset and fires the down event. OnMouseDrag moves the object, runs a
 * once-only reaction for a few object names, fires the move event, then clamps and checks the
 * snap. OnMouseUp fires the release event, and the three events let other scripts react to
 * dragging.
 */
using TS;



using UnityEngine;

using DG.Tweening;

using UnityEngine.SceneManagement;



/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects that have a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag_Generic : MonoBehaviour {



	/// <summary>
	/// These bounds are compared against localPosition, so they are in the parent's space.
	/// </summary>
	public float max_x;

	public float min_x;



	public float max_y;

	public float min_y;



	public GameObject targetObject;



	private Vector3 screenPoint;

	private Vector3 offset;



	public event System.Action ActionDownEvent;

	public event System.Action ActionMoveEvent;

	public event System.Action ActionUpEvent;



	void Start() {

	}

	public float Peek_Val;

	// Set when the part's reaction past Peek_Val has run, so it runs once and not on every drag frame.
	private bool peeked;

	void OnMouseDown() {


		Debug.Log("dragging generic");

		Sound_Manager.Click();



		// Offset from the cursor's world point to the object; each drag frame adds it back, so the
		// object does not jump to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));



        Cursor.visible = true;

        if (ActionDownEvent != null) {

			ActionDownEvent();

		}

	}









	void OnMouseDrag() {


        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		transform.position = curPosition;

		// These name checks read the position before clamping, so a reaction can fire on a frame
		// where the clamp then pulls the object back inside the bounds.
		if(transform.name=="stair_damage")
		{
			if (!peeked && gameObject.transform.position.x >= Peek_Val)
			{
				peeked = true;

				GameObject.Find("hand3").GetComponent<SpriteRenderer>().sortingOrder = 100;

				GameObject.Find("indi2").GetComponent<SpriteRenderer>().sortingOrder = -100;

				Sound_Manager.Taske_Complete();

				gameObject.GetComponent<SpriteRenderer>().DOFade(0,0.5f);

				FindObjectOfType<Repair_Popup>().Glue.SetActive(true);

                GameObject.Find("target_renderer").GetComponent<BoxCollider>().enabled = true;




            }
		}
		if (transform.name == "camera_lense")
		{
			if (!peeked && gameObject.transform.position.x >= Peek_Val)
			{
				peeked = true;

                GameObject.Find("hand3").GetComponent<SpriteRenderer>().sortingOrder = -10;
                gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
	
				GameObject.Find("camera_lense_new").transform.DOMove(new Vector2(-2.13f, -1.36f), 0.5f).SetEase(Ease.OutBounce);


			}
		}
		if (transform.name == "chair")
		{
			// Unlike the other two, the chair triggers when it is moved left to Peek_Val or
			// beyond.
			if (!peeked && gameObject.transform.position.x <= Peek_Val)
			{
				peeked = true;
				Sound_Manager.Drop_Sound();
				// Turning off its own collider stops further mouse events for the chair.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
				GameObject.Find("chair_new").transform.DOMove(new Vector2(3.11f, -0.89f), 0.5f).SetEase(Ease.OutBounce);

				GameObject.Find("hand").GetComponent<SpriteRenderer>().sortingOrder = -50;
                FindObjectOfType<Repair_Scene>().cameraBtn.enabled = false;
                FindObjectOfType<Repair_Scene>().ribonBtn.enabled = false;

            }
		}
		Debug.Log("dragging generic");

		if (ActionMoveEvent!=null) {

			ActionMoveEvent();

		}

		// Each clamp rewrites localPosition with z set to 0.
		if (gameObject.transform.localPosition.y > max_y)

		{

			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, max_y, 0);

		}

		if (gameObject.transform.localPosition.y < min_y)

		{



			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, min_y, 0);

		}



		if (gameObject.transform.localPosition.x > max_x)       // RIGHT SIDE movement lim

		{



			gameObject.transform.localPosition = new Vector3(max_x, gameObject.transform.localPosition.y, 0);

		}



		if (gameObject.transform.localPosition.x < min_x)       // LEFT SIDE movement lim

		{



			gameObject.transform.localPosition = new Vector3(min_x, gameObject.transform.localPosition.y, 0);

		}



		if (targetObject)

		{

			float dist;

			dist = Vector2.Distance(gameObject.transform.position, targetObject.transform.position);

			// Snaps when within 0.08 units in the XY plane, since Vector2.Distance drops z.
			if (dist < 0.08)

			{

				print("Distance" + dist);

				gameObject.transform.position = targetObject.transform.position;

				// Removing this component and the collider ends dragging once the object has
				// snapped.
				Destroy(gameObject.GetComponent<Drag_Generic>());

				Destroy(gameObject.GetComponent<BoxCollider>());



			}

		}

	}



	void OnMouseUp() {

        Cursor.visible = true;
		if (ActionUpEvent!=null) {

			ActionUpEvent();

		}

	}



}
