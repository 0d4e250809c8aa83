/*
 * On the first frame, moves the object to the visible area's left edge, keeping its y.
 */
using UnityEngine;

public class Top_Left_point_Script : MonoBehaviour {
	bool installed=false;
	void Start () {
	
	}
	void Update () {
		if (!installed) {
			this.gameObject.transform.position = new Vector3(MApplication.instance.worldViewArea.xMin,this.gameObject.transform.position.y);
			installed=true;
		}
	}
}
