using UnityEngine;
using Xunit;

public class ItemTests {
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
}
