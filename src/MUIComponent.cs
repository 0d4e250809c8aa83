using UnityEngine;

/// <summary>
/// Scale, size and alpha of a UI object's sprite. Sizes are in world units, at the sprite's pixels per unit.
/// </summary>
public class MUIComponent : MonoBehaviour {
	public float scaleX{
		get{
			return transform.localScale.x;
		}
	}

	public float scaleY{
		get{
			return transform.localScale.y;
		}
	}

	public float width{
		get{
			Sprite sprite = GetComponent<SpriteRenderer>().sprite;
			return sprite.rect.width / sprite.pixelsPerUnit;
		}
	}

	public float height{
		get{
			Sprite sprite = GetComponent<SpriteRenderer>().sprite;
			return sprite.rect.height / sprite.pixelsPerUnit;
		}
	}

	public float alpha{
		get{
			return GetComponent<SpriteRenderer>().color.a;
		}

		set{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			Color color = sr.color;
			color.a = value;
			sr.color = color;
		}
	}
}
