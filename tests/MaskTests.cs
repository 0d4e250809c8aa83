/*
 * Paints and wipes a 100×100 opaque blue mask with DrawMask or ClearMask and a red brush, through
 * a press, one drag and a release, then reads single pixels. DrawMask is expected to clear the
 * mask on Start and paint the brush inside a circle; ClearMask wipes a square; with continuous
 * set, both cover the path between points.
 */
using UnityEngine;
using Xunit;

/// Masks of 100×100 pixels at world (0, 0): on a 1280×720 screen, pixel (x, y) is under screen (590 + x, 310 + y).
public class MaskTests {
	static readonly Color clear = new Color(0, 0, 0, 0);
	static readonly Color red = new Color(1, 0, 0, 1);
	static readonly Color blue = new Color(0, 0, 1, 1);

	/// A mask with a DrawMask or ClearMask script on it, started; the brush texture is red.
	static SpriteRenderer mask<T>(int brushSize, bool continuous) where T : MonoBehaviour, new() {
		Scene.fresh(1280, 720);
		SpriteRenderer mask = Scene.sprite(100, 100, blue);
		// dynamic lets one helper set the same-named fields of either class; a wrong name fails
		// only at run time.
		dynamic script = mask.gameObject.AddComponent<T>();
		script.sr = mask;
		script.brushTexture = Scene.sprite(100, 100, red);
		script.brushSize = brushSize;
		script.continuous = continuous;
		mask.gameObject.SendMessage("Start");
		return mask;
	}

	static void stroke(SpriteRenderer mask, int fromX, int fromY, int toX, int toY) {
		// The mask's left edge is at screen 640 − 50 = 590; the added 0.5 aims at the centre of
		// pixel (x, y).
		Scene.send(mask.gameObject, "OnMouseDown", 590.5f + fromX, 310.5f + fromY);
		Scene.send(mask.gameObject, "OnMouseDrag", 590.5f + toX, 310.5f + toY);
		Scene.send(mask.gameObject, "OnMouseUp", 590.5f + toX, 310.5f + toY);
	}

	static Color at(SpriteRenderer mask, int x, int y) {
		return mask.sprite.texture.GetPixels(x, y, 1, 1)[0];
	}

	[Fact]
	public void DrawMaskStartsClearAndPaintsTheBrushInsideARoundPen() {
		SpriteRenderer mask = mask<DrawMask>(50, false);
		Assert.All(mask.sprite.texture.GetPixels(0, 0, 100, 100), pixel => Assert.Equal(clear, pixel));
		stroke(mask, 50, 50, 50, 50);
		Assert.Equal(red, at(mask, 50, 50));
		Assert.Equal(red, at(mask, 50, 26));
		Assert.Equal(clear, at(mask, 25, 25));
		Assert.Equal(clear, at(mask, 74, 74));
	}

	[Fact]
	public void DrawMaskPaintsAlongTheDragWhenContinuous() {
		SpriteRenderer mask = mask<DrawMask>(10, true);
		stroke(mask, 20, 50, 80, 50);
		Assert.Equal(red, at(mask, 50, 50));
		Assert.Equal(clear, at(mask, 50, 60));
	}

	[Fact]
	public void DrawMaskNearTheLeftEdgeEndsAtThePensRightEdge() {
		SpriteRenderer mask = mask<DrawMask>(50, false);
		stroke(mask, 10, 50, 10, 50);
		Assert.Equal(red, at(mask, 0, 50));
		Assert.Equal(red, at(mask, 34, 50));
		Assert.Equal(clear, at(mask, 35, 50));
	}

	[Fact]
	public void ClearMaskWipesASquareAroundThePointer() {
		SpriteRenderer mask = mask<ClearMask>(50, false);
		stroke(mask, 50, 50, 50, 50);
		Assert.Equal(clear, at(mask, 25, 25));
		Assert.Equal(clear, at(mask, 74, 74));
		Assert.Equal(blue, at(mask, 24, 50));
		Assert.Equal(blue, at(mask, 75, 50));
	}

	[Fact]
	public void ClearMaskWipesAlongTheDragWhenContinuous() {
		SpriteRenderer mask = mask<ClearMask>(10, true);
		stroke(mask, 20, 50, 80, 50);
		Assert.Equal(clear, at(mask, 50, 50));
		Assert.Equal(blue, at(mask, 50, 60));
	}

	[Fact]
	public void ClearMaskShiftsItsSquareInsideTheLeftEdgeAndIgnoresPointsPastTheRight() {
		SpriteRenderer mask = mask<ClearMask>(50, false);
		stroke(mask, 126, 50, 126, 50);
		Assert.All(mask.sprite.texture.GetPixels(0, 0, 100, 100), pixel => Assert.Equal(blue, pixel));
		stroke(mask, 10, 50, 10, 50);
		Assert.Equal(clear, at(mask, 0, 50));
		Assert.Equal(clear, at(mask, 49, 50));
		Assert.Equal(blue, at(mask, 50, 50));
	}
}
