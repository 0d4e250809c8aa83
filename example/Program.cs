/*
 * Stands in for the engine's host: it sets the screen, language and main camera, builds one scene,
 * sends Start and then Update to each listed object, and prints what MApplication, Localization
 * and the scripts computed. Screen, Input, Time and Camera.main are static and shared with every
 * script, so they are set before any message. The press and release helpers then play one gesture
 * per object by moving Input.mousePosition before each message.
 */
using System;
using System.Linq;
using UnityEngine;

/// The start: does Unity's part for the game's scripts (builds one scene, sends Start, Update and one
/// pointer gesture to each) and prints what they computed.
/// dotnet run --project example -- [width height [language]]
static class Program {
	static void Main(string[] args) {
		// Width and height are read only when both are given, else 1280×720. At 1280×720
		// MApplicationTests expect an orthographic size of 3.6, so one world unit spans 100 screen
		// pixels, as the numbers below assume.
		Screen.width = args.Length >= 2 ? int.Parse(args[0]) : 1280;
		Screen.height = args.Length >= 2 ? int.Parse(args[1]) : 720;
		Screen.dpi = 160;
		// A third argument must be a SystemLanguage name such as German; any other text throws
		// ArgumentException.
		Application.systemLanguage = args.Length >= 3 ? Enum.Parse<SystemLanguage>(args[2]) : SystemLanguage.English;
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		Camera.main = camera.AddComponent<Camera>();

		// 64 pixels at 100 per unit give MSprite a width of 0.64, the spacing ItemTests expect
		// between the copies ElementsScrollerScript makes of the object with this name.
		GameObject sample = sprite("socks_sample", 64, 64, new Color(1, 1, 1, 1), 0, 5);
		sample.AddComponent<MSprite>();
		GameObject row = new GameObject("Socks_row");
		row.transform.position = new Vector3(0, -2, 0);
		// ItemTests expect twenty copies at the row's y of −2 and x = (i − 10.5) × 0.64, from
		// −6.08 to 6.08.
		row.AddComponent<ElementsScrollerScript>();
		GameObject topLeft = new GameObject("top_left_point");
		// On their first Update, MApplicationTests expect the x of the corner points pinned to the
		// view edges, −6.40 and 6.40 here, and z set to 0.
		topLeft.AddComponent<Top_Left_point_Script>();
		GameObject bottomRight = new GameObject("bottom_right_point");
		bottomRight.AddComponent<Bottom_Right_point_Script>();

		// The masks are 100×100 pixels; the brush is red. The wiped mask is opaque blue.
		GameObject drawn = sprite("draw_mask", 100, 100, new Color(0, 0, 0, 0), -2, 0);
		// Both scripts' fields are set before Start, as in MaskTests. The brush object is not in
		// the scene array, so it gets no messages.
		DrawMask draw = drawn.AddComponent<DrawMask>();
		draw.sr = drawn.GetComponent<SpriteRenderer>();
		draw.brushTexture = sprite("brush", 100, 100, new Color(1, 0, 0, 1), -2, 0).GetComponent<SpriteRenderer>();
		GameObject wiped = sprite("clear_mask", 100, 100, new Color(0, 0, 1, 1), 2, 0);
		ClearMask wipe = wiped.AddComponent<ClearMask>();
		wipe.sr = wiped.GetComponent<SpriteRenderer>();
		wipe.brushTexture = draw.brushTexture;
		wipe.continuous = true;

		GameObject tool = new GameObject("tool");
		tool.transform.position = new Vector3(3, 1, 0);
		AudioSource audio = tool.AddComponent<AudioSource>();
		DragItem drag = tool.AddComponent<DragItem>();
		drag.tool = tool;
		drag.sound = tool.AddComponent<MSound>();
		GameObject item = new GameObject("item");
		// ItemTests expect the collider off once the pointer is 10 pixels from the press; the
		// drags here reach 45, so this prints False, then True.
		ClickItem click = item.AddComponent<ClickItem>();
		click.coll = item.AddComponent<CircleCollider2D>();
		// 200×80 pixels make a 2 × 0.8 unit sprite, the box size ItemTests expect Start to set.
		GameObject buttonObject = sprite("button", 200, 80, new Color(1, 1, 1, 1), 0, 2);
		BoxCollider2D box = buttonObject.AddComponent<BoxCollider2D>();
		NotScalingButton button = buttonObject.AddComponent<NotScalingButton>();
		button.onDown = target => Console.WriteLine("button: onDown " + target.gameObject.name);
		button.onClick = target => Console.WriteLine("button: onClick " + target.gameObject.name);

		GameObject[] scene = { sample, row, topLeft, bottomRight, drawn, wiped, tool, item, buttonObject };
		foreach (GameObject go in scene) {
			go.SendMessage("Start");
		}
		foreach (GameObject go in scene) {
			go.SendMessage("Update");
		}

		MApplication app = MApplication.instance;
		Console.WriteLine("language: " + Localization.instance.lang);
		Console.WriteLine($"viewArea {app.viewArea}, worldViewArea {app.worldViewArea}, orthographicSize {Camera.main.orthographicSize:F2}, scaleFactor {app.scaleFactor:F3}");
		// If no file xml/levels exists under Resources, Load gives null and reading its text
		// throws NullReferenceException.
		int levels = new LevelsInfo("xml/levels").levels.Count;
		Console.WriteLine($"level 0: {(app.currentLevelInfo != null ? "found" : "not found")}");
		// An index equal to the count is one past the last level; MApplicationTests expect null
		// there.
		app.currentLevel = levels;
		Console.WriteLine($"level {levels}: {(app.currentLevelInfo != null ? "found" : "not found")}");
		app.pause = true;
		Console.Write($"timeScale paused {Time.timeScale}, ");
		app.pause = false;
		Console.WriteLine($"unpaused {Time.timeScale}");
		Console.WriteLine($"corner points: top-left x {topLeft.transform.position.x:F2}, bottom-right x {bottomRight.transform.position.x:F2}");
		Transform socks = row.transform;
		Console.WriteLine($"socks: {socks.childCount}, first x {socks.GetChild(0).position.x:F2}, last x {socks.GetChild(socks.childCount - 1).position.x:F2}");

		// Each gesture: a press at the object's centre, three drags 15 screen pixels apart, a release.
		press(drawn);
		release(drawn);
		press(wiped);
		release(wiped);
		Console.WriteLine($"mask pixels painted: {count(draw.sr, c => c.a > 0)}, wiped: {count(wipe.sr, c => c.a == 0)}");
		// The tool's centre maps to screen (940, 460) and the last drag to x 985, which
		// ScreenToWorldPoint turns into world x 3.45; ItemTests' behaviour then gives (3.45, 1.00,
		// −3.00) while dragging and (3.00, 1.00, 0.00) after.
		press(tool);
		Console.Write($"tool during the drag at {tool.transform.position}, sound playing {audio.isPlaying}; ");
		release(tool);
		Console.WriteLine($"after at {tool.transform.position}, sound playing {audio.isPlaying}");
		press(item);
		Console.Write($"item collider during the drag {click.coll.enabled}, ");
		release(item);
		Console.WriteLine($"after {click.coll.enabled}");
		press(buttonObject);
		release(buttonObject);
		// The release is still over the button (45 of its 100 half-width pixels), so Unity sends this too.
		buttonObject.SendMessage("OnMouseUpAsButton");
		button.enable = false;
		Console.WriteLine($"button collider {box.size.x:F2}×{box.size.y:F2}, alpha after enable = false {button.alpha}");
	}

	/// An object at world (x, y) with a sprite of that many pixels, filled with one colour.
	static GameObject sprite(string name, int width, int height, Color fill, float x, float y) {
		Texture2D texture = new Texture2D(width, height);
		texture.SetPixels(0, 0, width, height, Enumerable.Repeat(fill, width * height).ToArray());
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		return go;
	}

	static Vector3 screenPoint(GameObject go) {
		Vector3 p = go.transform.position;
		// The view is 2 × orthographicSize tall, so 720 / 7.2 = 100 pixels per unit. This inverts
		// ScreenToWorldPoint only while the camera sits at x = y = 0, and Screen.width / 2 is
		// integer division.
		float unit = Screen.height / (2 * Camera.main.orthographicSize);
		return new Vector3(Screen.width / 2 + p.x * unit, Screen.height / 2 + p.y * unit, 0);
	}

	static void press(GameObject go) {
		Vector3 start = screenPoint(go);
		Input.mousePosition = start;
		go.SendMessage("OnMouseDown");
		for (int i = 1; i <= 3; i++) {
			Input.mousePosition = new Vector3(start.x + 15 * i, start.y, 0);
			go.SendMessage("OnMouseDrag");
		}
	}

	static void release(GameObject go) {
		// The pointer stays at the last drag point, 45 pixels right of the press.
		go.SendMessage("OnMouseUp");
	}

	static int count(SpriteRenderer sr, Func<Color, bool> test) {
		Texture2D texture = sr.sprite.texture;
		return texture.GetPixels(0, 0, texture.width, texture.height).Count(test);
	}
}
