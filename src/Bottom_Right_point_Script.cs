using UnityEngine;

public class Bottom_Right_point_Script : MonoBehaviour {
	private bool installed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once, from Update; the two-argument Vector3 resets z to zero.
		if (!installed) {
			gameObject.transform.position = new Vector3 (
				MApplication.instance.worldViewArea.xMax,
		    	gameObject.transform.position.y
			);

			installed = true;
		}
	}
}
