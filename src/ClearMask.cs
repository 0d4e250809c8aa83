using UnityEngine;

/// <summary>
/// Wipes transparent squares out of the sprite's texture along the pointer's path. The texture is
/// edited in place, so it must be readable.
/// </summary>
public class ClearMask : MonoBehaviour {
	
	public SpriteRenderer sr;
	public SpriteRenderer brushTexture;
	/*
	 * To draw in the top-right corner set pen
	 * to the texture in the top-right corner
	 * and continuous property to false.
	 * To draw lines use some texture
	 * and continuous to true.
	 */
	private Color c;
	private Texture2D tex;
	private Texture2D bTex;
	private Color[][] brush;
	public bool continuous; 
	private Color[] cl; //blank color
	
	//positions relative to sprite
	private Vector3 prevPosition = new Vector3();
	private Vector3 curPosition = new Vector3();
	private Vector3 transition = new Vector3();
	
	//so as to do it only when the user moved the mouse away from the prev position
	public float delta = 20f;
	
	public int brushSize = 50;
	
	// Use this for initialization
	void Start () {
		tex = sr.sprite.texture;
		bTex = brushTexture.sprite.texture;
		// drawBrush never writes more than brushSize by brushSize pixels, so this array is always
		// long enough.
		cl = new Color[brushSize * brushSize];
		for (int i = 0; i < cl.Length; i++) {
			cl[i] = new Color(0f, 0f, 0f, 0f);
		}
	}
	
	private void clearTexture() {
		c = new Color(0f, 0f, 0f, 0f);
		for (int i = 0; i < bTex.width; i++) {
			for (int j = 0; j < bTex.height; j++) {
				bTex.SetPixel(i, j, c);
			}
		}
		tex.Apply();
	}
	
	void OnMouseDown () {		
		Vector3 mousePos = MouseToGameObject(Input.mousePosition, sr, tex);
		curPosition.x = mousePos.x;
		curPosition.y = mousePos.y;
		prevPosition.x = mousePos.x;
		prevPosition.y = mousePos.y;
	}
	
	Vector3 MouseToGameObject(Vector3 mouse, SpriteRenderer sr, Texture2D tx) {
		Vector3 wp = Camera.main.ScreenToWorldPoint(mouse);
		
        wp = sr.transform.worldToLocalMatrix.MultiplyPoint(wp);
        wp.z = 0;
        // Assumes 100 pixels per unit and a centred pivot. For example, local (0.5, -0.25) on a
        // 256x256 texture gives pixel (178, 103).
        wp.x *= 100;
        wp.y *= 100;
		wp.x += tx.width*0.5f;
		wp.y += tx.height*0.5f; //pixel position
		return wp;
	}
	
	void OnMouseUp () {
		draw ();
	}
	
	void OnMouseDrag () {
		Vector3 mousePos = MouseToGameObject(Input.mousePosition, sr, tex);
		curPosition.x = mousePos.x;
		curPosition.y = mousePos.y;
		transition = curPosition - prevPosition;
		// prevPosition only advances once the pointer is more than delta texture pixels away.
		if (transition.magnitude > delta) {
			draw();
			prevPosition = curPosition;
		}
	}
	
	private void draw () {
		if (continuous) {
			//lame linear equation between the two
			if (Mathf.Abs(transition.x) > Mathf.Abs(transition.y)) {
				if (prevPosition.x < curPosition.x) {
					for (int i = (int)prevPosition.x; i <= curPosition.x; i++) {
						float deltaY = (i-prevPosition.x) / transition.x;
						int yVal = (int)(prevPosition.y + deltaY * transition.y);
						drawBrush(i, yVal);
					}
				}
				else {
					for (int i = (int)prevPosition.x; i >= curPosition.x; i--) {
						float deltaY = (i-prevPosition.x) / transition.x;
						int yVal = (int)(prevPosition.y + deltaY * transition.y);
						drawBrush(i, yVal);
					}
				}
			}
			else {
				if (prevPosition.y < curPosition.y) {
					for (int i = (int)prevPosition.y; i <= curPosition.y; i++) {
						float deltaX = (i-prevPosition.y) / transition.y;
						int xVal = (int)(prevPosition.x + deltaX * transition.x);
						drawBrush(xVal, i);
					}
				}
				else {
					for (int i = (int)prevPosition.y; i >= curPosition.y; i--) {
						float deltaX = (i-prevPosition.y) / transition.y;
						int xVal = (int)(prevPosition.x + deltaX * transition.x);
						drawBrush(xVal, i);
					}
				}
			}
		}
		else {
			//discrete draw
			drawBrush((int)curPosition.x, (int)curPosition.y);
		}
		// One upload per segment, not per dot; false skips rebuilding mipmaps.
		sr.sprite.texture.Apply(false);
	}
	
	private void drawBrush(int x, int y) {
		
		// A start clamped to 0 keeps the full width, so near the left or bottom edge the block
		// shifts inward.
		int xStart = Mathf.Min(Mathf.Max((int)(x - brushSize*0.5), 0), bTex.width);
		int yStart = Mathf.Min(Mathf.Max((int)(y - brushSize*0.5), 0), bTex.height);
		int sx = Mathf.Min(Mathf.Min(brushSize, bTex.width-xStart), tex.width-xStart);
		int sy = Mathf.Min(Mathf.Min(brushSize, bTex.height-yStart), tex.height-yStart);
		if (sx > 0 && sy > 0) {
			tex.SetPixels(xStart, yStart, sx, sy, cl);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
