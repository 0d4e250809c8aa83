// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the game's scripts
// and their host part call. Pixels are really stored and the camera and transform math really computed;
// the renderer and the sound device do nothing. Time, Input, Screen and Application are read-only in
// Unity; here the host part sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here, as any other Object throws InvalidCastException,
		/// and children are not copied, unlike Unity, which clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public static GameObject Find(string name) { return scene.Find(go => go.name == name); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>
		/// The Transform is never put in components, so GetComponent&lt;Transform&gt;() gives null
		/// in this stub, unlike Unity.
		/// </summary>
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// Calls the method of that name, whatever its visibility, on each MonoBehaviour of the object.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				// A message with no receiver is skipped silently here, unlike Unity, which by
				// default logs an error; only parameterless methods are found.
				if (component is MonoBehaviour && method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { }

	/// Position is in world space; no rotation is used.
	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform _parent;
		/// <summary>
		/// position is a plain field, so moving a parent leaves its children where they are, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 s = localScale, p = position;
				return new Matrix4x4 {
					scale = new Vector3(1 / s.x, 1 / s.y, 1 / s.z),
					offset = new Vector3(-p.x / s.x, -p.y / s.y, -p.z / s.z)
				};
			}
		}
	}

	/// A matrix without rotation: each axis is scaled, then offset.
	public struct Matrix4x4
	{
		public Vector3 scale, offset;

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return new Vector3(p.x * scale.x + offset.x, p.y * scale.y + offset.y, p.z * scale.z + offset.z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) : this() { Set(x, y, width, height); }
		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public void Set(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() { return $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})"; }
	}

	/// Pixels are stored row by row from the bottom, transparent at first.
	public class Texture2D : Object
	{
		public readonly int width, height;
		private readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			CheckBounds(x, y, blockWidth, blockHeight);
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			CheckBounds(x, y, blockWidth, blockHeight);
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		private void CheckBounds(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
		}

		/// The upload to the renderer: nothing to do here.
		public void Apply(bool updateMipmaps = true) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public float pixelsPerUnit;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot argument is ignored here, unlike Unity, which keeps it.
			return new Sprite { texture = texture, rect = rect, pixelsPerUnit = 100 };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		public float orthographicSize = 5;

		/// Orthographic: the screen spans the camera's position ± (orthographicSize × aspect, orthographicSize).
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (2 * position.x / Screen.width - 1) * orthographicSize * Screen.width / Screen.height,
				c.y + (2 * position.y / Screen.height - 1) * orthographicSize,
				c.z + position.z);
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { public Vector2 size; }

	public class CircleCollider2D : Collider2D { public float radius; }

	/// The sound device's stand-in: it only remembers whether it plays.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		/// The text of the file Resources/<path>.* beside the built assembly, or null when there is none.
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0]));
		}
	}

	public enum SystemLanguage { English, German, Polish, Portuguese, Spanish, French, Chinese, Japanese, Italian, Korean }

	public static class Application { public static SystemLanguage systemLanguage; }

	public static class Screen
	{
		public static int width, height;
		public static float dpi;
	}

	public static class Input { public static Vector3 mousePosition; }

	public static class Time { public static float timeScale = 1; }

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}
}
