using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Does the host's part for the tests, as Unity would.
static class Scene {
	/// A new MApplication on a screen of that size at 160 dpi, with the main camera at (0, 0, -10).
	public static MApplication fresh(int width, int height) {
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = 160;
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		Camera.main = camera.AddComponent<Camera>();
		typeof(MApplication).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		return MApplication.instance;
	}

	/// An object at world (0, 0) with a sprite of that size, filled with one colour.
	public static SpriteRenderer sprite(int width, int height, Color fill) {
		Texture2D texture = new Texture2D(width, height);
		texture.SetPixels(0, 0, width, height, Enumerable.Repeat(fill, width * height).ToArray());
		SpriteRenderer sr = new GameObject("sprite").AddComponent<SpriteRenderer>();
		sr.sprite = Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		return sr;
	}

	public static void near(float x, float y, float z, Vector3 actual) {
		Assert.Equal(x, actual.x, 4);
		Assert.Equal(y, actual.y, 4);
		Assert.Equal(z, actual.z, 4);
	}

	public static void send(GameObject target, string message, float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		target.SendMessage(message);
	}
}
