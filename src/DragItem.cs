/*
 * Lets the pointer carry the tool object while pressed, then snaps it back on release, playing the
 * optional sound meanwhile; setting blocked makes all three handlers do nothing.
 */
using UnityEngine;

public class DragItem : MonoBehaviour{
	public GameObject tool;
	private Vector3 oldPosition;

	public MSound sound;
	//to be able to deactivate it in the other scripts
	public bool blocked;
	
	protected void OnMouseDown () {		
		if (!blocked) {
			// Saved before the tool moves so that OnMouseUp can return it here.
			oldPosition = tool.transform.position;
			Vector3 touchedPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);  
			tool.transform.position = new Vector3(touchedPoint.x, touchedPoint.y, 0);
			if (sound != null) {
				sound.play();
			}
		}
	}
	
	protected void OnMouseDrag () {
		if (!blocked) {
			Vector3 touchedPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);  
			// Dragging sets z to -3, while the press itself uses z 0.
			tool.transform.position = new Vector3(touchedPoint.x, touchedPoint.y, -3);
		}
	}
	
	protected void OnMouseUp () {
		if (!blocked) {
			if (sound != null){
				sound.stop();
			}
			tool.transform.position = oldPosition;
		}
	}
}
