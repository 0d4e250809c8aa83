using UnityEngine;

/// <summary>
/// Paints the brush texture into the sprite's mask through a round brush. The mask starts fully
/// transparent. The brush texture is read at the same pixel coordinates, so it must be at least as
/// large as the mask.
/// </summary>
public class DrawMask : MonoBehaviour {
	
	public SpriteRenderer sr;
	public SpriteRenderer brushTexture;
	/*
	 * To draw in the top-right corner set pen
	 * to the texture in the top-right corner
	 * and continuous property to false.
	 * To draw lines use some texture
	 * and continuous to true.
	 */
	Color cl;
	private Texture2D tex;
	private Texture2D bTex;
	private Color[][] brush;
	public bool continuous;
	private Color[] brC; // brush cliping area to apply the texture to the mask
	private Color[] srC; // sr cliping area where the new texture will be set
	private Color[] myC; //my cliping area that will be shown for the sr
	private Color[] c;
	private Color[] curr;
	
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
		clearTexture();
	}
	
	private void clearTexture() {
		cl = new Color(0f, 0f, 0f, 0f);
		for (int i = 0; i < tex.width; i++) {
			for (int j = 0; j < tex.height; j++) {
				tex.SetPixel(i, j, cl);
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
		sr.sprite.texture.Apply(false);
	}
	
	private void drawBrush(int x, int y) {
		int radius = (int) (brushSize * 0.5f);
		int xStart = Mathf.Min(Mathf.Max(x - radius, 0), bTex.width);
		int yStart = Mathf.Min(Mathf.Max(y - radius, 0), bTex.height);
		// The last term ends the region at the circle's right edge, x + radius, so a start clamped
		// to 0 shrinks the width. For example, x = 10 and radius 25 give xStart 0 and sx 35.
		int sx = Mathf.Min(Mathf.Min(brushSize, tex.width-xStart), x-xStart+radius);
		int sy = Mathf.Min(Mathf.Min(brushSize, tex.height-yStart), y-yStart+radius);
		// Offset of xStart inside the brush square: 0 unless clamped, 15 in the example above.
		int XDeltaStart = xStart - x + radius;
		int YDeltaStart = yStart - y + radius;
		if (sx > 0 && sy > 0) {
			c = bTex.GetPixels (xStart, yStart, sx, sy);
			curr = tex.GetPixels (xStart, yStart, sx, sy); 

			// GetPixels returns rows bottom-up, each sx wide, so i*sx + j addresses row i, column
			// j.
			for (int i = 0; i < sy; i++) {
				for (int j = 0; j < sx; j++) {
					int py = i + YDeltaStart;
					int px = j + XDeltaStart;
					// Same as (px - radius)^2 + (py - radius)^2 > radius^2. Outside the circle the
					// current mask pixel is kept; inside it the brush pixel is used.
					if (px*px + py*py - 2*radius*(py+px) + radius*radius > 0) {
						c[i*sx+j] = curr[i*sx+j];
					}
				}
			}
			
			tex.SetPixels(xStart, yStart, sx, sy, c);
		}
		curr = null;
		c = null;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
