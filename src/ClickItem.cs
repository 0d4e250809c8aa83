using UnityEngine;

public class ClickItem : MonoBehaviour {

	private Vector3 startPos;
	private Vector3 dragOffset;
	public CircleCollider2D coll;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		startPos = Input.mousePosition;
	}
	
	void OnMouseDrag () {
		dragOffset = Input.mousePosition - startPos;
		// At 10 or more screen pixels from startPos the collider stays off until release.
		if (dragOffset.magnitude >= 10) {
			coll.enabled = false;			
		}
	}
	
	void OnMouseUp () {
		coll.enabled = true;
	}
}
