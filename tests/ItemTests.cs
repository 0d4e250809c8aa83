/*
 * Drives DragItem, ClickItem, NotScalingButton and ElementsScrollerScript the way the host does,
 * sending mouse messages at screen points through Scene.send and checking positions, sound,
 * colliders, callbacks and layout. After Scene.fresh(1280, 720), screen (640, 360) is world (0, 0)
 * and 100 pixels make one world unit.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests {
	static readonly Color white = new Color(1, 1, 1, 1);

	[Fact]
	public void DragItemCarriesTheToolWithItsSoundAndPutsItBack() {
		Scene.fresh(1280, 720);
		GameObject tool = new GameObject("tool");
		tool.transform.position = new Vector3(1, 2, 0);
		AudioSource audio = tool.AddComponent<AudioSource>();
		DragItem drag = tool.AddComponent<DragItem>();
		drag.tool = tool;
		drag.sound = tool.AddComponent<MSound>();
		// The static volume is copied into the AudioSource on play, so 0.3 shows up there; it
		// stays set for later tests.
		MSound.volume = 0.3f;

		// (2 × 740 / 1280 − 1) × 3.6 × 1280 / 720 = 1, so the press puts the tool at world (1, 0,
		// 0).
		Scene.send(tool, "OnMouseDown", 740, 360);
		Scene.near(1, 0, 0, tool.transform.position);
		Assert.True(audio.isPlaying);
		Assert.Equal(0.3f, audio.volume);
		// (640, 460) is world (0, 1); while dragging, the tool is expected at z −3.
		Scene.send(tool, "OnMouseDrag", 640, 460);
		Scene.near(0, 1, -3, tool.transform.position);
		// The release puts the tool back at its start, (1, 2, 0), not under the pointer.
		Scene.send(tool, "OnMouseUp", 640, 460);
		Scene.near(1, 2, 0, tool.transform.position);
		Assert.False(audio.isPlaying);
	}

	[Fact]
	public void DragItemStaysWhenBlockedAndDragsWithoutASound() {
		Scene.fresh(1280, 720);
		GameObject tool = new GameObject("tool");
		tool.transform.position = new Vector3(1, 2, 0);
		DragItem drag = tool.AddComponent<DragItem>();
		drag.tool = tool;
		drag.blocked = true;
		// While blocked, none of the three messages may move the tool.
		foreach (string message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" }) {
			Scene.send(tool, message, 640, 360);
			Scene.near(1, 2, 0, tool.transform.position);
		}
		drag.blocked = false;
		Scene.send(tool, "OnMouseDown", 640, 360);
		Scene.near(0, 0, 0, tool.transform.position);
		Scene.send(tool, "OnMouseDrag", 640, 360);
		Scene.near(0, 0, -3, tool.transform.position);
		Scene.send(tool, "OnMouseUp", 640, 360);
		Scene.near(1, 2, 0, tool.transform.position);
	}

	/// <summary>
	/// 5 pixels from the press keeps the collider on and 10 turns it off; moving back to 5 does not
	/// turn it on again, only the release does.
	/// </summary>
	[Fact]
	public void ClickItemTurnsItsColliderOffTenPixelsFromThePressUntilRelease() {
		GameObject item = new GameObject("item");
		CircleCollider2D coll = item.AddComponent<CircleCollider2D>();
		item.AddComponent<ClickItem>().coll = coll;
		Scene.send(item, "OnMouseDown", 300, 300);
		Scene.send(item, "OnMouseDrag", 305, 300);
		Assert.True(coll.enabled);
		Scene.send(item, "OnMouseDrag", 310, 300);
		Assert.False(coll.enabled);
		Scene.send(item, "OnMouseDrag", 305, 300);
		Assert.False(coll.enabled);
		Scene.send(item, "OnMouseUp", 305, 300);
		Assert.True(coll.enabled);
	}

	/// A button on a 100×50 pixel sprite: 1 × 0.5 world units.
	static NotScalingButton button() {
		return Scene.sprite(100, 50, white).gameObject.AddComponent<NotScalingButton>();
	}

	[Fact]
	public void ButtonSizesABoxColliderElseACircleOne() {
		NotScalingButton boxed = button();
		BoxCollider2D box = boxed.gameObject.AddComponent<BoxCollider2D>();
		CircleCollider2D ignored = boxed.gameObject.AddComponent<CircleCollider2D>();
		boxed.gameObject.SendMessage("Start");
		Assert.Equal(new Vector2(1, 0.5f), box.size);
		Assert.Equal(0f, ignored.radius);

		NotScalingButton round = button();
		CircleCollider2D circle = round.gameObject.AddComponent<CircleCollider2D>();
		round.gameObject.SendMessage("Start");
		Assert.Equal(0.5f, circle.radius);
	}

	[Fact]
	public void ButtonCallsOnDownAndOnClickWithItselfWhenSet() {
		NotScalingButton target = button();
		// The callbacks are still null here, and these messages must not throw.
		Scene.send(target.gameObject, "OnMouseDown", 0, 0);
		Scene.send(target.gameObject, "OnMouseUp", 0, 0);
		Scene.send(target.gameObject, "OnMouseUpAsButton", 0, 0);
		List<string> calls = new List<string>();
		target.onDown = b => calls.Add("down " + (b == target));
		target.onClick = b => calls.Add("click " + (b == target));
		Scene.send(target.gameObject, "OnMouseDown", 0, 0);
		Scene.send(target.gameObject, "OnMouseUp", 0, 0);
		Scene.send(target.gameObject, "OnMouseUpAsButton", 0, 0);
		// Released off the button, Unity sends OnMouseUp alone: no click.
		Scene.send(target.gameObject, "OnMouseDown", 0, 0);
		Scene.send(target.gameObject, "OnMouseUp", 500, 500);
		Assert.Equal(new[] { "down True", "click True", "down True" }, calls);
	}

	[Fact]
	public void DisabledButtonIsHalfSeeThroughWithItsColliderOff() {
		NotScalingButton target = button();
		BoxCollider2D box = target.gameObject.AddComponent<BoxCollider2D>();
		target.enable = false;
		Assert.Equal(0.5f, target.alpha);
		Assert.False(box.enabled);
		target.enable = true;
		Assert.Equal(1f, target.alpha);
		Assert.True(box.enabled);
	}

	[Fact]
	public void SocksRowLaysOutTwentyCopiesOnceBothObjectsExist() {
		GameObject scroller = new GameObject("scroller");
		scroller.AddComponent<ElementsScrollerScript>();
		scroller.SendMessage("Update");
		GameObject sample = Scene.sprite(64, 64, white).gameObject;
		sample.name = "socks_sample";
		sample.AddComponent<MSprite>();
		scroller.SendMessage("Update");
		Assert.Null(GameObject.Find("sock"));

		GameObject row = new GameObject("Socks_row");
		row.transform.position = new Vector3(0, -2, 0);
		scroller.SendMessage("Update");
		scroller.SendMessage("Update");
		Assert.Equal(20, row.transform.childCount);
		for (int i = 1; i <= 20; i++) {
			Transform sock = row.transform.GetChild(i - 1);
			Assert.Equal("sock", sock.gameObject.name);
			Assert.Equal((i - 10.5f) * 0.64f, sock.position.x, 4);
			Assert.Equal(-2f, sock.position.y);
		}
	}
}
