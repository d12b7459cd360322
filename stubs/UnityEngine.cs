// Stand-in for the Unity engine's scripting API: a plain replacement, with only the members that
// the scripts in src/ call and the few that the host in example/ uses to feed them. Nothing here
// renders, plays sound or simulates physics; the host runs the frames and sends the messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Objects passed to DontDestroyOnLoad; the host spares them on a scene load.
		public static readonly HashSet<Object> kept = new HashSet<Object>();

		public static void DontDestroyOnLoad(Object target)
		{
			kept.Add(target);
		}

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null;
		}
	}

	public class GameObject : Object
	{
		// Every live object; the host clears it on a scene load, but for the kept ones.
		public static readonly List<GameObject> all = new List<GameObject>();

		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Coroutines that wait; the host resumes each once its wait has run out.
		public static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs the routine to its next yield and keeps it, with its wait, until the host resumes it.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext())
			{
				return null;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Coroutine coroutine = new Coroutine { owner = this, routine = routine, wait = wait == null ? 0 : wait.seconds };
			coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Coroutine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float wait;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	// Blank art placeholders with a name.
	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;

		// One 0.02 s physics step of the force on a mass of 1.
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	// Marks an object that can be touched or overlapped.
	public class Collider2D : Component { }

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (GameObject o in GameObject.all)
			{
				Collider2D collider = o.GetComponent<Collider2D>();
				float dx = o.transform.position.x - point.x, dy = o.transform.position.y - point.y;
				if (o.activeSelf && collider != null && (layerMask & (1 << o.layer)) != 0 && dx * dx + dy * dy <= radius * radius)
				{
					return collider;
				}
			}
			return null;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}

		public static Vector2 operator -(Vector2 v)
		{
			return new Vector2(-v.x, -v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static Vector3 operator /(Vector3 v, float d)
		{
			return new Vector3(v.x / d, v.y / d, v.z / d);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return System.Math.Abs(f);
		}

		public static float Clamp01(float value)
		{
			return System.Math.Clamp(value, 0f, 1f);
		}

		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;

		// Each frame lasts 0.02 s of real time.
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public enum KeyCode { X, Z, M, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		// The keys that the host presses in this frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool anyKeyDown { get { return keys.Count > 0; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	// Saved ints, kept for the life of the process.
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		// The build index asked for; the host loads it at the end of the frame.
		public static int? requestedLevel;

		public static void LoadLevelAsync(int index)
		{
			requestedLevel = index;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;

		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 600;
	}
}

namespace UnityEngine.SceneManagement
{
	// Pause.cs names this namespace and calls nothing in it.
	public static class SceneManager { }
}
