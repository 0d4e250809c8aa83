/*
 * UI button that sizes its 2D collider to its width and height and forwards mouse presses and
 * clicks to assignable callbacks.
 */
using UnityEngine;
using System;

public class NotScalingButton : MUIComponent{
	public delegate void Func(NotScalingButton target);
	
	public Func onClick;
	public Func onDown;
	private bool _enable = true;
	public Vector2 baseScale;
	
	public virtual void Start(){
		baseScale = new Vector2(scaleX, scaleY);
		
		BoxCollider2D box_col = this.GetComponent<BoxCollider2D>();
		if (box_col != null)
			box_col.size = new Vector2(width, height);
		else
		{
			CircleCollider2D circle_col = this.GetComponent<CircleCollider2D>();
			// A circle collider gets half the width as its radius; height is ignored.
			if (circle_col != null)
				circle_col.radius = width * 0.5f;
		}
	}
	
	void OnMouseDown(){
		if (onDown != null)
			onDown(this);
	}
	
	/// <summary>
	/// Unity calls this only when the release happens over the same collider that was pressed.
	/// </summary>
	void OnMouseUpAsButton(){
		if (onClick != null)
			onClick(this);
	}
	
	public bool enable{
		get{
			return _enable;
		}
		
		set{			
			_enable = value;
			Collider2D col = GetComponent(typeof(Collider2D)) as Collider2D;
			if (enable)
			{
				alpha = 1;
				col.enabled = true;
			}
			else
			{				
				alpha = 0.5f;	
				col.enabled = false;
			}
		}
	}
}
