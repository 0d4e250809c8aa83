/*
 * Once both socks_sample and Socks_row exist, clones the sample twenty times under the row, one
 * sample width apart. Update polls every frame until initiate sets the flag.
 */
using UnityEngine;

public class ElementsScrollerScript : MonoBehaviour {
	private bool initiated;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (
			!initiated &&
			GameObject.Find ("socks_sample") != null &&
			GameObject.Find ("Socks_row") != null
		) {
			initiate ();
		}
	}

	private void initiate() {

		GameObject row = GameObject.Find ("Socks_row");
		for (int i = 1; i <= 20; i++) {
			GameObject sock = (GameObject)Instantiate (GameObject.Find ("socks_sample"));
			sock.transform.parent = row.transform;
			sock.name = "sock";

			// With i from 1 to 20, offsets run from -9.5 to 9.5 widths, centring the copies on x =
			// 0.
			sock.transform.position = new Vector3 (
				(i - 10.5f) 
				* GameObject.Find ("socks_sample").GetComponent<MSprite>().width,
				row.transform.position.y
			);
		}

		initiated = true;
	}
}
